using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ControlEtabs.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ControlEtabs
{
	public partial class MainForm
	{
		private bool _designerHosted;
		private readonly Dictionary<string, HashSet<string>> _projectTableSelections;
		private ControlEtabs.Services.LoggerService _logger;
		private string fileName;
		private bool has_exe;
		private bool has_model;
		private string ProgramPath;
		private ETABSv1.cOAPI myETABSObject;
		private ETABSv1.cSapModel _sapModel;
		private string _runDirectory;
		public static string _tablesDir;
		public static string _modelPath;
		private string _modelName;
		private string _zipPath;
		private CancellationTokenSource _cancellationTokenSource;
		private bool _workflowBusy;
		private string _inspectionFingerprint;
		private string _viewUrl;
		private string[] _uploadMetadata;
		private bool _uploadStructured;
		private string _uploadArchive;
		private string _lastUploadName;
		private Task _webViewInitialization;
		private bool _replaceFailedWebView;
		private bool PageNeedsRun;
		private List<ReferenceDrawing> _referenceDrawings = new List<ReferenceDrawing>();
		private readonly Button _referenceButton = new Button { Dock = DockStyle.Fill, Margin = new Padding(10) };
		private LoginService _loginService;
		private const string PersianDesignerFont = "IRANSansWeb(FaNum)";

		private void RestoreDesignerEmbeddedFonts()
		{
			var pending = new Stack<Control>(new Control[] { this, CheckListPane });
			while (pending.Count > 0)
			{
				Control control = pending.Pop();
				if (control.Font.OriginalFontName == PersianDesignerFont)
					control.Font = WorkflowTheme.Persian(control.Font.Size / 0.85F, control.Font.Style);
				var grid = control as DataGridView;
				if (grid != null)
				{
					foreach (DataGridViewCellStyle style in new[] { grid.DefaultCellStyle, grid.ColumnHeadersDefaultCellStyle })
						if (style.Font != null && style.Font.OriginalFontName == PersianDesignerFont)
							style.Font = WorkflowTheme.Persian(style.Font.Size / 0.85F, style.Font.Style);
					// Mono keeps rows at the template's height whatever AutoSizeRowsMode says, and draws no text that does not fit.
					grid.RowTemplate.Height = Math.Max(grid.RowTemplate.Height, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.DefaultCellStyle)
						.Concat(new[] { grid.DefaultCellStyle }).Max(s => (s.Font ?? grid.DefaultCellStyle.Font ?? grid.Font).Height + s.Padding.Vertical + grid.DefaultCellStyle.Padding.Vertical + 6));
				}
				foreach (Control child in control.Controls)
					pending.Push(child);
			}
		}

		private void InitializeWorkflowRuntime()
		{
			_loginService = new LoginService();
			// Multi-project switch and the reference drawings button join step 2; the checklist joins the results.
			modelsLayout.RowCount = 10;
			modelsLayout.RowStyles.Add(new RowStyle());
			modelsLayout.RowStyles.Add(new RowStyle());
			modelsLayout.Controls.Add(_projectStructureCheckBox, 1, 8);
			modelsLayout.Controls.Add(_referenceButton, 1, 9);
			WorkflowTheme.ButtonStyle(_referenceButton);
			_referenceButton.Click += ReferenceDrawingsButton_Click;
			tabControl_Right.TabPages.Add(CheckListPane);
			EventHandler changed = delegate { InvalidateInspection(); };
			foreach (Control input in new Control[] { textBox_ModelPath, textBox_ProjectName, comboBox_SoilType, comboBox_StructuralSystem, comboBox_SeismicHazard, textBox_API })
				input.TextChanged += changed;
			checkBox_AnalyzeDesign.CheckedChanged += changed;
			_projectStructureCheckBox.CheckedChanged += changed;
			textBox_PeriodX.TextChanged += delegate { if (!checkBox_AutoPeriods.Checked) InvalidateInspection(); };
			textBox_PeriodY.TextChanged += delegate { if (!checkBox_AutoPeriods.Checked) InvalidateInspection(); };
			tabControl1.SelectedIndexChanged += delegate { RefreshWorkflow(); };
		}

		private void RefreshRegisteredEngine()
		{
			string executable = Settings.Default.exe_model;
			ProgramPath = string.IsNullOrWhiteSpace(executable) ? null : executable;
			has_exe = ProgramPath != null && File.Exists(ProgramPath);
			_engineLabel.Text = ProgramPath == null ? "هیچ نسخه‌ای از ETABS انتخاب نشده است."
				: has_exe ? "ETABS: " + ProgramPath : "فایل ETABS انتخاب‌شده پیدا نشد: " + ProgramPath;
			textBox_exe.Text = ProgramPath ?? string.Empty;
		}

		private void SelectEtabsVersion()
		{
			using (var dialog = new OpenFileDialog { Filter = "ETABS (ETABS.exe)|ETABS.exe|Programs (*.exe)|*.exe", RestoreDirectory = true })
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				Settings.Default.exe_model = dialog.FileName;
				Settings.Default.Save();
			}
			RefreshRegisteredEngine();
			_logger.Log("ETABS program path is:  " + ProgramPath, ControlEtabs.Services.logLevel.Info);
			InvalidateInspection();
		}

		private void SelectEtabsVersionButton_Click(object sender, EventArgs e)
		{
			SelectEtabsVersion();
		}

		private string LateralModelPath()
		{
			if (!_projectStructureCheckBox.Checked)
				return fileName;
			return _projectModelPaths.TryGetValue("Lateral", out string path) ? path : null;
		}

		private List<KeyValuePair<string, string>> ModelsInUse()
		{
			if (_projectStructureCheckBox.Checked)
				return _projectModelPaths.OrderBy(item => item.Key == "Lateral" ? 0 : item.Key == "Period" ? 1 : 2).ToList();
			return fileName == null ? new List<KeyValuePair<string, string>>() : new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("Lateral", fileName) };
		}

		private int SelectedTableCount(string role)
		{
			if (!_projectStructureCheckBox.Checked)
				return TableExportSelectionStore.GetDefaultTables().Count;
			return _projectTableSelections.TryGetValue(role, out HashSet<string> tables) ? tables.Count : 0;
		}

		private void RefreshWorkflow()
		{
			_modelsGrid.Rows.Clear();
			foreach (var model in ModelsInUse())
			{
				var info = new FileInfo(model.Value);
				_modelsGrid.Rows.Add(WorkflowReadiness.RoleName(model.Key), model.Value,
					info.Exists ? "موجود · " + Math.Ceiling(info.Length / 1024.0) + " KB" : "پیدا نشد",
					SelectedTableCount(model.Key).ToString());
			}
			_previousStep.Enabled = tabControl1.SelectedIndex > 0;
			_nextStep.Enabled = tabControl1.SelectedIndex < tabControl1.TabCount - 1;
			_referenceButton.Text = _referenceDrawings.Count == 0 ? "نقشه مرجع (اختیاری)" : "نقشه مرجع (" + _referenceDrawings.Count + " طبقه)";
			button_Get.Enabled = button_Send.Enabled = !string.IsNullOrEmpty(_viewUrl);
			textBox_NameProject.Text = textBox_ProjectName.Text;
		}

		private List<ReadinessItem> ValidateWorkflowInputs(bool includePassed)
		{
			const string Ok = "آماده", Block = "مانع ادامه", Warn = "هشدار";
			var items = new List<ReadinessItem>();
			Action<bool, string, string, string> add = (passed, subject, detail, failStatus) =>
			{
				if (!passed || includePassed)
					items.Add(new ReadinessItem { Status = passed ? Ok : failStatus, Subject = subject, Detail = detail });
			};

			string etabs = Settings.Default.exe_model;
			add(!string.IsNullOrWhiteSpace(etabs) && File.Exists(etabs), "ETABS", string.IsNullOrWhiteSpace(etabs) ? "در مرحله ۱ نسخه و مسیر ETABS را انتخاب کنید." : etabs, Block);

			if (_projectStructureCheckBox.Checked)
				foreach (string role in new[] { "Lateral", "Drift" })
					if (!_projectModelPaths.ContainsKey(role))
						add(false, WorkflowReadiness.RoleName(role), "در حالت چندمدلی مدل " + WorkflowReadiness.RoleName(role) + " لازم است.", Block);
			var models = ModelsInUse();
			if (models.Count == 0)
				add(false, "فایل مدل", "در مرحله ۲ فایل مدل EDB یا E2K را انتخاب کنید.", Block);
			foreach (var model in models)
			{
				var info = new FileInfo(model.Value);
				string extension = info.Extension.ToLowerInvariant();
				string subject = WorkflowReadiness.RoleName(model.Key);
				string problem = !info.Exists ? "فایل پیدا نشد: " + model.Value
					: extension != ".edb" && extension != ".e2k" ? "پسوند فایل باید EDB یا E2K باشد: " + info.Name
					: info.Length == 0 ? "فایل خالی است: " + info.Name
					: _projectStructureCheckBox.Checked && SelectedTableCount(model.Key) == 0 ? "هیچ جدولی برای این مدل انتخاب نشده است." : null;
				add(problem == null, subject, problem ?? info.FullName, Block);
			}

			add(!string.IsNullOrWhiteSpace(textBox_ProjectName.Text), "نام پروژه", "در مرحله ۱ نام پروژه را وارد کنید.", Block);
			add(!string.IsNullOrWhiteSpace(comboBox_SoilType.Text), "نوع خاک", "در مرحله ۱ نوع خاک را انتخاب کنید.", Block);
			add(!string.IsNullOrWhiteSpace(comboBox_StructuralSystem.Text), "سیستم سازه‌ای", "در مرحله ۱ سیستم سازه‌ای را انتخاب کنید.", Block);
			add(!string.IsNullOrWhiteSpace(comboBox_SeismicHazard.Text), "ضریب خطر لرزه‌ای", "در مرحله ۱ ضریب خطر لرزه‌ای را انتخاب کنید.", Block);
			add(!string.IsNullOrWhiteSpace(textBox_API.Text), "کلید API", "در مرحله ۴ کلید API پروفایل سایت را وارد کنید.", Block);

			if (!checkBox_AutoPeriods.Checked)
				foreach (var period in new[] { Tuple.Create("X", textBox_PeriodX.Text), Tuple.Create("Y", textBox_PeriodY.Text) })
				{
					bool valid = WorkflowReadiness.PositivePeriod(period.Item2, out double value);
					items.Add(new ReadinessItem
					{
						Status = valid ? Warn : Block,
						Subject = "پریود دستی " + period.Item1,
						Detail = valid ? "پریود واردشده به‌جای نتیجه تحلیل مودال استفاده می‌شود." : "یک عدد مثبت برای پریود وارد کنید."
					});
				}

			string drawings = ReferenceDrawings.Validate(_referenceDrawings, LateralModelPath() ?? string.Empty);
			if (_referenceDrawings.Count > 0)
				add(drawings == null, "نقشه مرجع", drawings ?? "نقشه مرجع و تطبیق طبقات معتبر است.", Block);
			return items;
		}

		private void ShowReadiness()
		{
			_readinessGrid.Rows.Clear();
			foreach (ReadinessItem item in _readiness)
				_readinessGrid.Rows.Add(item.Status, item.Subject, item.Detail);
			int blockers = _readiness.Count(x => x.Blocks), warnings = _readiness.Count(x => x.Status == "هشدار");
			_readinessSummary.Text = blockers > 0 ? blockers + " مانع ادامه و " + warnings + " هشدار؛ موارد را برطرف و دوباره بررسی کنید."
				: warnings > 0 ? "آماده شروع با " + warnings + " هشدار." : "همه ورودی‌ها آماده است؛ در مرحله ۴ اجرا را شروع کنید.";
		}

		// A digest of every input and of each model file's path, size and time.
		private string WorkflowFingerprint()
		{
			var parts = new List<string> { Settings.Default.exe_model, _projectStructureCheckBox.Checked.ToString(), textBox_ProjectName.Text, comboBox_SoilType.Text, comboBox_StructuralSystem.Text, comboBox_SeismicHazard.Text, textBox_API.Text, checkBox_AnalyzeDesign.Checked.ToString(), checkBox_AutoPeriods.Checked.ToString() };
			if (!checkBox_AutoPeriods.Checked)
				parts.AddRange(new[] { textBox_PeriodX.Text, textBox_PeriodY.Text });
			foreach (var model in ModelsInUse())
			{
				var info = new FileInfo(model.Value);
				parts.Add(model.Key + "|" + info.FullName + "|" + (info.Exists ? info.Length + "|" + info.LastWriteTimeUtc.Ticks : "missing"));
				if (_projectStructureCheckBox.Checked && _projectTableSelections.TryGetValue(model.Key, out HashSet<string> tables))
					parts.Add(string.Join(";", tables.OrderBy(t => t)));
			}
			parts.Add(JsonConvert.SerializeObject(_referenceDrawings.Select(d => new { d.LocalPath, d.ModelHash, drawing = d })));
			using (var sha = SHA256.Create())
				return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(string.Join("\n", parts)))).Replace("-", "");
		}

		private void InvalidateInspection()
		{
			if (IsDesignerHosted)
				return;
			_inspectionFingerprint = null;
			_readinessSummary.Text = "ورودی‌ها تغییر کرد یا بررسی نشده است؛ بررسی آمادگی را اجرا کنید.";
			RefreshWorkflow();
		}

		private void InspectWorkflowButton_Click(object sender, EventArgs e)
		{
			RefreshRegisteredEngine();
			var items = ValidateWorkflowInputs(true);
			_readiness.Clear();
			_readiness.AddRange(items);
			ShowReadiness();
			_inspectionFingerprint = items.Any(x => x.Blocks) ? null : WorkflowFingerprint();
			RefreshWorkflow();
		}

		private void NextWorkflowStep_Click(object sender, EventArgs e)
		{
			if (tabControl1.SelectedIndex < tabControl1.TabCount - 1)
				tabControl1.SelectedIndex++;
			RefreshWorkflow();
		}

		private void PreviousWorkflowStep_Click(object sender, EventArgs e)
		{
			if (tabControl1.SelectedIndex > 0)
				tabControl1.SelectedIndex--;
			RefreshWorkflow();
		}

		private void checkBox_AutoPeriods_CheckedChanged(object sender, EventArgs e)
		{
			textBox_PeriodX.ReadOnly = textBox_PeriodY.ReadOnly = checkBox_AutoPeriods.Checked;
			InvalidateInspection();
		}

		private void ReferenceDrawingsButton_Click(object sender, EventArgs e)
		{
			try
			{
				using (var dialog = new ReferenceDrawingsDialog(LateralModelPath() ?? string.Empty, textBox_API.Text, _referenceDrawings))
				{
					if (dialog.ShowDialog(this) != DialogResult.OK)
						return;
					_referenceDrawings = dialog.Result ?? new List<ReferenceDrawing>();
				}
				InvalidateInspection();
			}
			catch (Exception ex)
			{
				_logger.Log(ex.Message, ControlEtabs.Services.logLevel.Error);
				MessageBox.Show(this, ex.Message, "نقشه مرجع", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private async Task<string> SendPreparedUploadAsync(CancellationToken ct)
		{
			if (LocalEngineRunner.Enabled)
				return await LocalEngineRunner.RunAsync(_uploadArchive, _uploadMetadata, _uploadStructured, ct);
			return await new UploadToServer(_logger, progressBar1).SendAsync(_uploadArchive, _uploadMetadata, _uploadStructured, textBox_API.Text, ct);
		}

		private async void ActionButton_Click(object sender, EventArgs e)
		{
			if (_workflowBusy)
				return;
			if (_viewUrl == null && _uploadArchive != null && _uploadMetadata != null)
			{
				SetExportButtonsState(true);
				_cancellationTokenSource = new CancellationTokenSource();
				try
				{
					SetWorkflowStage("ارسال دوباره فایل ZIP نگه‌داشته‌شده");
					string viewUrl = await SendPreparedUploadAsync(_cancellationTokenSource.Token);
					if (string.IsNullOrWhiteSpace(viewUrl))
						throw new InvalidOperationException("سرور شناسه پروژه را برنگرداند.");
					_viewUrl = viewUrl;
					SetWorkflowStage("ارسال تکمیل شد؛ برای اجرای کنترل‌های وب، نمایش نتایج را بزنید.");
					numericUpDown1.Visible = !LocalEngineRunner.Enabled;
					ActionButton.Text = "نمایش نتایج";
				}
				catch (Exception sendError)
				{
					SetWorkflowStage("ارسال ناموفق؛ جزئیات در گزارش فنی. فایل ZIP برای تلاش مجدد نگه داشته شد.");
					_logger.Log(sendError.Message, ControlEtabs.Services.logLevel.Error);
					ActionButton.Text = "تلاش دوباره برای ارسال";
				}
				finally
				{
					SetExportButtonsState(false);
					PageNeedsRun = true;
					_cancellationTokenSource.Dispose();
					_cancellationTokenSource = null;
					RefreshWorkflow();
				}
				return;
			}

			if (!await _loginService.Login(PhoneNumber.Text.Trim(), Password.Text))
				return;
			string address = _viewUrl ?? Settings.Default.ResultsAddress;
			_logger.Log("Signed in; opening " + address, ControlEtabs.Services.logLevel.Info);
			if (!checkBox_InternalBrowser.Checked)
			{
				// Under Mono on Linux a shell-executed address does not reach the desktop's browser; xdg-open does.
				Process.Start(Environment.OSVersion.Platform == PlatformID.Unix
					? new ProcessStartInfo("xdg-open", "\"" + address + "\"") { UseShellExecute = false }
					: new ProcessStartInfo(address) { UseShellExecute = true });
				return;
			}
			tabControl1.SelectedTab = _outputPage;
			tabControl_Right.SelectedTab = ResultsPane;
			try
			{
				await InitializeWebView2();
				var cookies = webView_WebResults.CoreWebView2.CookieManager;
				foreach (System.Net.Cookie cookie in _loginService.GetAllCookies())
					cookies.AddOrUpdateCookie(cookies.CreateCookie(cookie.Name, cookie.Value, cookie.Domain, cookie.Path));
				if (PageNeedsRun || webView_WebResults.CoreWebView2.Source != address)
					webView_WebResults.CoreWebView2.Navigate(address);
				PageNeedsRun = false;
			}
			catch (Exception ex)
			{
				_logger.Log("راه‌اندازی مرورگر داخلی ناموفق بود؛ گزینه مرورگر داخلی را بردارید تا نتیجه در مرورگر سیستم باز شود. " + ex.Message, ControlEtabs.Services.logLevel.Error);
			}
		}

		private void button_ClearLog_Click(object sender, EventArgs e)
		{
			MainTextBox.Clear();
		}

		private void numericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			PageNeedsRun = true;
		}

		private string ChecklistAddress()
		{
			string project = new Uri(_viewUrl).Segments.Last().Trim('/');
			return Settings.Default.ApiAddress + "projects/" + Uri.EscapeDataString(project) + "/checklist/";
		}

		private async Task<JObject> ChecklistRequestAsync(HttpMethod method, JObject body)
		{
			using (var client = new HttpClient())
			using (var request = new HttpRequestMessage(method, ChecklistAddress()))
			{
				request.Headers.Add("X-API-Key", textBox_API.Text.Trim());
				if (body != null)
					request.Content = new StringContent(body.ToString(), Encoding.UTF8, "application/json");
				using (var response = await client.SendAsync(request))
				{
					string text = await response.Content.ReadAsStringAsync();
					JObject json = null;
					try { json = JObject.Parse(text); } catch (JsonException) { }
					if (!response.IsSuccessStatusCode)
						throw new InvalidOperationException(json?["detail"]?.ToString() ?? "HTTP " + (int)response.StatusCode);
					return json;
				}
			}
		}

		private async void button_Get_Click(object sender, EventArgs e)
		{
			try
			{
				JObject result = await ChecklistRequestAsync(HttpMethod.Get, null);
				var rows = (result?["rows"] as JArray ?? new JArray()).ToDictionary(r => (string)r["row"], r => r);
				foreach (DataGridViewRow row in dataGridView1.Rows)
					if (rows.TryGetValue(Convert.ToString(row.Cells["RowNo"].Value), out JToken item))
					{
						string status = (string)item["status"];
						row.Cells["Status"].Value = Status.Items.Contains(status) ? status : null;
						row.Cells["Comment"].Value = (string)item["comment"];
					}
				_logger.Log("نتیجه کنترل‌ها دریافت شد (" + rows.Count + " ردیف).", ControlEtabs.Services.logLevel.Success);
			}
			catch (Exception ex)
			{
				_logger.Log("دریافت نتیجه ناموفق بود: " + ex.Message, ControlEtabs.Services.logLevel.Error);
			}
		}

		private async void button_Send_Click(object sender, EventArgs e)
		{
			try
			{
				dataGridView1.EndEdit();
				var rows = new JArray(dataGridView1.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => new JObject
				{
					["row"] = Convert.ToString(r.Cells["RowNo"].Value),
					["status"] = Convert.ToString(r.Cells["Status"].Value),
					["comment"] = Convert.ToString(r.Cells["Comment"].Value)
				}));
				await ChecklistRequestAsync(HttpMethod.Post, new JObject { ["rows"] = rows });
				_logger.Log("نظرها ارسال شد (" + rows.Count + " ردیف).", ControlEtabs.Services.logLevel.Success);
			}
			catch (Exception ex)
			{
				_logger.Log("ارسال نظر ناموفق بود: " + ex.Message, ControlEtabs.Services.logLevel.Error);
			}
		}

		private void button_PdfReport_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(_viewUrl))
			{
				MessageBox.Show(this, "برای گزارش PDF ابتدا پروژه را ارسال کنید تا نشانی نتیجه ساخته شود.", "گزارش PDF", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			using (var dialog = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", FileName = (textBox_ProjectName.Text.Trim().Length > 0 ? textBox_ProjectName.Text.Trim() : "Report") + ".pdf" })
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				new PdfExporter().Export(_viewUrl, dataGridView1, dialog.FileName, textBox_ProjectName.Text.Trim(), comboBox_StructuralSystem.Text.Trim(), comboBox_SeismicHazard.Text.Trim(), comboBox_SoilType.Text.Trim(), string.Empty, string.Empty, string.Empty);
			}
		}
	}
}
