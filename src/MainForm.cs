/*
 * Runs the main window of a tool that opens ETABS models, exports their database tables into a
 * per-run temporary folder, packages them as a ZIP and sends them either to a local engine or to a
 * server. The export button passes the readiness gate in CanStartWorkflow and then calls
 * ExportModelTablesAsync once per model. In single-model mode that is the chosen file; in project
 * mode it is each role's model in the order Lateral, Period, then the rest. The result is zipped
 * and uploaded. Shared fields such as _runDirectory, _tablesDir, _zipPath, _sapModel and
 * myETABSObject carry state between these steps, so they must run in that order. Credentials and
 * settings are written to Settings.Default as they are typed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ControlEtabs.Properties;

namespace ControlEtabs
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Gate for starting a run; it returns false when a run is already active, when validation
		/// reports any blocking item, or when the inputs have changed since the last inspection.
		/// Period warnings never block: they are shown in a dialog and the run still proceeds.
		/// </summary>
		private bool CanStartWorkflow()
		{
			if (_workflowBusy)
				return false;
			// Refreshing the engine first lets validation see the current engine registration
			// rather than a stale one.
			RefreshRegisteredEngine();
			var items = ValidateWorkflowInputs(true);
			if (items.Any(x => x.Blocks))
			{
				// Blocking items replace the whole readiness list, so the readiness page shows
				// only this validation's results.
				_readiness.Clear();
				_readiness.AddRange(items);
				ShowReadiness();
				tabControl1.SelectedTab = _readinessPage;
				return false;
			}
			// The fingerprint stored by the last inspection must match the current inputs and
			// files; any edit after inspecting forces the user to inspect again.
			if (_inspectionFingerprint != WorkflowFingerprint())
			{
				_readinessSummary.Text = "پیش از شروع، بررسی آمادگی مدل‌ها را اجرا کنید؛ بررسی قبلی وجود ندارد یا ورودی/فایل تغییر کرده است.";
				tabControl1.SelectedTab = _readinessPage;
				return false;
			}
			var periodWarnings = items.Where(x => x.Status == "هشدار" && x.Subject.Contains("پریود دستی")).ToList();
			if (periodWarnings.Count > 0)
				MessageBox.Show(this, string.Join(Environment.NewLine, periodWarnings.Select(x => x.Subject + ": " + x.Detail)), "هشدار پریود؛ ادامه اجرا مجاز است", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return true;
		}

		/// <summary>
		/// Locks or unlocks every input page and action control together, so nothing can change the
		/// inputs while a run uses them.
		/// </summary>
		private void SetWorkflowBusy(bool busy)
		{
			_workflowBusy = busy;
			tabPage2.Enabled = _modelsPage.Enabled = _inspectButton.Enabled = !busy;
			_outputPage.Enabled = !busy;
			buttonExport.Enabled = ActionButton.Enabled = textBox_API.Enabled = !busy;
		}

		/// <summary>
		/// Each stage is shown in the label and also appended to the history with an HH:mm:ss
		/// timestamp; TopIndex keeps the newest entry scrolled into view.
		/// </summary>
		private void SetWorkflowStage(string text)
		{
			_stageLabel.Text = text;
			_stageHistory.Items.Add(DateTime.Now.ToString("HH:mm:ss") + "  " + text);
			_stageHistory.TopIndex = _stageHistory.Items.Count - 1;
			// Refresh repaints the label immediately, so the stage text appears even while long
			// ETABS calls run synchronously on the UI thread.
			_stageLabel.Refresh();
		}

		private readonly List<ReadinessItem> _readiness = new List<ReadinessItem>();
		/// <summary>
		/// Maps a role key (Lateral, Period, Drift) to the model file chosen for it in project
		/// mode.
		/// </summary>
		private readonly Dictionary<string, string> _projectModelPaths = new Dictionary<string, string>();

		/// <summary>
		/// True when any of three checks reports design-time hosting; event handlers use it to skip
		/// settings writes and ETABS work inside the designer.
		/// </summary>
		private bool IsDesignerHosted
		{
			get { return _designerHosted || DesignMode || System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime; }
		}

		public MainForm()
		{
			// Design-time detection runs before InitializeComponent, so the designer never loads
			// the stored table selections.
			_designerHosted = System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime;
			// Keep selections isolated in Designer; never READ or write LocalAppData and never show failures there.
			_projectTableSelections = _designerHosted ? new Dictionary<string, HashSet<string>>() : TableExportSelectionStore.Load("Lateral", "Period", "Drift");
			using (WorkflowTheme.Persian(12, FontStyle.Regular)) { }
			InitializeComponent();
			if (_designerHosted)
				return;
			RestoreDesignerEmbeddedFonts();
			// The logger writes both to MainTextBox and to a log file, so it can exist only after
			// InitializeComponent has created the text box.
			_logger = new ControlEtabs.Services.LoggerService(MainTextBox, "myPluginLog.txt");
			textBox_API.Text = Settings.Default.User_API_key;
			PhoneNumber.Text = Settings.Default.PhoneNumber;
			// The password is stored DPAPI-protected for the current user and base64-encoded; when
			// the stored value is not valid base64 or cannot be decrypted, the raw setting text is
			// shown as is.
			try { Password.Text = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(Settings.Default.Password), null, DataProtectionScope.CurrentUser)); }
			catch (FormatException) { Password.Text = Settings.Default.Password; }
			catch (CryptographicException) { Password.Text = Settings.Default.Password; }
			InitializeWorkflowRuntime();
		}


		/// <summary>
		/// Switching modes also switches what the path box shows: the per-role summary in project
		/// mode, or the full path of the single file (empty when none is chosen).
		/// </summary>
		private void projectStructureCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (IsDesignerHosted) return;
			button_model.Text = _projectStructureCheckBox.Checked ? "مدیریت مدل‌های محاسباتی" : "انتخاب فایل مدل";
			textBox_ModelPath.Text = _projectStructureCheckBox.Checked ? GetProjectModelsSummary() : fileName == null ? string.Empty : Path.GetFullPath(fileName);
		}

		/// <summary>
		/// The dialog edits copies of the data. Only on OK are the role paths and table selections
		/// replaced wholesale and the selections saved, so cancelling leaves the previous choices
		/// untouched.
		/// </summary>
		private void SelectProjectModels_Click(object sender, EventArgs e)
		{
			using (var dialog = new ProjectModelsDialog(_projectModelPaths, _projectTableSelections, GetEtabsTableNames))
			{
				if (dialog.ShowDialog(this) != DialogResult.OK) return;
				_projectModelPaths.Clear();
				foreach (var item in dialog.ModelPaths) _projectModelPaths[item.Key] = item.Value;
				_projectTableSelections.Clear();
				// The sets are rebuilt with a case-insensitive comparer, so table names differing
				// only in case count as one selection.
				foreach (var item in dialog.TableSelections) _projectTableSelections[item.Key] = new HashSet<string>(item.Value, StringComparer.OrdinalIgnoreCase);
				TableExportSelectionStore.Save(_projectTableSelections);
				textBox_ModelPath.Text = GetProjectModelsSummary();
				// If any role uses a text model, the analyze-and-design option is switched on,
				// because such a model is otherwise rejected later as not analyzed.
				if (_projectModelPaths.Values.Any(EtabsModelInput.IsTextModel)) checkBox_AnalyzeDesign.Checked = true;
				// Changing models invalidates the previous inspection, so CanStartWorkflow will
				// demand a new one.
				InvalidateInspection();
			}
		}

		/// <summary>
		/// Builds one line per role from file names only; for example, Lateral to C:\a\T.edb and
		/// Period to C:\b\P.e2k gives "Lateral: T.edb; Period: P.e2k".
		/// </summary>
		private string GetProjectModelsSummary()
		{
			return _projectModelPaths.Count == 0 ? string.Empty : string.Join("; ", _projectModelPaths.Select(item => item.Key + ": " + Path.GetFileName(item.Value)));
		}

		/// <summary>
		/// Starts a separate ETABS instance just to list the tables of one model. Names are
		/// returned without blanks or case-insensitive duplicates and sorted, and ETABS is always
		/// closed, even when opening the model or reading tables fails.
		/// </summary>
		private List<string> GetEtabsTableNames(string modelPath)
		{
			ETABSv1.cOAPI api = null;
			try
			{
				api = EtabsInstallation.Create(ProgramPath);
				// ETABS API calls return 0 on success, so any other value is treated as failure.
				if (api.ApplicationStart() != 0) throw new InvalidOperationException("ETABS could not be started.");
				var model = api.SapModel;
				EtabsModelInput.Open(model, modelPath);
				int count = 0; string[] keys = null, names = null; int[] rows = null; bool[] available = null;
				if (model.DatabaseTables.GetAllTables(ref count, ref keys, ref names, ref rows, ref available) != 0 || names == null)
					throw new InvalidOperationException("ETABS did not return its database tables.");
				return names.Where(name => !string.IsNullOrWhiteSpace(name)).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(name => name).ToList();
			}
			finally
			{
				if (api != null) api.ApplicationExit(false);
			}
		}

		/// <summary>
		/// Start-up order matters: the checklist and the stored executable path must be loaded
		/// before the engine and workflow views are refreshed.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			if (IsDesignerHosted) return;
			_logger.Log("-- Program has been started --", ControlEtabs.Services.logLevel.Info);
			InitializeModelParameters();
			FillCheckList();
			InitializeForm();
			RefreshRegisteredEngine();
			RefreshWorkflow();
			// The embedded browser is created lazily on first entry to the results pane, and only
			// when the local engine is off.
			if (!LocalEngineRunner.Enabled)
				ResultsPane.Enter += ResultsPane_Enter;
		}

		private void InitializeForm()
		{
			if (Path.GetExtension(Settings.Default.exe_model) == ".exe")
			{
				ProgramPath = Settings.Default.exe_model;
				_logger.Log("Program previous setted program path is :  " + Path.GetFullPath(ProgramPath), ControlEtabs.Services.logLevel.Info);
				has_exe = true;
				textBox_exe.Text = Path.GetFullPath(ProgramPath);
			}
		}

		/// <summary>
		/// Any initialization failure is logged rather than rethrown; since the cached task is
		/// cleared on failure, entering the pane again retries. Navigation happens only while the
		/// browser still shows about:blank, so re-entering does not reload a page already shown.
		/// </summary>
		private async void ResultsPane_Enter(object sender, EventArgs e)
		{
			try
			{
				await InitializeWebView2();
				if (!IsDisposed && webView_WebResults.CoreWebView2.Source == "about:blank")
					webView_WebResults.CoreWebView2.Navigate(Settings.Default.ResultsAddress);
			}
			catch (Exception ex)
			{
				if (!IsDisposed)
					_logger.Log("راه‌اندازی مرورگر داخلی ناموفق بود؛ با انتخاب دوباره نتایج تلاش مجدد می‌شود. " + ex, ControlEtabs.Services.logLevel.Error);
			}
		}

		/// <summary>
		/// Caches the initialization task so repeated pane entries share one attempt instead of
		/// starting parallel ones.
		/// </summary>
		private Task InitializeWebView2()
		{
			if (_webViewInitialization == null)
				_webViewInitialization = InitializeWebViewCoreAsync();
			return _webViewInitialization;
		}

		private async Task InitializeWebViewCoreAsync()
		{
			// Yielding first lets InitializeWebView2 store the task before any of the work runs.
			await Task.Yield();
			try
			{
				if (IsDisposed || Disposing) throw new ObjectDisposedException(nameof(MainForm));
				// After a failed attempt the old control is swapped for a new one with the same
				// name, fill docking and white background, and the old one is disposed.
				if (_replaceFailedWebView)
				{
					var failed = webView_WebResults;
					webView_WebResults = new Microsoft.Web.WebView2.WinForms.WebView2
					{
						Name = failed.Name,
						Dock = DockStyle.Fill,
						DefaultBackgroundColor = Color.White
					};
					failed.Parent.Controls.Add(webView_WebResults);
					webView_WebResults.BringToFront();
					failed.Dispose();
					_replaceFailedWebView = false;
				}
				// A WinForms host must be created before Microsoft can bind its Chromium window.
				_ = webView_WebResults.Handle;
				var userDataFolder = Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
					"ProjectControl", "WebView2Data");
				Directory.CreateDirectory(userDataFolder);
				var environment = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, userDataFolder);
				await webView_WebResults.EnsureCoreWebView2Async(environment);
				// The form may have closed during the awaits, so disposal is checked again before
				// the browser settings are touched.
				if (IsDisposed || Disposing) throw new ObjectDisposedException(nameof(MainForm));
				webView_WebResults.CoreWebView2.Settings.IsPasswordAutosaveEnabled = true;
				webView_WebResults.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = true;
				webView_WebResults.CoreWebView2.Settings.IsGeneralAutofillEnabled = true;
				_logger.Log("مرورگر داخلی با موفقیت راه‌اندازی شد.", ControlEtabs.Services.logLevel.Info);
			}
			catch
			{
				// Clearing the cached task and flagging replacement makes the next call start over
				// with a fresh control.
				_webViewInitialization = null;
				_replaceFailedWebView = true;
				throw;
			}
		}

		/// <summary>
		/// Loads the checklist from an embedded resource, one grid row per non-blank line, numbered
		/// from 1.
		/// </summary>
		private void FillCheckList()
		{
			string resource = "ControlEtabs.src.CheckList.txt";
			using (var stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resource))
			{
				if (stream == null)
				{
					_logger.Log("فایل CheckList.txt در منابع پیدا نشد ❌", ControlEtabs.Services.logLevel.Error);
					return;
				}

				using (StreamReader reader = new StreamReader(stream))
				{
					// Splitting on CR and LF separately while removing empty entries drops blank
					// lines and also handles CRLF line endings.
					string[] lines = reader.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

					dataGridView1.Rows.Clear();
					int i = 1;
					foreach (string line in lines)
					{
						var rowIndex = dataGridView1.Rows.Add();

						dataGridView1.Rows[rowIndex].Cells["Check"].Value = line.Trim();
						// D2 pads single digits: 1 becomes "01" and 12 stays "12"; from 100 on,
						// the number simply gets longer.
						dataGridView1.Rows[rowIndex].Cells["RowNo"].Value = i.ToString("D2"); // 2-digit numeric index
						++i;
					}
				}
			}
			dataGridView1.ColumnHeadersDefaultCellStyle.Font =
				new System.Drawing.Font("B Nazanin", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
		}

		private void InitializeModelParameters()
		{
			tabControl1.TabPages.Remove(tabPage3);
			tabControl_Right.TabPages.Remove(tabPage1);
		}

		/// <summary>
		/// The ETABS instance is kept in myETABSObject, so the finally block of
		/// ExportModelTablesAsync can close it whatever step fails.
		/// </summary>
		private ETABSv1.cSapModel StartEtabsAndOpen(string fileName)
		{
			myETABSObject = EtabsInstallation.Create(ProgramPath);
			int etabsStart = myETABSObject.ApplicationStart();
			ETABSv1.cSapModel sapModel = myETABSObject.SapModel;

			if (etabsStart != 0)
				throw new InvalidOperationException("راه‌اندازی ETABS ناموفق بود.");
			EtabsModelInput.Open(sapModel, fileName);
			return sapModel;
		}

		/// <summary>
		/// Redirects the opened model to a working copy under the run directory, so the user's
		/// original file is never overwritten, and derives the table folder and ZIP path from the
		/// copy's name.
		/// </summary>
		private void ConfigureModel(ETABSv1.cSapModel sapModel)
		{
			string currentPath = sapModel.GetModelFilename(true);
			string baseName = Path.GetFileNameWithoutExtension(currentPath);
			// An empty or untitled path has no usable name, so a fixed StructureModel.edb in the
			// run directory is used instead.
			if (string.IsNullOrEmpty(currentPath) || currentPath.Contains("Untitled"))
			{
				currentPath = Path.Combine(_runDirectory ?? Path.GetTempPath(), "StructureModel.edb");
				baseName = Path.GetFileNameWithoutExtension(currentPath);
			}
			else
			{
				// A fresh GUID folder per model keeps copies apart when several roles use files
				// with the same base name; for example, Tower.edb becomes
				// <run>\working\<guid>\Tower.edb.
				string workingDirectory = Path.Combine(_runDirectory ?? Path.GetTempPath(), "working", Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(workingDirectory);
				currentPath = Path.Combine(workingDirectory, baseName + ".edb");
			}
			_modelPath = currentPath;
			_modelName = baseName;
			// For model Tower this gives <run>\Tower_tables and <run>\Tower_tables.zip; project
			// mode later overrides both.
			_tablesDir = Path.Combine(_runDirectory ?? Path.GetTempPath(), _modelName + "_tables");
			_zipPath = _tablesDir + ".zip";

			// The extracted tables are produced after this call, so units are fixed to N, mm and
			// °C before any of them are exported.
			sapModel.SetPresentUnits_2(ETABSv1.eForce.N, ETABSv1.eLength.mm, ETABSv1.eTemperature.C);
			_logger.Log("The units set as N, mm, Centigrade degree.", ControlEtabs.Services.logLevel.Info);
			sapModel.View.RefreshView(0, true);
			// Saving here is what moves the open model onto the working copy; later saves and
			// analysis affect only that copy.
			if (sapModel.File.Save(_modelPath) != 0)
				throw new IOException("ذخیره نسخه کاری مدل ناموفق بود.");
		}

		/// <summary>
		/// Starting ETABS and opening the model run on a worker thread, while ConfigureModel runs
		/// after the await on the calling context.
		/// </summary>
		private async Task<ETABSv1.cSapModel> BeforeStartAsync(string fileName)
		{
			ETABSv1.cSapModel sapModel = null;

			await Task.Run(() =>
			{
				sapModel = StartEtabsAndOpen(fileName);
			});
			ConfigureModel(sapModel);
			return sapModel;
		}


		/// <summary>
		/// Every keystroke saves the setting at once, so the values survive a crash without an
		/// explicit save step.
		/// </summary>
		private void PhoneNumber_TextChanged(object sender, EventArgs e)
		{
			if (IsDesignerHosted) return;
			Settings.Default.PhoneNumber = PhoneNumber.Text;
			Settings.Default.Save();
		}

		private void Password_TextChanged(object sender, EventArgs e)
		{
			if (IsDesignerHosted) return;
			// The password is encrypted with DPAPI for the current Windows user, so the stored
			// value can be decrypted only under that account.
			Settings.Default.Password = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(Password.Text), null, DataProtectionScope.CurrentUser));
			Settings.Default.Save();
		}

		private void textBox_API_TextChanged(object sender, EventArgs e)
		{
			if (IsDesignerHosted) return;
			Settings.Default.User_API_key = textBox_API.Text;
			Settings.Default.Save();
		}

		/// <summary>
		/// Saves a copy in a sibling folder named after the file; for example, C:\m\Tower.edb with
		/// "_Copy" becomes C:\m\Tower_Copy\Tower_Copy.edb. Save failure is reported through the
		/// returned message, not an exception.
		/// </summary>
		public static string SaveModelCopy(ETABSv1.cSapModel sapModel, string currentFilePath, string suffix = "_Copy")
		{
			if (sapModel == null)
				throw new ArgumentNullException(nameof(sapModel));

			if (string.IsNullOrWhiteSpace(currentFilePath))
				throw new ArgumentException("Invalid file path.", nameof(currentFilePath));

			string baseName = Path.GetFileNameWithoutExtension(currentFilePath);
			string newDirectoryPath = Path.Combine(Path.GetDirectoryName(currentFilePath), baseName + suffix);

			Directory.CreateDirectory(newDirectoryPath);

			string newFilePath = Path.Combine(newDirectoryPath, baseName + suffix + ".edb");
			int resultSave = sapModel.File.Save(newFilePath);

			return resultSave == 0
				? $"Model successfully saved as: {newFilePath}"
				: $"Failed to save the model to: {newFilePath}";
		}

		private void button_model_Click(object sender, EventArgs e)
		{
			// In project mode the same button opens the per-role model dialog instead of a single
			// file picker.
			if (_projectStructureCheckBox.Checked)
			{
				SelectProjectModels_Click(sender, e);
			}
			else
			{
				using (var openFileDialog = new OpenFileDialog())
				{
					openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
					openFileDialog.Filter = "ETABS models (*.edb;*.e2k)|*.edb;*.e2k|ETABS database (*.edb)|*.edb|ETABS text model (*.e2k)|*.e2k";
					openFileDialog.FilterIndex = 1;
					openFileDialog.RestoreDirectory = true;

					if (openFileDialog.ShowDialog() == DialogResult.OK)
					{
						fileName = openFileDialog.FileName;
						// A text model turns on analyze-and-design, matching the rule applied in
						// project mode.
						if (EtabsModelInput.IsTextModel(fileName)) checkBox_AnalyzeDesign.Checked = true;
						_logger.Log("Model Name is:  " + Path.GetFullPath(fileName), ControlEtabs.Services.logLevel.Info);
						has_model = true;
						textBox_ModelPath.Text = Path.GetFullPath(fileName);
						textBox_ProjectName.Text = Path.GetFileNameWithoutExtension(fileName);
					}
				}
			}
		}

		private void button_exe_Click(object sender, EventArgs e)
		{
			SelectEtabsVersion();
		}

		/// <summary>
		/// Returns 1 when at least one load case has finished analysis and 0 otherwise, including
		/// when the status query fails or the model has no cases.
		/// </summary>
		public static int IsEtabsAnalyzed(ETABSv1.cSapModel sapModel)
		{
			// Load cases available.
			int numberLoadCases = 0;
			string[] loadCases = new string[0];
			int[] caseStatus = new int[0];

			int isAnalyzed = sapModel.Analyze.GetCaseStatus(ref numberLoadCases, ref loadCases, ref caseStatus);
			if (isAnalyzed != 0 || numberLoadCases == 0)
			{
				return 0; // Not analyzed or failed
			}

			// Check each case status
			for (int i = 0; i < numberLoadCases; i++)
			{
				// In the ETABS case status codes, 4 means the case has finished running.
				if (caseStatus[i] == 4)
				{
					return 1; // At least one case finished analysis
				}
			}

			return 0; // No case analyzed yet
		}

		private string RunAnalyze(ETABSv1.cSapModel sapModel)
		{
			if (sapModel.Analyze.RunAnalysis() != 0)
			{
				return "Failed to analyze the model.";
			}
			else
			{
				return "Model successfully analyzed.";
			}
		}

		private string DesignConcrete(ETABSv1.cSapModel sapModel)
		{
			if (sapModel.DesignConcrete.StartDesign() != 0)
			{
				return "Failed to start concrete design.";
			}
			else
			{
				return "Model design started successfully.";
			}
		}

		/// <summary>
		/// Runs the whole export: a fresh run folder, table export per model, packaging, then
		/// sending. Cancellation and errors are turned into stage messages, and the finally block
		/// always unlocks the UI.
		/// </summary>
		private async void buttonExport_Click(object sender, EventArgs e)
		{
			if (!CanStartWorkflow())
				return;
			_stageHistory.Items.Clear();
			// A new GUID folder per run keeps outputs from earlier runs and retries from mixing.
			_runDirectory = Path.Combine(Path.GetTempPath(), "ControlEtabs", "runs", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(_runDirectory);
			RefreshWorkflow();
			tabControl1.SelectedTab = ExportPage;
			SetWorkflowStage("شروع آماده‌سازی؛ مدل اصلی ذخیره نمی‌شود.");
			// Results from a previous run are cleared, so the result action cannot open stale
			// results if this run fails.
			_viewUrl = null;
			_uploadMetadata = null;
			ActionButton.Text = LocalEngineRunner.Enabled ? "نمایش نتایج" : "ورود به سایت";
			_logger.Log("Temp Path is: " + Path.GetTempPath(), ControlEtabs.Services.logLevel.Info);
			// Without a project name, the model file name is used; if no single file is chosen
			// either, "ETABS_Project" is the fallback.
			_lastUploadName = string.IsNullOrWhiteSpace(textBox_ProjectName.Text) ? Path.GetFileNameWithoutExtension(fileName ?? "ETABS_Project") : textBox_ProjectName.Text.Trim();

			// Disable all export and send buttons during execution.
			SetExportButtonsState(true);

			// Initialize a cancellation token source
			_cancellationTokenSource = new CancellationTokenSource();
			CancellationToken ct = _cancellationTokenSource.Token;

			System.Diagnostics.Stopwatch stopwatch = System.Diagnostics.Stopwatch.StartNew();

			try
			{
				bool projectMode = _projectStructureCheckBox.Checked;
				if (projectMode)
				{
					string projectRoot = Path.Combine(_runDirectory, "project_tables");
					Directory.CreateDirectory(projectRoot);
					foreach (string source in new[] { "Lateral", "Period", "Drift" })
						Directory.CreateDirectory(Path.Combine(projectRoot, source));
					// Orders roles as Lateral, Period, then every other key, so Lateral, which
					// also extracts periods, is exported before the others.
					foreach (var item in _projectModelPaths.OrderBy(item => item.Key == "Lateral" ? 0 : item.Key == "Period" ? 1 : 2))
					{
						ct.ThrowIfCancellationRequested();
						// A role with no stored selection passes a null set to the export.
						int selectedTables = _projectTableSelections.TryGetValue(item.Key, out var selected) ? selected.Count : 0;
						_logger.Log($"Exporting {item.Key} model ({selectedTables} selected tables): {item.Value}", ControlEtabs.Services.logLevel.Info);
						await ExportModelTablesAsync(item.Value, Path.Combine(projectRoot, item.Key), ct, selected, item.Key);
					}
					// Records which tables were chosen for each role, sorted by name, in a JSON
					// file packaged with the tables.
					var exportSelection = _projectModelPaths.Keys.ToDictionary(source => source, source => _projectTableSelections[source].OrderBy(name => name).ToList(), StringComparer.OrdinalIgnoreCase);
					File.WriteAllText(Path.Combine(projectRoot, "_Table_Selection.json"), Newtonsoft.Json.JsonConvert.SerializeObject(exportSelection, Newtonsoft.Json.Formatting.Indented), System.Text.Encoding.UTF8);
					// Each role's export set _tablesDir to its own subfolder, so the packaging
					// target is reset here to the common project root.
					_tablesDir = projectRoot;
					_zipPath = projectRoot + ".zip";
				}
				else
				{
					// With a null output directory, the single model's tables go to the folder
					// ConfigureModel derived from its name.
					await ExportModelTablesAsync(fileName, null, ct, null, "Lateral");
				}

				stopwatch.Stop();
				TimeSpan elapsed = stopwatch.Elapsed;
				_logger.Log($"Exporting Finished in {elapsed.TotalSeconds:F2} seconds.", ControlEtabs.Services.logLevel.Info);

				// Package and send the tables.
				try
				{
					UploadToServer uploadService = new UploadToServer(_logger, progressBar1);
					SetWorkflowStage("بسته‌بندی فایل‌ها در ZIP");
					ReferenceDrawings.Package(_tablesDir, _referenceDrawings, LateralModelPath());
					uploadService.ZipMethod(_tablesDir, projectMode);
					SetWorkflowStage(LocalEngineRunner.Enabled ? "آماده‌سازی اجرای موتور محلی" : "ارسال فایل به سرور");
					// The upload inputs are stored in fields instead of being passed to
					// SendPreparedUploadAsync directly.
					_uploadMetadata = new[] { _lastUploadName, comboBox_SeismicHazard.Text.Trim(), comboBox_SoilType.Text.Trim(), comboBox_StructuralSystem.Text.Trim(), textBox_PeriodX.Text.Trim(), textBox_PeriodY.Text.Trim() };
					_uploadStructured = projectMode;
					_uploadArchive = _zipPath;
					string viewUrl = await SendPreparedUploadAsync(ct);
					// An empty result counts as failure, so the results action is never enabled
					// without a view address.
					if (string.IsNullOrWhiteSpace(viewUrl))
						throw new InvalidOperationException("سرور شناسه پروژه را برنگرداند.");
					_viewUrl = viewUrl;
					SetWorkflowStage(LocalEngineRunner.Enabled
						? "کنترل محلی تمام شد؛ برای دیدن گزارش، نمایش نتایج را بزنید."
						: "ارسال تکمیل شد؛ برای اجرای کنترل‌های وب، نمایش نتایج را بزنید.");
					numericUpDown1.Visible = !LocalEngineRunner.Enabled;
					ActionButton.Text = "نمایش نتایج";
				}
				catch (OperationCanceledException)
				{
					// Cancellation is rethrown to the outer handler; any other send error is
					// handled here, so the export still finishes and the action button offers a
					// retry.
					throw;
				}
				catch (Exception sendError)
				{
					SetWorkflowStage(LocalEngineRunner.Enabled
						? "اجرای محلی ناموفق؛ مسیر گزارش خطا در گزارش فنی ثبت شد."
						: "ارسال ناموفق؛ جزئیات در گزارش فنی. فایل ZIP برای تلاش مجدد نگه داشته شد.");
					_logger.Log(sendError.Message, ControlEtabs.Services.logLevel.Error);
					ActionButton.Text = LocalEngineRunner.Enabled
						? "تلاش دوباره برای اجرای محلی"
						: "تلاش دوباره برای ارسال";
				}

				_logger.Log("All Finished.", ControlEtabs.Services.logLevel.Info);
			}
			catch (OperationCanceledException)
			{
				SetWorkflowStage("عملیات با درخواست کاربر متوقف شد.");
				_logger.Log("Operation canceled by user.\n", ControlEtabs.Services.logLevel.Warning);
			}
			catch (Exception ex)
			{
				SetWorkflowStage("عملیات ناموفق: " + ex.Message);
				_logger.Log("Unexpected error: " + ex.Message + "\n", ControlEtabs.Services.logLevel.Error);
			}
			finally
			{
				SetExportButtonsState(false);
				// The finally block runs on success, failure and cancellation, so the buttons are
				// always re-enabled and the token source is always released.
				PageNeedsRun = true;
				_cancellationTokenSource?.Dispose();
				_cancellationTokenSource = null;
				RefreshWorkflow();
			}
		}

		/// <summary>
		/// Exports one model: opens a working copy, optionally extracts periods, analyzes and
		/// designs, checks the X and Y periods, writes the information CSV and the tables, then
		/// runs the joint-shear step. ETABS is always closed at the end.
		/// </summary>
		private async Task ExportModelTablesAsync(string modelFile, string outputDirectory, System.Threading.CancellationToken token, ISet<string> selectedTableNames, string source = "Lateral")
		{
			try
			{
				token.ThrowIfCancellationRequested();
				SetWorkflowStage(WorkflowReadiness.RoleName(source) + " — بازکردن و ساخت نسخه کاری");
				_sapModel = await BeforeStartAsync(modelFile);
				// An unanalyzed model is rejected unless analyze-and-design is on, because its
				// tables would otherwise lack results.
				if (IsEtabsAnalyzed(_sapModel) == 0 && !checkBox_AnalyzeDesign.Checked)
					throw new InvalidOperationException("Model '" + Path.GetFileName(modelFile) + "' has not been analyzed.");
				// A given output directory overrides the folder ConfigureModel chose, which is how
				// project mode separates roles.
				if (!string.IsNullOrEmpty(outputDirectory))
				{
					_tablesDir = outputDirectory;
					Directory.CreateDirectory(_tablesDir);
				}
				var tableRetriever = new TableRetriever(_sapModel, _logger);
				string currentModelFileName = _sapModel.GetModelFilename(true);
				tableRetriever.CreateTableAndCopyModel(_tablesDir, currentModelFileName);

				token.ThrowIfCancellationRequested();
				// Automatic period extraction applies only to the Lateral model; the other roles
				// use the periods already in the text boxes.
				if (checkBox_AutoPeriods.Checked && source == "Lateral")
				{
					SetWorkflowStage("مدل جانبی — ساخت نسخه پریود و اجرای تحلیل مودال");
					await Task.Yield();
					var periodExtractor = new ControlEtabs.Services.PeriodExtractor(_sapModel, _modelPath, _logger, textBox_PeriodX, textBox_PeriodY);
					periodExtractor.ExtractMainPeriods(_tablesDir, comboBox_StructuralSystem);
				}
				token.ThrowIfCancellationRequested();

				// Analyze and design the working copy only when requested.
				if (checkBox_AnalyzeDesign.Checked)
				{
					SetWorkflowStage(WorkflowReadiness.RoleName(source) + " — تحلیل نسخه کاری");
					if (await Task.Run(() => _sapModel.Analyze.RunAnalysis()) != 0)
						throw new InvalidOperationException("تحلیل ETABS ناموفق بود.");
					token.ThrowIfCancellationRequested();
					SetWorkflowStage(WorkflowReadiness.RoleName(source) + " — طراحی بتن");
					if (await Task.Run(() => _sapModel.DesignConcrete.StartDesign()) != 0)
						throw new InvalidOperationException("طراحی بتن ناموفق بود.");
				}

				double xVerified, yVerified;
				// Both periods must pass PositivePeriod, otherwise the export stops before any
				// tables are written.
				if (!WorkflowReadiness.PositivePeriod(textBox_PeriodX.Text, out xVerified)
					|| !WorkflowReadiness.PositivePeriod(textBox_PeriodY.Text, out yVerified))
					throw new InvalidOperationException("پریودهای معتبر X و Y به دست نیامد؛ نتایج MODAL را بررسی کنید.");
				// Verified periods are written back in invariant culture, so the CSV and upload
				// always use a dot decimal separator.
				textBox_PeriodX.Text = xVerified.ToString(System.Globalization.CultureInfo.InvariantCulture);
				textBox_PeriodY.Text = yVerified.ToString(System.Globalization.CultureInfo.InvariantCulture);
				token.ThrowIfCancellationRequested();
				SetWorkflowStage(WorkflowReadiness.RoleName(source) + " — استخراج جدول‌ها");
				tableRetriever.SaveInformationCsv(_sapModel, textBox_ProjectName, textBox_PeriodX, textBox_PeriodY, comboBox_SoilType, comboBox_StructuralSystem, comboBox_SeismicHazard);
				// Table retrieval runs on a worker thread and receives the token, so cancellation
				// can reach it while it runs.
				await Task.Run(() => tableRetriever.RetrieveTablesAndFieldsAsync(_tablesDir, progressBar1, token, checkBox_Details, selectedTableNames));
				token.ThrowIfCancellationRequested();
				SetWorkflowStage(WorkflowReadiness.RoleName(source) + " — آماده‌سازی خروجی برش اتصال");
				var jointShearService = new JointShearService(_sapModel, comboBox_StructuralSystem, _logger);
				jointShearService.JointShearMethod(_tablesDir);
			}
			finally
			{
				// Closing errors are swallowed so they cannot hide the exception that caused the
				// exit; clearing both fields keeps the next role from reusing a closed instance.
				if (myETABSObject != null)
				{
					try { myETABSObject.ApplicationExit(false); } catch { }
				}
				_sapModel = null;
				myETABSObject = null;
			}
		}

		/// <summary>
		/// The cancel button is enabled only while a run is active, and the progress bar is reset
		/// when the run ends.
		/// </summary>
		private void SetExportButtonsState(bool isProcessing)
		{
			// Disable every workflow mutation while a negotiated/local run is in progress.
			SetWorkflowBusy(isProcessing);
			buttonExport.Enabled = !isProcessing;
			ActionButton.Enabled = !isProcessing;

			// Enable the cancel button only during export.
			buttonCancel.Enabled = isProcessing;

			if (!isProcessing)
			{
				progressBar1.Value = 0;
			}
		}

		/// <summary>
		/// Cancelling only signals the token: the ETABS call in progress runs to completion, and
		/// the run stops at the next cancellation check. The null check makes a click outside a run
		/// harmless.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			_cancellationTokenSource?.Cancel();
			SetWorkflowStage("درخواست توقف ثبت شد؛ در انتظار پایان فراخوانی جاری ETABS…");
		}
	}
}
