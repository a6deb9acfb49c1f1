/*
 * Checks startup and the ETABS side: MainForm's first tabs, checklist and log, EtabsModelInput
 * opening .edb and .e2k files, EtabsInstallation.Resolve reading Settings.Default.exe_model, and
 * MainForm.IsEtabsAnalyzed. The ETABS tests run off the UI thread and start the executable at
 * Env.Etabs.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ControlEtabs.Properties;
using Xunit;
using static ControlEtabs.Tests.Env;

namespace ControlEtabs.Tests
{
	public class StartupAndEtabsTests
	{
		[Fact]
		public void MainFormStartsWithItsFiveStepsTheChecklistAndTheLog()
		{
			Ui(async () =>
			{
				using (var form = new MainForm())
				{
					form.Show();
					// A short delay lets the handlers queued by Show run before the tabs and log
					// are read.
					await Task.Delay(50);
					var steps = Get<TabControl>(form, "tabControl1");
					Assert.Equal(new[] { "۱. شناسنامه", "۲. مدل‌ها", "۳. آمادگی", "۴. بررسی", "۵. نتایج" }, steps.TabPages.Cast<TabPage>().Select(p => p.Text));
					Assert.Contains("Program has been started", Get<RichTextBox>(form, "MainTextBox").Text);
					Assert.Contains(Get<TabPage>(form, "CheckListPane"), Get<TabControl>(form, "tabControl_Right").TabPages.Cast<TabPage>());
					var checks = Get<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>().ToList();
					Assert.True(checks.Count > 5);
					// Row numbers are two-digit strings, so the first is "01".
					Assert.Equal("01", checks[0].Cells["rowNo"].Value);
					Assert.Same(Get<TableLayoutPanel>(form, "modelsLayout"), Get<CheckBox>(form, "_projectStructureCheckBox").Parent);
					// On the first step there is no previous step; one click on next moves to
					// index 1 and enables it.
					Assert.False(Get<Button>(form, "_previousStep").Enabled);
					Click(form, "_nextStep");
					Assert.Equal(1, steps.SelectedIndex);
					Assert.True(Get<Button>(form, "_previousStep").Enabled);
				}
			});
			// The log file is read after the form is disposed, proving the start message reached
			// the file and not only the text box.
			Assert.Contains("Program has been started", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "myPluginLog.txt")));
		}

		[Fact]
		public void EtabsOpensEdbAndE2kModelsAndRefusesMissingOnes()
		{
			Assert.True(EtabsModelInput.IsTextModel("a/b.E2K"));
			Assert.False(EtabsModelInput.IsTextModel("a/b.edb"));
			var api = EtabsInstallation.Create(Etabs);
			// ApplicationStart returns 0 on success, while a path that does not exist gives a
			// non-zero code instead of an exception.
			Assert.Equal(0, api.ApplicationStart());
			EtabsModelInput.Open(api.SapModel, Model());
			EtabsModelInput.Open(api.SapModel, Model("text.e2k"));
			var error = Assert.Throws<InvalidOperationException>(() => EtabsModelInput.Open(api.SapModel, Path.Combine(Root, "missing.edb")));
			Assert.Contains("missing.edb", error.Message);
			Assert.NotEqual(0, EtabsInstallation.Create(Path.Combine(Root, "nowhere", "ETABS.exe")).ApplicationStart());
		}

		[Fact]
		public void ResolveGivesTheChosenEtabsOrSaysWhatIsWrong()
		{
			try
			{
				Assert.Equal(Etabs, EtabsInstallation.Resolve());
				// An empty path throws InvalidOperationException and a set but missing path throws
				// FileNotFoundException; the finally restores the path that later tests rely on.
				Settings.Default.exe_model = "";
				Assert.Throws<InvalidOperationException>(() => EtabsInstallation.Resolve());
				Settings.Default.exe_model = Path.Combine(Root, "gone", "ETABS.exe");
				Assert.Throws<FileNotFoundException>(() => EtabsInstallation.Resolve());
			}
			finally
			{
				Settings.Default.exe_model = Etabs;
			}
		}

		[Fact]
		public void IsEtabsAnalyzedReadsTheCaseStatus()
		{
			var api = EtabsInstallation.Create(Etabs);
			api.ApplicationStart();
			EtabsModelInput.Open(api.SapModel, Model());
			// The model as written reads as 1, and it reads as 0 once its analyzed flag is
			// cleared.
			Assert.Equal(1, MainForm.IsEtabsAnalyzed(api.SapModel));
			EtabsModelInput.Open(api.SapModel, Model(change: m => m.analyzed = false));
			Assert.Equal(0, MainForm.IsEtabsAnalyzed(api.SapModel));
		}
	}
}
