/*
 * Runs MainForm's export end to end against the ETABS path and local server from Env: inspect,
 * export, wait on the busy flag, then check the stage text, the exported CSVs, the zip and the
 * results page. Other tests drive TableRetriever and UploadToServer directly. They also cover the
 * multi-role project layout, the stops for an unanalysed model, a missing modal table or a cancel,
 * and the retry after a rejected API key. Several read static MainForm fields such as _tablesDir,
 * so they see what the latest run left there.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ControlEtabs.Services;
using Xunit;
using static ControlEtabs.Tests.Env;

namespace ControlEtabs.Tests
{
	public class ExportTests
	{
		/// <summary>
		/// Inspection must leave a fingerprint or export refuses to start; the assertion message
		/// joins the first three cells of each readiness row so a failure shows which check
		/// blocked.
		/// </summary>
		private static async Task Run(MainForm form)
		{
			Click(form, "_inspectButton");
			Assert.True(Get<string>(form, "_inspectionFingerprint") != null, string.Join(" / ", Get<DataGridView>(form, "_readinessGrid").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + ":" + r.Cells[1].Value + ":" + r.Cells[2].Value)));
			Click(form, "buttonExport");
			await WhileBusy(form);
		}

		private static string Stage(MainForm form) { return Get<Label>(form, "_stageLabel").Text; }

		[Fact]
		public void SingleModelRunExportsTheTablesAndSendsTheZip()
		{
			Ui(async () =>
			{
				// A machine whose culture writes decimals with a comma.
				CultureInfo culture = CultureInfo.DefaultThreadCurrentCulture, current = Thread.CurrentThread.CurrentCulture;
				// Setting both the default and the current culture covers the UI thread and any
				// thread started later; the period checks below still expect dot decimals.
				CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
				try
				{
					string model = Model(), drawing = Path.Combine(Root, Guid.NewGuid().ToString("N") + ".dxf");
					File.Copy(Example("plans.dxf"), drawing);
					using (var form = ReadyForm(model))
					{
						// The confirmed drawings must be in place before the run so the zip gets
						// the ReferenceDrawings manifest checked below.
						Set(form, "_referenceDrawings", ReferenceDrawingTests.Confirmed(model, drawing));
						await Run(form);
						Assert.StartsWith("ارسال تکمیل شد", Stage(form));
						string tables = MainForm._tablesDir, view = Get<string>(form, "_viewUrl");
						Assert.Equal("0.852", Get<TextBox>(form, "textBox_PeriodX").Text);
						Assert.Equal("0.784", Get<TextBox>(form, "textBox_PeriodY").Text);
						Assert.True(File.Exists(Path.Combine(tables, "Story Drifts.csv")));
						Assert.Contains("0.852", File.ReadAllText(Path.Combine(tables, "_Model_Information.csv")));
						var displacements = File.ReadAllLines(Path.Combine(tables, "Joint Displacements.csv"));
						// The dot decimals under de-DE show numbers are written culture-invariant,
						// and no line starting with Dead shows that case was left out of the
						// export.
						Assert.Contains("EX,Story2,13.1,0.8", displacements);
						Assert.DoesNotContain(displacements, l => l.StartsWith("Dead"));
						Assert.True(File.Exists(Path.Combine(tables, "Concrete Joint Envelope - ACI 318-19.csv")));
						// Exactly one model copy ending in _JointShear.edb must exist anywhere
						// under Models.
						Assert.Single(Directory.GetFiles(Path.Combine(tables, "Models"), "*_JointShear.edb", SearchOption.AllDirectories));
						using (var zip = ZipFile.OpenRead(tables + ".zip"))
							Assert.Contains(zip.Entries, e => e.FullName == "ReferenceDrawings/manifest.json");
						Assert.Contains(Get<ListBox>(form, "_stageHistory").Items.Cast<string>(), s => s.Contains("استخراج جدول‌ها"));
						// The results page is fetched over HTTP from _viewUrl and must show the
						// table file, the project name and the story label with its elevation.
						string page = await new HttpClient().GetStringAsync(view);
						Assert.Contains("Story Drifts.csv", page);
						Assert.Contains("Tower A", page);
						Assert.Contains("Story2 @ 6.4 m", page);
					}
				}
				finally
				{
					CultureInfo.DefaultThreadCurrentCulture = culture;
					Thread.CurrentThread.CurrentCulture = current;
				}
			});
		}

		[Fact]
		public void TableThatEtabsFailsToExportIsLoggedAsAnErrorAndNotAsCreated()
		{
			Ui(async () =>
			{
				// TableRetriever runs here without the form, so the static _modelPath and
				// _tablesDir are set by hand before it starts.
				var api = EtabsInstallation.Create(Etabs);
				api.ApplicationStart();
				MainForm._modelPath = Model();
				EtabsModelInput.Open(api.SapModel, MainForm._modelPath);
				MainForm._tablesDir = Path.Combine(Root, "tables-" + Guid.NewGuid().ToString("N"));
				// A directory named like the target file makes writing Story Drifts.csv fail,
				// forcing the error path for that one table.
				Directory.CreateDirectory(Path.Combine(MainForm._tablesDir, "Story Drifts.csv"));
				string log = MainForm._tablesDir + ".log";
				var bar = new ProgressBar();
				bar.CreateControl();
				await new TableRetriever(api.SapModel, new LoggerService(null, log)).RetrieveTablesAndFieldsAsync(MainForm._tablesDir, bar, CancellationToken.None, new CheckBox());
				string text = File.ReadAllText(log);
				Assert.Contains("[Error] Table \"Story Drifts\"", text);
				// The failed table must not also be reported as created, and Story Forces.csv
				// existing shows the retriever went on after the failure.
				Assert.DoesNotContain("\"Story Drifts\" was created", text);
				Assert.True(File.Exists(Path.Combine(MainForm._tablesDir, "Story Forces.csv")));
			});
		}

		[Fact]
		public void MultiProjectRunSendsEachRoleInItsFolder()
		{
			Ui(async () =>
			{
				using (var form = ReadyForm(null))
				{
					// Turning on the project structure and filling two roles, then calling the
					// private RefreshWorkflow, makes the models grid show one row per role.
					Get<CheckBox>(form, "_projectStructureCheckBox").Checked = true;
					var models = Get<Dictionary<string, string>>(form, "_projectModelPaths");
					models["Lateral"] = Model();
					models["Drift"] = Model();
					Call(form, "RefreshWorkflow");
					Assert.Equal(2, Get<DataGridView>(form, "_modelsGrid").Rows.Count);
					await Run(form);
					Assert.StartsWith("ارسال تکمیل شد", Stage(form));
					using (var zip = ZipFile.OpenRead(MainForm._tablesDir + ".zip"))
					{
						Assert.Contains(zip.Entries, e => e.FullName == "Lateral/Story Drifts.csv");
						Assert.Contains(zip.Entries, e => e.FullName == "Drift/Story Drifts.csv");
						// Period/ is still present as a folder entry although no model was set for
						// that role here.
						Assert.Contains(zip.Entries, e => e.FullName == "Period/");
						Assert.Contains(zip.Entries, e => e.FullName == "_Table_Selection.json");
					}
				}
			});
		}

		[Fact]
		public void RunStopsOnAnUnanalysedModelAModelWithoutModesOrACancel()
		{
			Ui(async () =>
			{
				// The same form is reused for three runs: fileName is swapped between them, and
				// the stage label reports why each one stopped.
				using (var form = ReadyForm(Model(change: m => m.analyzed = false)))
				{
					await Run(form);
					Assert.Contains("has not been analyzed", Stage(form));
					Set(form, "fileName", Model(change: m => m.tables.Remove("Modal Participating Mass Ratios")));
					await Run(form);
					Assert.Contains("Modal Participating Mass Ratios", Stage(form));
					Set(form, "fileName", Model());
					Click(form, "_inspectButton");
					Click(form, "buttonExport");
					// Cancel is clicked right after export starts and before WhileBusy, so the
					// stop lands while the run is still in progress.
					Click(form, "buttonCancel");
					await WhileBusy(form);
					Assert.Equal("عملیات با درخواست کاربر متوقف شد.", Stage(form));
				}
			});
		}

		[Fact]
		public void WrongApiKeyKeepsTheZipAndTheRetrySendsIt()
		{
			Ui(async () =>
			{
				using (var form = ReadyForm(Model()))
				{
					// A key the server rejects makes the upload fail but keeps the archive at
					// _uploadArchive and turns ActionButton into a retry.
					Get<TextBox>(form, "textBox_API").Text = "wrong";
					await Run(form);
					Assert.StartsWith("ارسال ناموفق", Stage(form));
					Assert.Contains("کلید API معتبر نیست", Get<RichTextBox>(form, "MainTextBox").Text);
					Assert.True(File.Exists(Get<string>(form, "_uploadArchive")));
					var action = Get<Button>(form, "ActionButton");
					Assert.Equal("تلاش دوباره برای ارسال", action.Text);
					Get<TextBox>(form, "textBox_API").Text = ApiKey;
					// The retry resends the kept archive with the corrected key; on success the
					// button changes text and _viewUrl points at a project on the local server.
					Click(form, "ActionButton");
					await WhileBusy(form);
					Assert.Equal("نمایش نتایج", action.Text);
					Assert.StartsWith("http://127.0.0.1:" + Port + "/project/", Get<string>(form, "_viewUrl"));
				}
			});
		}

		[Fact]
		public void ZipKeepsTheRoleFoldersOnlyWhenStructured()
		{
			// Both ZipMethod calls write dir plus .zip beside the folder, which is why each
			// archive is opened and checked before the next call.
			string dir = Path.Combine(Root, "zip-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "Models"));
			File.WriteAllText(Path.Combine(dir, "a.csv"), "x");
			File.WriteAllText(Path.Combine(dir, "Models", "m.edb"), "{}");
			var upload = new UploadToServer(new LoggerService(null, Path.Combine(Root, "log.txt")), new ProgressBar());
			upload.ZipMethod(dir, false);
			using (var zip = ZipFile.OpenRead(dir + ".zip"))
				Assert.Equal(new[] { "Models/m.edb", "a.csv" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n, StringComparer.Ordinal));
			upload.ZipMethod(dir, true);
			// With structure on, empty Drift/, Lateral/ and Period/ folder entries are added
			// beside the copied files.
			using (var zip = ZipFile.OpenRead(dir + ".zip"))
				Assert.Equal(new[] { "Drift/", "Lateral/", "Models/m.edb", "Period/", "a.csv" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n, StringComparer.Ordinal));
		}
	}
}
