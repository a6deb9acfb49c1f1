/*
 * A modal dialog where the user picks one ETABS model file for each of three fixed roles, Lateral,
 * Period and Drift, and chooses which tables to export for each. Each role keeps a read-only path
 * box, a list of available tables and a set of selected tables, all keyed by the role name.
 * Browsing sets the path and resets the available list to the defaults. The tables button asks the
 * supplied provider for the model's real list, trims the selection to it and opens
 * TableSelectionDialog. After OK, the caller reads ModelPaths and TableSelections.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ControlEtabs
{
    internal sealed class ProjectModelsDialog : Form
    {
        /// <summary>
        /// Holds the path boxes by role. This dictionary uses the default case-sensitive comparer,
        /// unlike the two table dictionaries.
        /// </summary>
        private readonly Dictionary<string, TextBox> _inputs = new Dictionary<string, TextBox>();
        private readonly Dictionary<string, HashSet<string>> _tableSelections;
        private readonly Dictionary<string, List<string>> _availableTables =
            new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Given a model path, this returns that model's table names. It may be slow or throw, so
        /// SelectTables wraps the call.
        /// </summary>
        private readonly Func<string, List<string>> _tableProvider;
        public IReadOnlyDictionary<string, string> ModelPaths
        {
            get
            {
                // A new dictionary is built on each read from the trimmed text of every non-blank
                // box. A cleared role is left out rather than mapped to an empty string.
                Dictionary<string, string> paths = new Dictionary<string, string>();
                foreach (var pair in _inputs)
                    if (!string.IsNullOrWhiteSpace(pair.Value.Text))
                        paths[pair.Key] = pair.Value.Text.Trim();
                return paths;
            }
        }

        public IReadOnlyDictionary<string, HashSet<string>> TableSelections
        {
            // Returns the live dictionary, so it reflects the latest choices, and changes made
            // through it alter the dialog's state.
            get { return _tableSelections; }
        }

        public ProjectModelsDialog(IReadOnlyDictionary<string, string> current,
            IReadOnlyDictionary<string, HashSet<string>> tableSelections,
            Func<string, List<string>> tableProvider)
        {
            Text = "مدل\u200cهای محاسباتی پروژه";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            Font = WorkflowTheme.Persian(12F);
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(1000, 350);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TableLayoutPanel layout = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(12),
                ColumnCount = 5,
                RowCount = 5
            };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 125));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70));
            _tableProvider = tableProvider ?? throw new ArgumentNullException(nameof(tableProvider));

            List<string> defaultTables = TableExportSelectionStore.GetDefaultTables();
            _tableSelections = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            int row = 0;
            foreach (string source in new[] { "Lateral", "Period", "Drift" })
            {
                _availableTables[source] = defaultTables.ToList();
                // The selection starts from a copy of the caller's set for this role when one
                // exists, or from all default tables otherwise. The dialog therefore never changes
                // the caller's own sets.
                _tableSelections[source] = tableSelections != null
                    && tableSelections.TryGetValue(source, out HashSet<string> selected)
                    ? new HashSet<string>(selected, StringComparer.OrdinalIgnoreCase)
                    : new HashSet<string>(defaultTables, StringComparer.OrdinalIgnoreCase);

                // There are three 60-pixel rows, then 70 for the help text and 50 for the buttons.
                // That is 300 plus 24 of padding, which fits the 350-high client area.
                layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 60));
                // The box is read-only, so the path changes only through the browse and clear
                // buttons.
                TextBox input = new TextBox { Dock = DockStyle.Fill, ReadOnly = true, RightToLeft = RightToLeft.No };
                if (current != null && current.ContainsKey(source))
                    input.Text = current[source];
                _inputs[source] = input;
                Button tables = new Button { Dock = DockStyle.Fill };

                Button browse = new Button { Text = "انتخاب…", Dock = DockStyle.Fill };
                // These handlers capture this iteration's source, input and tables. C# gives each
                // foreach iteration its own variable, so each row's buttons act on their own role.
                browse.Click += delegate { BrowseModel(source, input, tables); };
                UpdateTablesButton(tables, source);
                tables.Click += delegate { SelectTables(source, tables); };
                layout.Controls.Add(new Label { Text = WorkflowReadiness.RoleName(source) + "\n" + source, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleRight }, 0, row);
                layout.Controls.Add(input, 1, row);
                layout.Controls.Add(browse, 2, row);
                layout.Controls.Add(tables, 3, row);
                Button clear = new Button { Text = "حذف", Dock = DockStyle.Fill };
                // Clearing empties only the path. The role's table selection and available list
                // stay as they were.
                clear.Click += delegate { input.Clear(); };
                layout.Controls.Add(clear, 4, row++);
            }

            FlowLayoutPanel buttons = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.RightToLeft
            };
            buttons.Controls.Add(new Button
            {
                Text = "ثبت مدل\u200cها",
                DialogResult = DialogResult.OK,
                Width = 110,
                Height = 36
            });
            buttons.Controls.Add(new Button
            {
                Text = "انصراف",
                DialogResult = DialogResult.Cancel,
                Width = 110,
                Height = 36
            });
            Button guide = new Button { Text = "راهنما", Width = 110, Height = 36 };
            guide.Click += delegate
            {
                using (TableExportGuideDialog dialog = new TableExportGuideDialog())
                    dialog.ShowDialog(this);
            };
            buttons.Controls.Add(guide);

            Label help = new Label
            {
                AutoSize = true,
                Dock = DockStyle.Fill,
                Text = "جانبی و دریفت: لازم برای اجرای کنترل\u200cهای سرور. پریود: برای مقایسه مدل\u200cها.\nانتخاب فایل فقط مسیر را ثبت می\u200cکند؛ دکمه جدول\u200cها یک نمونه ETABS برای خواندن فهرست باز می\u200cکند."
            };
            layout.Controls.Add(help, 0, row++);
            layout.SetColumnSpan(help, 5);
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 70));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 50));
            layout.Controls.Add(buttons, 0, row);
            layout.SetColumnSpan(buttons, 5);
            BackColor = WorkflowTheme.Canvas;
            Controls.Add(layout);
            // The flow panel keeps add order, so index 0 is OK and index 1 is Cancel. Reordering
            // the Add calls above would rebind Enter and Escape.
            AcceptButton = (Button)buttons.Controls[0];
            CancelButton = (Button)buttons.Controls[1];
        }

        private void SelectTables(string source, Button button)
        {
            // Without a model path there is nothing to query, so the provider is not called.
            if (string.IsNullOrWhiteSpace(_inputs[source].Text))
            {
                MessageBox.Show(this, "ابتدا فایل مدل ETABS را انتخاب کنید.", "مدل انتخاب نشده",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                _availableTables[source] = _tableProvider(_inputs[source].Text);
                // This drops selected tables that the freshly read model lacks. If the provider
                // throws, neither the list nor the selection changes. The finally block restores
                // the cursor even on that early return.
                _tableSelections[source].IntersectWith(_availableTables[source]);
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, exception.Message, "خواندن جدول\u200cهای ETABS ناموفق بود",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            using (TableSelectionDialog dialog = new TableSelectionDialog(source, _availableTables[source],
                       _tableSelections[source], TableExportSelectionStore.GetDefaultTables()))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                // On OK, the set is replaced by the dialog's result and the button count is
                // refreshed. On Cancel, the trimmed selection from above is kept.
                _tableSelections[source] = dialog.SelectedTables;
                UpdateTablesButton(button, source);
            }
        }

        private void UpdateTablesButton(Button button, string source)
        {
            // The label shows how many tables are selected, so a set of 7 shows (7).
            button.Text = string.Format("جدول\u200cها ({0})", _tableSelections[source].Count);
        }

        private void BrowseModel(string source, TextBox target, Button tablesButton)
        {
            using (OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = "ETABS models (*.edb;*.e2k)|*.edb;*.e2k|ETABS database (*.edb)|*.edb|ETABS text model (*.e2k)|*.e2k",
                RestoreDirectory = true
            })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                target.Text = dialog.FileName;
                // A newly chosen model has not been queried yet, so its available list falls back
                // to the defaults. The selection itself is left unchanged.
                _availableTables[source] = TableExportSelectionStore.GetDefaultTables();
                UpdateTablesButton(tablesButton, source);
            }
        }
    }
}
