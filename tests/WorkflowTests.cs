/*
 * Tests the readiness step and table selection. Readiness clicks inspect and returns each grid
 * row's status and item, which the tests compare against blocker, warning or ready. Other tests
 * check WorkflowReadiness.PositivePeriod, and TableExportSelectionStore saving and loading a JSON
 * file under LocalApplicationData. They also check TableSelectionDialog returning the checked
 * tables or the defaults that are available.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ControlEtabs.Properties;
using Xunit;
using static ControlEtabs.Tests.Env;

namespace ControlEtabs.Tests
{
	public class WorkflowTests
	{
		private static List<string[]> Readiness(MainForm form)
		{
			Click(form, "_inspectButton");
			return Get<DataGridView>(form, "_readinessGrid").Rows.Cast<DataGridViewRow>()
				.Select(r => new[] { (string)r.Cells[0].Value, (string)r.Cells[1].Value }).ToList();
		}

		[Fact]
		public void ReadinessBlocksOnMissingInputsPassesWhenFilledAndAChangedFileSendsTheUserBack()
		{
			Ui(async () =>
			{
				// Clearing exe_model and the saved key makes ETABS and the key appear as blockers
				// on an empty form; only exe_model is restored in the finally.
				Settings.Default.exe_model = Settings.Default.User_API_key = "";
				try
				{
					using (var empty = new MainForm())
					{
						empty.Show();
						var blockers = Readiness(empty).Where(r => r[0] == "مانع ادامه").Select(r => r[1]).ToList();
						// The blockers must come in exactly this order, and no fingerprint is kept
						// while any remain.
						Assert.Equal(new[] { "ETABS", "فایل مدل", "نام پروژه", "نوع خاک", "سیستم سازه‌ای", "ضریب خطر لرزه‌ای", "کلید API" }, blockers);
						Assert.Null(Get<string>(empty, "_inspectionFingerprint"));
					}
				}
				finally
				{
					Settings.Default.exe_model = Etabs;
				}
				string model = Model();
				using (var form = ReadyForm(model))
				{
					Assert.DoesNotContain(Readiness(form), r => r[0] != "آماده");
					Assert.NotNull(Get<string>(form, "_inspectionFingerprint"));
					// Moving the model's write time past the inspection makes the fingerprint
					// stale, so export stays idle and sends the user back to the readiness page.
					File.SetLastWriteTimeUtc(model, DateTime.UtcNow.AddMinutes(1));
					Click(form, "buttonExport");
					Assert.False(Get<bool>(form, "_workflowBusy"));
					Assert.Same(Get<TabPage>(form, "_readinessPage"), Get<TabControl>(form, "tabControl1").SelectedTab);
					Assert.StartsWith("پیش از شروع", Get<Label>(form, "_readinessSummary").Text);
				}
				await Task.Yield();
			});
		}

		[Fact]
		public void ManualPeriodsAreAWarningWhenPositiveAndABlockerOtherwise()
		{
			Ui(async () =>
			{
				using (var form = ReadyForm(Model()))
				{
					Get<CheckBox>(form, "checkBox_AutoPeriods").Checked = false;
					Assert.False(Get<TextBox>(form, "textBox_PeriodX").ReadOnly);
					// A positive manual period only warns, while -1 blocks.
					Get<TextBox>(form, "textBox_PeriodX").Text = "۰٫۸۵";
					Get<TextBox>(form, "textBox_PeriodY").Text = "-1";
					var rows = Readiness(form);
					Assert.Contains(rows, r => r[0] == "هشدار" && r[1] == "پریود دستی X");
					Assert.Contains(rows, r => r[0] == "مانع ادامه" && r[1] == "پریود دستی Y");
				}
				await Task.Yield();
			});
			// Surrounding spaces are allowed, so " 1.25 " gives 1.25, while "0" fails because zero
			// is not positive.
			Assert.True(WorkflowReadiness.PositivePeriod(" 1.25 ", out double value) && value == 1.25);
			Assert.False(WorkflowReadiness.PositivePeriod("0", out value));
		}

		[Fact]
		public void TableSelectionsSurviveARestartAndFallBackToTheDefaults()
		{
			string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ProjectControl", "table-selections.json");
			List<string> defaults = TableExportSelectionStore.GetDefaultTables();
			Assert.Contains("Story Drifts", defaults);
			// With no file, Load gives each requested role the full default list.
			File.Delete(file);
			Assert.Equal(defaults.Count, TableExportSelectionStore.Load("Lateral")["Lateral"].Count);
			// Only Drift is saved, so loading both roles keeps Drift's saved set and fills Lateral
			// with the defaults.
			TableExportSelectionStore.Save(new Dictionary<string, HashSet<string>> { ["Drift"] = new HashSet<string> { "Story Drifts" } });
			var loaded = TableExportSelectionStore.Load("Lateral", "Drift");
			Assert.Equal(new[] { "Story Drifts" }, loaded["Drift"]);
			Assert.Equal(defaults.Count, loaded["Lateral"].Count);
			// A file that is not valid JSON falls back to the defaults instead of throwing.
			File.WriteAllText(file, "{ broken");
			Assert.Equal(defaults.Count, TableExportSelectionStore.Load("Drift")["Drift"].Count);
		}

		[Fact]
		public void TableDialogReturnsTheCheckedTablesAndResetsToTheDefaults()
		{
			Ui(async () =>
			{
				var available = new List<string> { "A", "B", "C" };
				// X is listed among the defaults but is not in the available tables, so the reset
				// below cannot check it.
				using (var dialog = new TableSelectionDialog("Drift", available, new HashSet<string> { "A" }, new List<string> { "B", "C", "X" }))
				{
					dialog.Show();
					var list = dialog.Controls.OfType<CheckedListBox>().Single();
					Assert.Equal(new[] { "A" }, list.CheckedItems.Cast<string>());
					// Index 2 is C, so after OK the result is A and C.
					list.SetItemChecked(2, true);
					dialog.DialogResult = DialogResult.OK;
					dialog.Close();
					Assert.Equal(new[] { "A", "C" }, dialog.SelectedTables.OrderBy(t => t));
				}
				using (var dialog = new TableSelectionDialog("Drift", available, new HashSet<string> { "A" }, new List<string> { "B", "C", "X" }))
				{
					dialog.Show();
					// The defaults button, whose text holds a zero-width non-joiner, checks only
					// the defaults present in the list, leaving B and C.
					dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "پیش\u200cفرض").PerformClick();
					dialog.DialogResult = DialogResult.OK;
					dialog.Close();
					Assert.Equal(new[] { "B", "C" }, dialog.SelectedTables.OrderBy(t => t));
				}
				await Task.Yield();
			});
		}
	}
}
