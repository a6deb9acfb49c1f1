/*
 * A dialog that pairs the stories of an ETABS model with floor plans taken from one CAD file.
 * LoadAsync sends the file and layer names to ReferenceDrawings.PreviewAsync and reads story
 * definitions and element points from the model, keeping both JSON results in fields. FillRows
 * then builds one grid row per story: drawing elevation, whether a plan was found, offsets,
 * rotation, tolerance and a confirmation box. Selecting or editing a row rebuilds a
 * ReferenceDrawing through ReadRow and hands it to the overlay canvas. Save checks every row and
 * returns the list in Result. Changing the file or any layer name drops the loaded drawing, so
 * Load must run again before Save.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ControlEtabs
{
    internal sealed class ReferenceDrawingsDialog : Form
    {
        private readonly string _modelPath, _executable;
        private readonly List<ReferenceDrawing> _previous;
        /// <summary>
        /// _drawing holds the preview, whose "plans" entries carry "elevation_m" and "polygons".
        /// _model holds "story_definitions" and "elements", whose items have "story" and "points".
        /// </summary>
        private JObject _drawing, _model;
        /// <summary>
        /// Hashes taken at load time. Every saved row stores them, and FillRows reuses earlier
        /// values only when they still match.
        /// </summary>
        private string _fileHash, _modelHash;
        /// <summary>
        /// _busy is true while LoadAsync runs and blocks closing and removal. _filling is set while
        /// code writes grid cells or the count, so change handlers neither clear confirmation nor
        /// rebuild rows.
        /// </summary>
        private bool _busy, _filling;
        /// <summary>
        /// Stays null unless the dialog closes through Save or the remove button. Remove sets an
        /// empty list.
        /// </summary>
        public List<ReferenceDrawing> Result { get; private set; }
        /// <summary>
        /// Resolves the ETABS executable from the installation lookup, then delegates to the full
        /// constructor.
        /// </summary>
        public ReferenceDrawingsDialog(string modelPath, string apiKey, IEnumerable<ReferenceDrawing> previous)
            : this(modelPath, apiKey, previous, EtabsInstallation.Resolve()) { }
        public ReferenceDrawingsDialog(string modelPath, string apiKey, IEnumerable<ReferenceDrawing> previous, string executable)
        {
            _executable = executable; _modelPath = modelPath;
            // previous must not be null, because Select throws on it. The dialog only reads this
            // list, through Copy of each entry.
            _previous = previous.Select(d => d.Copy()).ToList();
            Text = "نقشه مرجع — یک فایل برای تمام طبقات"; Font = WorkflowTheme.Persian(12); BackColor = WorkflowTheme.Canvas;
            RightToLeft = RightToLeft.Yes; RightToLeftLayout = true; StartPosition = FormStartPosition.CenterParent;
            Size = new Size(1160, 820); MinimumSize = new Size(960, 700);
            // All rows share one drawing file, so only the first earlier entry supplies the path.
            _api.Text = apiKey; _path.Text = _previous.FirstOrDefault()?.LocalPath ?? "";
            var root = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 5, Padding = new Padding(14) };
            root.RowStyles.Add(new RowStyle(SizeType.Absolute, 70)); root.RowStyles.Add(new RowStyle(SizeType.Absolute, 195));
            root.RowStyles.Add(new RowStyle(SizeType.Percent, 100)); root.RowStyles.Add(new RowStyle(SizeType.Absolute, 68)); root.RowStyles.Add(new RowStyle(SizeType.Absolute, 46));
            root.Controls.Add(new Label { Dock = DockStyle.Fill, Text = "همه پلان‌ها در یک فایل؛ داخل هر مرز یک تراز بر حسب متر بنویسید (مانند +3.20). تعداد و تراز طبقات را در جدول تنظیم کنید.", Font = WorkflowTheme.Persian(11), BackColor = WorkflowTheme.Navy, ForeColor = Color.White, Padding = new Padding(10) }, 0, 0);
            var inputs = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 4 };
            inputs.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 145)); inputs.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100)); inputs.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 235));
            inputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 40)); inputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 40)); inputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 53)); inputs.RowStyles.Add(new RowStyle(SizeType.Absolute, 50));
            var browse = new Button { Text = "انتخاب فایل همه پلان‌ها", Dock = DockStyle.Fill };
            // A newly chosen file discards the loaded preview, because its plans no longer apply.
            browse.Click += (s, e) => { using (OpenFileDialog d = new OpenFileDialog { Filter = "CAD drawing|*.dxf;*.dwg", Multiselect = false }) if (d.ShowDialog(this) == DialogResult.OK) { _path.Text = d.FileName; InvalidateDrawing(); } };
            inputs.Controls.Add(Label("فایل نقشه"), 0, 0); inputs.Controls.Add(_path, 1, 0); inputs.Controls.Add(browse, 2, 0);
            inputs.Controls.Add(Label("کلید API سایت"), 0, 1); inputs.Controls.Add(_api, 1, 1); inputs.Controls.Add(new Label { Text = "خواندن نقشه روی سرور انجام می‌شود.", Dock = DockStyle.Fill, Font = WorkflowTheme.Persian(10) }, 2, 1);
            var layerPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
            // Layer names come from the first earlier entry, or from the defaults of a new
            // ReferenceDrawing. Each role key below is looked up here.
            var saved = _previous.FirstOrDefault()?.layers ?? new ReferenceDrawing().layers;
            // The first string of each pair is the role key. The same key names the entry sent to
            // PreviewAsync and stored in each row's layers.
            foreach (string[] item in new[] { new[] { "outline", "مرز" }, new[] { "level", "تراز" }, new[] { "column", "ستون" }, new[] { "wall", "دیوار" }, new[] { "opening", "بازشو" } })
            {
                layerPanel.Controls.Add(new Label { Text = item[1], AutoSize = true, Margin = new Padding(3, 8, 2, 0) });
                var box = new TextBox { Text = saved[item[0]], Width = 105, RightToLeft = RightToLeft.No, Font = new Font("Segoe UI", 9) };
                // Any layer-name edit changes what the server would extract, so the preview is
                // dropped.
                box.TextChanged += (s, e) => InvalidateDrawing();
                _layers[item[0]] = box; layerPanel.Controls.Add(box);
            }
            inputs.Controls.Add(Label("نام لایه‌ها"), 0, 2); inputs.Controls.Add(layerPanel, 1, 2); inputs.SetColumnSpan(layerPanel, 2);
            var controls = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            controls.Controls.Add(Label("تعداد طبقات برای تطبیق")); controls.Controls.Add(_count); controls.Controls.Add(new Label { Text = "ترازها: متر؛ جابه‌جایی و تلرانس: میلی‌متر", AutoSize = true });
            inputs.Controls.Add(_load, 0, 3); inputs.SetColumnSpan(_load, 2); inputs.Controls.Add(new Label { Text = "INSUNITS فایل باید مشخص باشد.", Dock = DockStyle.Fill }, 2, 3);
            _inputs.Controls.Add(inputs); root.Controls.Add(_inputs, 0, 1);
            var content = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, SplitterWidth = 7 };
            // The grid is added before the top-docked count panel. WinForms docks later-added
            // controls first, so the panel takes the top strip and the grid fills the rest.
            content.Panel1.Controls.Add(_grid); content.Panel1.Controls.Add(controls); controls.Dock = DockStyle.Top; controls.Height = 38; content.Panel2.Controls.Add(_canvas); root.Controls.Add(content, 0, 2);
            root.Controls.Add(_status, 0, 3);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            var remove = new Button { Text = "حذف مرجع پروژه", AutoSize = true }; var cancel = new Button { Text = "انصراف", AutoSize = true };
            buttons.Controls.Add(_save); buttons.Controls.Add(remove); buttons.Controls.Add(cancel); root.Controls.Add(buttons, 0, 4); Controls.Add(root);
            foreach (Button button in new[] { browse, _load, _save, remove, cancel }) WorkflowTheme.ButtonStyle(button, button == _save || button == _load);
            // These column names are the keys ReadRow and Numeric use. FillRows adds rows as
            // positional values, so the value order there must follow this column order, ending
            // with "confirmed".
            AddColumn("story", "طبقه ETABS", true, 90); AddColumn("level", "تراز نقشه (m)", false, 95); AddColumn("found", "پلان متناظر", true, 90); AddColumn("dx", "جابجایی X", false, 80); AddColumn("dy", "جابجایی Y", false, 80); AddColumn("angle", "چرخش °", false, 70); AddColumn("tolerance", "تلرانس mm", false, 75);
            _grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "confirmed", HeaderText = "تأیید تطبیق", FillWeight = 80 });
            _grid.DefaultCellStyle.Font = new Font("Segoe UI", 9); _grid.ColumnHeadersDefaultCellStyle.Font = WorkflowTheme.Persian(11, FontStyle.Bold); _grid.EnableHeadersVisualStyles = false; _grid.ColumnHeadersDefaultCellStyle.BackColor = WorkflowTheme.Navy; _grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White; _grid.ColumnHeadersHeight = 35;
            // Numeric cells get a left-to-right mark in front, so a value like -3.2 shows its sign
            // correctly in the right-to-left grid. Numeric strips the mark again.
            _grid.CellFormatting += delegate(object s, DataGridViewCellFormattingEventArgs e) { if (e.RowIndex >= 0 && new[] { "level", "dx", "dy", "angle", "tolerance" }.Contains(_grid.Columns[e.ColumnIndex].Name)) { e.Value = "\u200E" + Convert.ToString(e.Value, CultureInfo.InvariantCulture); e.FormattingApplied = true; } };
            // Commits each edit at once, so a checkbox toggle raises CellValueChanged immediately
            // instead of only when the cell loses focus.
            _grid.CurrentCellDirtyStateChanged += delegate { if (_grid.IsCurrentCellDirty) _grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            // Editing any column other than "confirmed" clears that row's confirmation. The user
            // must look at the redrawn overlay and confirm again.
            _grid.CellValueChanged += delegate(object s, DataGridViewCellEventArgs e) { if (_filling || e.RowIndex < 0) return; if (e.ColumnIndex != _grid.Columns["confirmed"].Index) _grid.Rows[e.RowIndex].Cells["confirmed"].Value = false; UpdateOverlay(); };
            _grid.SelectionChanged += delegate { UpdateOverlay(); };
            // Stops the grid from throwing on a value its cell cannot hold and shows a status
            // message instead.
            _grid.DataError += delegate(object s, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; _status.Text = "مقدار واردشده معتبر نیست."; };
            // Before any model is loaded there are no story definitions, so the count only takes
            // effect after LoadAsync.
            _count.ValueChanged += delegate { if (!_filling && _model != null) FillRows(); };
            _load.Click += async delegate { await LoadAsync(); };
            _save.Click += delegate { Save(); };
            remove.Click += delegate { if (!_busy) { Result = new List<ReferenceDrawing>(); DialogResult = DialogResult.OK; Close(); } };
            // The model read is not given the token. Cancelling during loading only takes effect
            // after that read returns, at ThrowIfCancellationRequested.
            cancel.Click += delegate { if (_busy) { _cancel.Cancel(); _status.Text = "پس از پایان خواندن ETABS متوقف می‌شود."; } else Close(); };
            // Closing is refused while loading, and cancellation is requested instead. Closing
            // after _busy clears works normally.
            FormClosing += delegate(object s, FormClosingEventArgs e) { if (_busy) { _cancel.Cancel(); e.Cancel = true; } };
            // Keeps the upper grid pane between 100 and 160 pixels. For example, a height of 400
            // gives 200, which is clamped to 160.
            Shown += delegate { content.SplitterDistance = Math.Min(160, Math.Max(100, content.Height / 2)); };
            _status.Text = "تراز طبقات از ETABS پیشنهاد می‌شود؛ می‌توانید تراز متناظر در نقشه را اصلاح کنید. تغییر مرجع تا ثبت نهایی ذخیره نمی‌شود.";
        }
        private readonly TextBox _path = new TextBox { ReadOnly = true, Dock = DockStyle.Fill, RightToLeft = RightToLeft.No };
        private readonly TextBox _api = new TextBox { UseSystemPasswordChar = true, Dock = DockStyle.Fill, RightToLeft = RightToLeft.No };
        /// <summary>
        /// LoadAsync later lowers Maximum to the model's story count, never above 100.
        /// </summary>
        private readonly NumericUpDown _count = new NumericUpDown { Minimum = 1, Maximum = 100, Width = 80 };
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, BackgroundColor = Color.White, BorderStyle = BorderStyle.None };
        private readonly Dictionary<string, TextBox> _layers = new Dictionary<string, TextBox>();
        private readonly Label _status = new Label { Dock = DockStyle.Fill, AutoSize = false, ForeColor = WorkflowTheme.Navy };
        private readonly OverlayCanvas _canvas = new OverlayCanvas { Dock = DockStyle.Fill };
        private readonly Button _load = new Button { Text = "خواندن نقشه و طبقات مدل", AutoSize = true };
        /// <summary>
        /// Stays disabled until a load succeeds. InvalidateDrawing and any load failure disable it
        /// again.
        /// </summary>
        private readonly Button _save = new Button { Text = "ثبت نقشه و تطبیق طبقات", AutoSize = true, Enabled = false };
        private readonly Panel _inputs = new Panel { Dock = DockStyle.Top, Height = 188 };
        /// <summary>
        /// One source serves the dialog's whole life. Once cancelled it cannot be reset, which is
        /// why LoadAsync refuses to run again afterwards.
        /// </summary>
        private readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        private static Label Label(string text) => new Label { Text = text, AutoSize = true, Margin = new Padding(5, 7, 5, 0) };
        private void AddColumn(string name, string title, bool readOnly, int weight) { _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = name, HeaderText = title, ReadOnly = readOnly, FillWeight = weight }); }
        /// <summary>
        /// Only the drawing is cleared; _model survives. _drawing being null also makes
        /// UpdateOverlay and FindPlan do nothing.
        /// </summary>
        private void InvalidateDrawing() { _drawing = null; _save.Enabled = false; _grid.Rows.Clear(); _canvas.Plan = null; _canvas.Model = null; _canvas.Invalidate(); _status.Text = "فایل یا لایه‌ها تغییر کرد؛ خواندن نقشه را اجرا کنید."; }
        private async Task LoadAsync()
        {
            // A token that was already cancelled would abort the preview at once, so the load is
            // refused with a status message.
            if (_cancel.IsCancellationRequested) { _status.Text = "خواندن لغو شد؛ پنجره را ببندید و دوباره باز کنید."; return; }
            try
            {
                if (!File.Exists(_modelPath)) throw new InvalidOperationException("ابتدا مدل جانبی EDB یا E2K را انتخاب کنید.");
                if (!File.Exists(_path.Text)) throw new InvalidOperationException("یک فایل DWG یا DXF شامل همه پلان‌ها انتخاب کنید.");
                // Save is disabled along with the inputs and is only enabled again on success. The
                // finally block re-enables everything else.
                _busy = true; _count.Enabled = _save.Enabled = _grid.Enabled = _inputs.Enabled = false;
                _status.Text = "در حال خواندن همه پلان‌ها و ترازها از فایل نقشه…";
                // The drawing and model are hashed before reading and again after. A mismatch
                // shows the file changed mid-read, and the results are thrown away.
                string fileHash = ReferenceDrawings.Hash(_path.Text);
                JObject drawing = await ReferenceDrawings.PreviewAsync(_path.Text, _layers.ToDictionary(p => p.Key, p => p.Value.Text.Trim()), _api.Text, _cancel.Token);
                _status.Text = "خواندن هندسه و ترازهای ETABS؛ مدل ذخیره یا تحلیل نمی‌شود…";
                string modelHash = ReferenceDrawings.Hash(_modelPath);
                // Reads story definitions and element geometry from the model file. The message
                // above says the model is neither saved nor analysed.
                JObject model = await ReferenceDrawings.ReadModelWithExecutableAsync(_modelPath, _executable);
                _cancel.Token.ThrowIfCancellationRequested();
                if (fileHash != ReferenceDrawings.Hash(_path.Text) || modelHash != ReferenceDrawings.Hash(_modelPath)) throw new IOException("فایل هنگام خواندن تغییر کرد؛ دوباره تلاش کنید.");
                _drawing = drawing; _model = model; _fileHash = fileHash; _modelHash = modelHash;
                // A missing or non-array "story_definitions" throws here. The general catch shows
                // that message and disables Save.
                int stories = ((JArray)model["story_definitions"]).Count;
                if (stories == 0) throw new InvalidOperationException("طبقات مدل قابل خواندن نیست.");
                _filling = true;
                // The default count is the earlier number of rows, or one less than the story
                // count. For example, 6 stories and no earlier rows give 5. The result is clamped
                // to 1..Maximum, and _filling stops ValueChanged from running FillRows early.
                _count.Maximum = Math.Min(100, stories); _count.Value = Math.Min(_count.Maximum, Math.Max(1, _previous.Count > 0 ? _previous.Count : stories - 1));
                // Clearing here keeps FillRows from reusing rows built from an earlier file or
                // model.
                _grid.Rows.Clear();
                _filling = false;
                FillRows(); _save.Enabled = true;
                _status.Text = $"{((JArray)drawing["plans"]).Count} پلان تشخیص داده شد. هر ردیف را انتخاب کنید، پیش‌نمایش را بررسی و تأیید تطبیق را علامت بزنید. جابه‌جایی اولیه صرفاً پیشنهاد بر اساس کادر پلان است.";
            }
            catch (OperationCanceledException) { _status.Text = "خواندن با درخواست کاربر لغو شد."; }
            catch (Exception ex) { _drawing = null; _save.Enabled = false; _status.Text = ex.Message; }
            finally { _busy = false; _count.Enabled = _grid.Enabled = _inputs.Enabled = true; }
        }
        /// <summary>
        /// Rebuilds the grid for the current count. Rows whose story name is already shown keep
        /// their edited values; other rows come from matching earlier entries or from the model.
        /// </summary>
        private void FillRows()
        {
            _filling = true;
            try
            {
                // Earlier rows are keyed by story name. Duplicate story names would make
                // ToDictionary throw.
                var old = _grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells["story"].Value, r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
                _grid.Rows.Clear();
                // When fewer rows are requested than there are stories, the first story definition
                // is skipped. For example, 6 stories with a count of 5 skip entry 0 and take the
                // next 5.
                var stories = _model["story_definitions"].ToList(); if (_count.Value < stories.Count) stories = stories.Skip(1).ToList();
                foreach (var item in stories.Take((int)_count.Value))
                {
                    string name = (string)item["name"]; object[] values;
                    if (old.TryGetValue(name, out values)) { _grid.Rows.Add(values); continue; }
                    // An earlier entry is reused only if its story, drawing hash, model hash and
                    // every layer name match the current ones. Otherwise the row starts from model
                    // values.
                    var saved = _previous.FirstOrDefault(d => d.story == name && d.sha256 == _fileHash && d.ModelHash == _modelHash && _layers.All(p => d.layers.TryGetValue(p.Key, out string v) && v == p.Value.Text.Trim()));
                    // Rounding to 6 decimals fits the 1e-6 match window in FindPlan.
                    double elevation = saved != null ? saved.elevation_m : Math.Round((double)item["elevation_m"], 6);
                    var plan = FindPlan(elevation);
                    double dx = 0, dy = 0;
                    var geometry = _model["elements"].Where(e => (string)e["story"] == name).SelectMany(e => e["points"]).ToList();
                    // The suggested offset aligns the lowest corner of the story's element points
                    // with the first outline polygon of the plan. For example, a geometry minimum
                    // x of 0 and an outline minimum x of 12.5 give dx = -12.5.
                    if (plan != null && geometry.Count > 0) { var box = plan["polygons"]["outline"][0]; dx = geometry.Min(p => (double)p[0]) - box.Min(p => (double)p[0]); dy = geometry.Min(p => (double)p[1]) - box.Min(p => (double)p[1]); }
                    // New rows default to rotation 0, tolerance 20 and unconfirmed. Values are
                    // listed in column order.
                    _grid.Rows.Add(name, elevation, plan == null ? "پیدا نشد" : "یافت شد", saved != null ? saved.dx : Math.Round(dx, 2), saved != null ? saved.dy : Math.Round(dy, 2), saved != null ? saved.rotation : 0, saved != null ? saved.tolerance : 20, saved != null && saved.confirmed);
                }
            }
            finally { _filling = false; }
            // Runs after _filling is cleared; otherwise UpdateOverlay would return at once.
            UpdateOverlay();
        }
        /// <summary>
        /// Returns the first plan whose elevation lies within 1e-6 of the value, or null when
        /// nothing is loaded or nothing matches.
        /// </summary>
        private JToken FindPlan(double elevation) => _drawing?["plans"]?.FirstOrDefault(p => Math.Abs((double)p["elevation_m"] - elevation) < 1e-06);
        private static double Numeric(DataGridViewRow row, string name, double limit)
        {
            // Normalizes user input before parsing: direction marks are removed, Extended
            // Arabic-Indic (U+06F0..) and Arabic-Indic (U+0660..) digits become ASCII, and the
            // Arabic decimal separator becomes a dot. For example, "۳٫۲" becomes "3.2".
            string text = Convert.ToString(row.Cells[name].Value, CultureInfo.InvariantCulture).Replace("\u200E", "").Replace("\u200F", "");
            for (int i = 0; i < 10; i++) text = text.Replace((char)(1776 + i), (char)('0' + i)).Replace((char)(1632 + i), (char)('0' + i));
            text = text.Replace('٫', '.');
            double value;
            // NumberStyles.Float accepts a sign, a decimal point and an exponent, but no thousands
            // separator. NaN, infinity and any magnitude above limit are rejected with the column
            // header in the message.
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) || double.IsNaN(value) || double.IsInfinity(value) || Math.Abs(value) > limit)
                throw new InvalidOperationException("عدد معتبر برای «" + row.DataGridView.Columns[name].HeaderText + "» وارد کنید.");
            return value;
        }
        /// <summary>
        /// Throws at the first invalid cell. Limits are 10000 for the level, 1e7 for the offsets,
        /// 360 for the angle and 1000 for the tolerance. Only a cell holding boolean true counts as
        /// confirmed, and every row records the current path, layer names and both load hashes.
        /// </summary>
        private ReferenceDrawing ReadRow(DataGridViewRow row) => new ReferenceDrawing
        {
            story = (string)row.Cells["story"].Value, elevation_m = Numeric(row, "level", 10000), dx = Numeric(row, "dx", 10000000), dy = Numeric(row, "dy", 10000000), rotation = Numeric(row, "angle", 360), tolerance = Numeric(row, "tolerance", 1000), confirmed = object.Equals(row.Cells["confirmed"].Value, true), layers = _layers.ToDictionary(p => p.Key, p => p.Value.Text.Trim()), LocalPath = _path.Text, sha256 = _fileHash, ModelHash = _modelHash
        };
        private void UpdateOverlay()
        {
            // Does nothing while rows are being written, before a load, or with no row selected.
            if (_filling || _drawing == null || _grid.CurrentRow == null) return;
            try
            {
                var row = _grid.CurrentRow; var mapping = ReadRow(row); var plan = FindPlan(mapping.elevation_m);
                // The "found" cell is refreshed under _filling, so this write does not clear the
                // row's confirmation through CellValueChanged.
                _filling = true; row.Cells["found"].Value = plan == null ? "پیدا نشد" : "یافت شد"; _filling = false;
                // Resets pan and zoom only when the selection moves to another story, so editing a
                // row's offsets keeps the current view.
                if (_canvas.Mapping?.story != mapping.story) _canvas.ResetView();
                _canvas.Plan = plan?["polygons"]; _canvas.Model = _model; _canvas.Mapping = mapping; _canvas.Invalidate();
            }
            catch (Exception ex) { _status.Text = ex.Message; _canvas.Plan = null; _canvas.Invalidate(); }
            finally { _filling = false; }
        }
        /// <summary>
        /// Checks run in order: every elevation has a plan, elevations are unique, every row is
        /// confirmed with a positive tolerance, then ReferenceDrawings.Validate. The first failure
        /// is shown in the status label and the dialog stays open.
        /// </summary>
        private void Save()
        {
            try
            {
                // Commits a cell still being edited, so ReadRow sees the typed value.
                _grid.EndEdit();
                var drawings = _grid.Rows.Cast<DataGridViewRow>().Select(ReadRow).ToList();
                if (drawings.Any(r => FindPlan(r.elevation_m) == null)) throw new InvalidOperationException("برای بعضی ترازها پلان پیدا نشد؛ تراز جدول یا متن داخل نقشه را اصلاح کنید.");
                // Elevations are compared exactly, so 3.2 and 3.20001 count as distinct.
                if (drawings.Select(r => r.elevation_m).Distinct().Count() != drawings.Count) throw new InvalidOperationException("تراز طبقات نباید تکراری باشد.");
                if (drawings.Any(r => !r.confirmed || r.tolerance <= 0)) throw new InvalidOperationException("تطبیق همه ردیف‌ها را بررسی و تأیید کنید؛ تلرانس باید مثبت باشد.");
                // A non-null return is an error message from the model-side check.
                string error = ReferenceDrawings.Validate(drawings, _modelPath);
                if (error != null) throw new InvalidOperationException(error);
                Result = drawings; DialogResult = DialogResult.OK; Close();
            }
            catch (Exception ex) { _status.Text = ex.Message; }
        }
        /// <summary>
        /// Also disposes the cancellation source, which lives as long as the form.
        /// </summary>
        protected override void Dispose(bool disposing) { if (disposing) _cancel.Dispose(); base.Dispose(disposing); }
    }
}
