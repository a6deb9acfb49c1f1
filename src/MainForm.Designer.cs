using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;


namespace ControlEtabs
{
    public partial class MainForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this._modelsPage = new TabPage();
            this.modelsLayout = new TableLayoutPanel();
            this.workflowLabel13 = new Label();
            this.button_model = new Button();
            this.workflowLabel14 = new Label();
            this.checkBox_AnalyzeDesign = new CheckBox();
            this.workflowLabel15 = new Label();
            this.workflowLabel16 = new Label();
            this.workflowLabel17 = new Label();
            this.textBox_ModelPath = new TextBox();
            this.workflowLabel18 = new Label();
            this._modelsGrid = new DataGridView();
            this.workflowDataGridViewTextBoxColumn19 = new DataGridViewTextBoxColumn();
            this.workflowDataGridViewTextBoxColumn20 = new DataGridViewTextBoxColumn();
            this.workflowDataGridViewTextBoxColumn21 = new DataGridViewTextBoxColumn();
            this.workflowDataGridViewTextBoxColumn22 = new DataGridViewTextBoxColumn();
            this.workflowLabel23 = new Label();
            this.checkBox_AutoPeriods = new CheckBox();
            this.workflowLabel24 = new Label();
            this.textBox_PeriodX = new TextBox();
            this.workflowLabel25 = new Label();
            this.textBox_PeriodY = new TextBox();
            this._readinessPage = new TabPage();
            this.readinessLayout = new TableLayoutPanel();
            this.workflowLabel27 = new Label();
            this._readinessSummary = new Label();
            this.workflowLabel28 = new Label();
            this._inspectButton = new Button();
            this.workflowLabel29 = new Label();
            this.workflowLabel30 = new Label();
            this.workflowLabel31 = new Label();
            this._readinessGrid = new DataGridView();
            this.workflowDataGridViewTextBoxColumn32 = new DataGridViewTextBoxColumn();
            this.workflowDataGridViewTextBoxColumn33 = new DataGridViewTextBoxColumn();
            this.workflowDataGridViewTextBoxColumn34 = new DataGridViewTextBoxColumn();
            this._outputPage = new TabPage();
            this.tabControl_Right = new TabControl();
            this.LogPane = new TabPage();
            this.panel4 = new Panel();
            this.MainTextBox = new RichTextBox();
            this.panel3 = new Panel();
            this.button_ClearLog = new Button();
            this.checkBox_Details = new CheckBox();
            this.ResultsPane = new TabPage();
            this.webView_WebResults = new WebView2();
            this._engineLabel = new Label();
            this._stageLabel = new Label();
            this._stageHistory = new ListBox();
            this._previousStep = new Button();
            this._nextStep = new Button();
            this.splitContainer1 = new SplitContainer();
            this.tabControl1 = new TabControl();
            this.tabPage2 = new TabPage();
            this.identityLayout = new TableLayoutPanel();
            this.workflowLabel6 = new Label();
            this.textBox_ProjectName = new TextBox();
            this.workflowLabel7 = new Label();
            this.comboBox_SoilType = new ComboBox();
            this.workflowLabel8 = new Label();
            this.comboBox_StructuralSystem = new ComboBox();
            this.workflowLabel9 = new Label();
            this.comboBox_SeismicHazard = new ComboBox();
            this.workflowLabel10 = new Label();
            this.workflowLabel11 = new Label();
            this.selectEtabsVersionButton = new Button();
            this.ExportPage = new TabPage();
            this.executionLayout = new TableLayoutPanel();
            this.workflowLabel36 = new Label();
            this.textBox_API = new TextBox();
            this.workflowLabel37 = new Label();
            this.buttonExport = new Button();
            this.workflowLabel38 = new Label();
            this.buttonCancel = new Button();
            this.workflowLabel39 = new Label();
            this.workflowLabel40 = new Label();
            this.progressBar1 = new ProgressBar();
            this.workflowLabel41 = new Label();
            this.workflowLabel42 = new Label();
            this.PhoneNumber = new TextBox();
            this.workflowLabel43 = new Label();
            this.Password = new TextBox();
            this.workflowLabel44 = new Label();
            this.checkBox_InternalBrowser = new CheckBox();
            this.workflowLabel45 = new Label();
            this.ActionButton = new Button();
            this._projectStructureCheckBox = new CheckBox();
            this.pictureBox1 = new PictureBox();
            this.menuStrip1 = new MenuStrip();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenu_CheckUpdate = new ToolStripMenuItem();
            this.aboutUsToolStripMenuItem = new ToolStripMenuItem();
            this.guideToolStripMenuItem = new ToolStripMenuItem();
            this.label8 = new Label();
            this.label7 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.label5 = new Label();
            this.label13 = new Label();
            this.label14 = new Label();
            this.tabPage3 = new TabPage();
            this.DetailsButton = new Button();
            this.buttonBrowse = new Button();
            this.textBoxFilePath = new Label();
            this.button8 = new Button();
            this.button7 = new Button();
            this.label12 = new Label();
            this.label6 = new Label();
            this.YDynamic = new ComboBox();
            this.YStatic = new ComboBox();
            this.button3 = new Button();
            this.label11 = new Label();
            this.label10 = new Label();
            this.XStatic = new ComboBox();
            this.XDynamic = new ComboBox();
            this.button5 = new Button();
            this.LoadComboButton = new Button();
            this.PeriodsButton = new Button();
            this.button4 = new Button();
            this.button1 = new Button();
            this.CheckListPane = new TabPage();
            this.panel2 = new Panel();
            this.dataGridView1 = new DataGridView();
            this.rowNo = new DataGridViewTextBoxColumn();
            this.Status = new DataGridViewComboBoxColumn();
            this.Check = new DataGridViewTextBoxColumn();
            this.Comment = new DataGridViewTextBoxColumn();
            this.panel1 = new Panel();
            this.textBox_NameProject = new TextBox();
            this.button_Send = new Button();
            this.button_Get = new Button();
            this.numericUpDown1 = new NumericUpDown();
            this.button_PdfReport = new Button();
            this.tabPage1 = new TabPage();
            this.trackBar1 = new TrackBar();
            this.groupBox1 = new GroupBox();
            this.button12 = new Button();
            this.textBox_exe = new TextBox();
            this.groupBox2 = new GroupBox();
            this.workflowRoot = new TableLayoutPanel();
            this.brandHeader = new TableLayoutPanel();
            this.CompanyBrand = new PictureBox();
            this.brandTitles = new TableLayoutPanel();
            this.ApplicationTitle = new Label();
            this.ApplicationSubtitle = new Label();
            this.workflowNavigation = new FlowLayoutPanel();
            this._modelsPage.SuspendLayout();
            this.modelsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this._modelsGrid).BeginInit();
            this._readinessPage.SuspendLayout();
            this.readinessLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this._readinessGrid).BeginInit();
            this._outputPage.SuspendLayout();
            this.tabControl_Right.SuspendLayout();
            this.LogPane.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.ResultsPane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.webView_WebResults).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.identityLayout.SuspendLayout();
            this.ExportPage.SuspendLayout();
            this.executionLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.CheckListPane.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataGridView1).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDown1).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.trackBar1).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.workflowRoot.SuspendLayout();
            this.brandHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.CompanyBrand).BeginInit();
            this.brandTitles.SuspendLayout();
            this.workflowNavigation.SuspendLayout();
            this.SuspendLayout();
            // 
            // _modelsPage
            // 
            this._modelsPage.AutoScroll = true;
            this._modelsPage.BackColor = Color.White;
            this._modelsPage.Controls.Add(this.modelsLayout);
            this._modelsPage.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this._modelsPage.ForeColor = SystemColors.ControlText;
            this._modelsPage.Location = new Point(4, 46);
            this._modelsPage.Margin = new Padding(4);
            this._modelsPage.Name = "_modelsPage";
            this._modelsPage.RightToLeft = RightToLeft.Yes;
            this._modelsPage.Size = new Size(1314, 521);
            this._modelsPage.TabIndex = 2;
            this._modelsPage.Text = "۲. مدل‌ها";
            // 
            // modelsLayout
            // 
            this.modelsLayout.AutoSize = true;
            this.modelsLayout.BackColor = Color.White;
            this.modelsLayout.ColumnCount = 2;
            this.modelsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 275F));
            this.modelsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.modelsLayout.Controls.Add(this.workflowLabel13, 0, 0);
            this.modelsLayout.Controls.Add(this.button_model, 1, 0);
            this.modelsLayout.Controls.Add(this.workflowLabel14, 0, 1);
            this.modelsLayout.Controls.Add(this.checkBox_AnalyzeDesign, 1, 1);
            this.modelsLayout.Controls.Add(this.workflowLabel15, 0, 2);
            this.modelsLayout.Controls.Add(this.workflowLabel16, 1, 2);
            this.modelsLayout.Controls.Add(this.workflowLabel17, 0, 3);
            this.modelsLayout.Controls.Add(this.textBox_ModelPath, 1, 3);
            this.modelsLayout.Controls.Add(this.workflowLabel18, 0, 4);
            this.modelsLayout.Controls.Add(this._modelsGrid, 1, 4);
            this.modelsLayout.Controls.Add(this.workflowLabel23, 0, 5);
            this.modelsLayout.Controls.Add(this.checkBox_AutoPeriods, 1, 5);
            this.modelsLayout.Controls.Add(this.workflowLabel24, 0, 6);
            this.modelsLayout.Controls.Add(this.textBox_PeriodX, 1, 6);
            this.modelsLayout.Controls.Add(this.workflowLabel25, 0, 7);
            this.modelsLayout.Controls.Add(this.textBox_PeriodY, 1, 7);
            this.modelsLayout.Dock = DockStyle.Top;
            this.modelsLayout.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.modelsLayout.ForeColor = SystemColors.ControlText;
            this.modelsLayout.Location = new Point(0, 0);
            this.modelsLayout.Margin = new Padding(4);
            this.modelsLayout.Name = "modelsLayout";
            this.modelsLayout.Padding = new Padding(25);
            this.modelsLayout.RightToLeft = RightToLeft.Yes;
            this.modelsLayout.RowCount = 8;
            this.modelsLayout.RowStyles.Add(new RowStyle());
            this.modelsLayout.RowStyles.Add(new RowStyle());
            this.modelsLayout.RowStyles.Add(new RowStyle());
            this.modelsLayout.RowStyles.Add(new RowStyle());
            this.modelsLayout.RowStyles.Add(new RowStyle());
            this.modelsLayout.RowStyles.Add(new RowStyle());
            this.modelsLayout.RowStyles.Add(new RowStyle());
            this.modelsLayout.RowStyles.Add(new RowStyle());
            this.modelsLayout.Size = new Size(1293, 726);
            this.modelsLayout.TabIndex = 0;
            // 
            // workflowLabel13
            // 
            this.workflowLabel13.AutoSize = true;
            this.workflowLabel13.BackColor = Color.White;
            this.workflowLabel13.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel13.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel13.Location = new Point(1183, 35);
            this.workflowLabel13.Margin = new Padding(10);
            this.workflowLabel13.MaximumSize = new Size(1125,0);
            this.workflowLabel13.Name = "workflowLabel13";
            this.workflowLabel13.RightToLeft = RightToLeft.Yes;
            this.workflowLabel13.Size = new Size(75, 27);
            this.workflowLabel13.TabIndex = 0;
            this.workflowLabel13.Text = "فایل مدل";
            // 
            // button_model
            // 
            this.button_model.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.button_model.BackColor = Color.FromArgb(255, 151, 38);
            this.button_model.FlatAppearance.BorderColor = Color.FromArgb(255, 151, 38);
            this.button_model.FlatAppearance.MouseDownBackColor = Color.FromArgb(225, 121, 12);
            this.button_model.FlatAppearance.MouseOverBackColor = Color.FromArgb(239, 133, 20);
            this.button_model.FlatStyle = FlatStyle.Flat;
            this.button_model.Font = new Font("IRANSansWeb(FaNum)", 10.2F, FontStyle.Bold);
            this.button_model.ForeColor = Color.FromArgb(0, 50, 91);
            this.button_model.Location = new Point(35, 35);
            this.button_model.Margin = new Padding(10);
            this.button_model.MinimumSize = new Size(0, 48);
            this.button_model.Name = "button_model";
            this.button_model.RightToLeft = RightToLeft.Yes;
            this.button_model.Size = new Size(948, 48);
            this.button_model.TabIndex = 0;
            this.button_model.Text = "انتخاب فایل مدل";
            this.button_model.UseVisualStyleBackColor = false;
            this.button_model.Click += new System.EventHandler(this.button_model_Click);
            // 
            // workflowLabel14
            // 
            this.workflowLabel14.AutoSize = true;
            this.workflowLabel14.BackColor = Color.White;
            this.workflowLabel14.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel14.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel14.Location = new Point(1141, 103);
            this.workflowLabel14.Margin = new Padding(10);
            this.workflowLabel14.MaximumSize = new Size(1125,0);
            this.workflowLabel14.Name = "workflowLabel14";
            this.workflowLabel14.RightToLeft = RightToLeft.Yes;
            this.workflowLabel14.Size = new Size(117, 27);
            this.workflowLabel14.TabIndex = 1;
            this.workflowLabel14.Text = "عملیات اختیاری";
            // 
            // checkBox_AnalyzeDesign
            // 
            this.checkBox_AnalyzeDesign.Anchor = AnchorStyles.Left;
            this.checkBox_AnalyzeDesign.AutoSize = true;
            this.checkBox_AnalyzeDesign.BackColor = Color.White;
            this.checkBox_AnalyzeDesign.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.checkBox_AnalyzeDesign.ForeColor = SystemColors.ControlText;
            this.checkBox_AnalyzeDesign.Location = new Point(688, 103);
            this.checkBox_AnalyzeDesign.Margin = new Padding(10);
            this.checkBox_AnalyzeDesign.Name = "checkBox_AnalyzeDesign";
            this.checkBox_AnalyzeDesign.RightToLeft = RightToLeft.Yes;
            this.checkBox_AnalyzeDesign.Size = new Size(295, 31);
            this.checkBox_AnalyzeDesign.TabIndex = 1;
            this.checkBox_AnalyzeDesign.Text = "اجرای تحلیل و طراحی روی نسخه کاری";
            this.checkBox_AnalyzeDesign.UseVisualStyleBackColor = true;
            // 
            // workflowLabel15
            // 
            this.workflowLabel15.AutoSize = true;
            this.workflowLabel15.BackColor = Color.White;
            this.workflowLabel15.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel15.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel15.Location = new Point(1145, 154);
            this.workflowLabel15.Margin = new Padding(10);
            this.workflowLabel15.MaximumSize = new Size(1125,0);
            this.workflowLabel15.Name = "workflowLabel15";
            this.workflowLabel15.RightToLeft = RightToLeft.Yes;
            this.workflowLabel15.Size = new Size(113, 27);
            this.workflowLabel15.TabIndex = 2;
            this.workflowLabel15.Text = "قالب فایل مدل";
            // 
            // workflowLabel16
            // 
            this.workflowLabel16.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.workflowLabel16.AutoSize = true;
            this.workflowLabel16.BackColor = Color.White;
            this.workflowLabel16.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel16.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel16.Location = new Point(35, 154);
            this.workflowLabel16.Margin = new Padding(10);
            this.workflowLabel16.MaximumSize = new Size(1125,0);
            this.workflowLabel16.Name = "workflowLabel16";
            this.workflowLabel16.RightToLeft = RightToLeft.Yes;
            this.workflowLabel16.Size = new Size(948, 54);
            this.workflowLabel16.TabIndex = 2;
            this.workflowLabel16.Text = "EDB یا E2K؛ فایل E2K در ETABS انتخابی وارد و به نسخه کاری EDB تبدیل می‌شود. تحلیل و طراحی برای آن به‌صورت پیش‌فرض فعال می‌شود.";
            // 
            // workflowLabel17
            // 
            this.workflowLabel17.AutoSize = true;
            this.workflowLabel17.BackColor = Color.White;
            this.workflowLabel17.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel17.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel17.Location = new Point(1131, 228);
            this.workflowLabel17.Margin = new Padding(10);
            this.workflowLabel17.MaximumSize = new Size(1125,0);
            this.workflowLabel17.Name = "workflowLabel17";
            this.workflowLabel17.RightToLeft = RightToLeft.Yes;
            this.workflowLabel17.Size = new Size(127, 27);
            this.workflowLabel17.TabIndex = 3;
            this.workflowLabel17.Text = "مسیر انتخاب‌شده";
            // 
            // textBox_ModelPath
            // 
            this.textBox_ModelPath.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_ModelPath.BackColor = Color.FromArgb(232, 240, 245);
            this.textBox_ModelPath.BorderStyle = BorderStyle.FixedSingle;
            this.textBox_ModelPath.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.textBox_ModelPath.ForeColor = SystemColors.WindowText;
            this.textBox_ModelPath.Location = new Point(35, 228);
            this.textBox_ModelPath.Margin = new Padding(10);
            this.textBox_ModelPath.MinimumSize = new Size(250, 30);
            this.textBox_ModelPath.Name = "textBox_ModelPath";
            this.textBox_ModelPath.ReadOnly = true;
            this.textBox_ModelPath.RightToLeft = RightToLeft.No;
            this.textBox_ModelPath.Size = new Size(948, 34);
            this.textBox_ModelPath.TabIndex = 3;
            // 
            // workflowLabel18
            // 
            this.workflowLabel18.AutoSize = true;
            this.workflowLabel18.BackColor = Color.White;
            this.workflowLabel18.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel18.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel18.Location = new Point(1150, 282);
            this.workflowLabel18.Margin = new Padding(10);
            this.workflowLabel18.MaximumSize = new Size(1125,0);
            this.workflowLabel18.Name = "workflowLabel18";
            this.workflowLabel18.RightToLeft = RightToLeft.Yes;
            this.workflowLabel18.Size = new Size(108, 27);
            this.workflowLabel18.TabIndex = 4;
            this.workflowLabel18.Text = "مدل‌های پروژه";
            // 
            // _modelsGrid
            // 
            this._modelsGrid.AllowUserToAddRows = false;
            this._modelsGrid.AllowUserToDeleteRows = false;
            this._modelsGrid.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle
            {
                BackColor = Color.FromArgb(242, 247, 251)
            };
            this._modelsGrid.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this._modelsGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this._modelsGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this._modelsGrid.BackgroundColor = Color.White;
            this._modelsGrid.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                BackColor = Color.FromArgb(0, 92, 165),
                Font = new Font("IRANSansWeb(FaNum)", 10.2F),
                ForeColor = Color.White,
                SelectionBackColor = Color.FromArgb(0, 92, 165),
                SelectionForeColor = Color.White
            };
            this._modelsGrid.ColumnHeadersHeight = 42;
            this._modelsGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.workflowDataGridViewTextBoxColumn19,
            this.workflowDataGridViewTextBoxColumn20,
            this.workflowDataGridViewTextBoxColumn21,
            this.workflowDataGridViewTextBoxColumn22});
            this._modelsGrid.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                BackColor = SystemColors.Window,
                Font = new Font("IRANSansWeb(FaNum)", 10.2F),
                ForeColor = SystemColors.ControlText,
                Padding = new Padding(5),
                SelectionBackColor = Color.FromArgb(206, 226, 239),
                SelectionForeColor = Color.FromArgb(0, 50, 91),
                WrapMode = DataGridViewTriState.True
            };
            this._modelsGrid.EnableHeadersVisualStyles = false;
            this._modelsGrid.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this._modelsGrid.GridColor = Color.FromArgb(216, 227, 235);
            this._modelsGrid.Location = new Point(35, 282);
            this._modelsGrid.Margin = new Padding(10);
            this._modelsGrid.Name = "_modelsGrid";
            this._modelsGrid.ReadOnly = true;
            this._modelsGrid.RightToLeft = RightToLeft.Yes;
            this._modelsGrid.RowHeadersVisible = false;
            this._modelsGrid.RowHeadersWidth = 51;
            this._modelsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this._modelsGrid.Size = new Size(948, 250);
            this._modelsGrid.TabIndex = 4;
            // 
            // workflowDataGridViewTextBoxColumn19
            // 
            this.workflowDataGridViewTextBoxColumn19.HeaderText = "نقش مدل";
            this.workflowDataGridViewTextBoxColumn19.MinimumWidth = 6;
            this.workflowDataGridViewTextBoxColumn19.Name = "workflowDataGridViewTextBoxColumn19";
            this.workflowDataGridViewTextBoxColumn19.ReadOnly = true;
            // 
            // workflowDataGridViewTextBoxColumn20
            // 
            this.workflowDataGridViewTextBoxColumn20.HeaderText = "فایل";
            this.workflowDataGridViewTextBoxColumn20.MinimumWidth = 6;
            this.workflowDataGridViewTextBoxColumn20.Name = "workflowDataGridViewTextBoxColumn20";
            this.workflowDataGridViewTextBoxColumn20.ReadOnly = true;
            // 
            // workflowDataGridViewTextBoxColumn21
            // 
            this.workflowDataGridViewTextBoxColumn21.HeaderText = "وضعیت فایل";
            this.workflowDataGridViewTextBoxColumn21.MinimumWidth = 6;
            this.workflowDataGridViewTextBoxColumn21.Name = "workflowDataGridViewTextBoxColumn21";
            this.workflowDataGridViewTextBoxColumn21.ReadOnly = true;
            // 
            // workflowDataGridViewTextBoxColumn22
            // 
            this.workflowDataGridViewTextBoxColumn22.HeaderText = "جدول‌های انتخابی";
            this.workflowDataGridViewTextBoxColumn22.MinimumWidth = 6;
            this.workflowDataGridViewTextBoxColumn22.Name = "workflowDataGridViewTextBoxColumn22";
            this.workflowDataGridViewTextBoxColumn22.ReadOnly = true;
            // 
            // workflowLabel23
            // 
            this.workflowLabel23.AutoSize = true;
            this.workflowLabel23.BackColor = Color.White;
            this.workflowLabel23.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel23.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel23.Location = new Point(1211, 552);
            this.workflowLabel23.Margin = new Padding(10);
            this.workflowLabel23.MaximumSize = new Size(1125,0);
            this.workflowLabel23.Name = "workflowLabel23";
            this.workflowLabel23.RightToLeft = RightToLeft.Yes;
            this.workflowLabel23.Size = new Size(47, 27);
            this.workflowLabel23.TabIndex = 5;
            this.workflowLabel23.Text = "پریود";
            // 
            // checkBox_AutoPeriods
            // 
            this.checkBox_AutoPeriods.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.checkBox_AutoPeriods.AutoSize = true;
            this.checkBox_AutoPeriods.BackColor = Color.White;
            this.checkBox_AutoPeriods.Checked = true;
            this.checkBox_AutoPeriods.CheckState = CheckState.Checked;
            this.checkBox_AutoPeriods.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.checkBox_AutoPeriods.ForeColor = SystemColors.ControlText;
            this.checkBox_AutoPeriods.Location = new Point(35, 552);
            this.checkBox_AutoPeriods.Margin = new Padding(10);
            this.checkBox_AutoPeriods.Name = "checkBox_AutoPeriods";
            this.checkBox_AutoPeriods.RightToLeft = RightToLeft.Yes;
            this.checkBox_AutoPeriods.Size = new Size(948, 31);
            this.checkBox_AutoPeriods.TabIndex = 5;
            this.checkBox_AutoPeriods.Text = "محاسبه خودکار پریودهای X و Y";
            this.checkBox_AutoPeriods.UseVisualStyleBackColor = true;
            this.checkBox_AutoPeriods.CheckedChanged += new System.EventHandler(this.checkBox_AutoPeriods_CheckedChanged);
            // 
            // workflowLabel24
            // 
            this.workflowLabel24.AutoSize = true;
            this.workflowLabel24.BackColor = Color.White;
            this.workflowLabel24.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel24.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel24.Location = new Point(1180, 603);
            this.workflowLabel24.Margin = new Padding(10);
            this.workflowLabel24.MaximumSize = new Size(1125,0);
            this.workflowLabel24.Name = "workflowLabel24";
            this.workflowLabel24.RightToLeft = RightToLeft.Yes;
            this.workflowLabel24.Size = new Size(78, 27);
            this.workflowLabel24.TabIndex = 6;
            this.workflowLabel24.Text = "Tx (ثانیه)";
            // 
            // textBox_PeriodX
            // 
            this.textBox_PeriodX.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_PeriodX.BackColor = Color.FromArgb(232, 240, 245);
            this.textBox_PeriodX.BorderStyle = BorderStyle.FixedSingle;
            this.textBox_PeriodX.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.textBox_PeriodX.ForeColor = SystemColors.WindowText;
            this.textBox_PeriodX.Location = new Point(35, 603);
            this.textBox_PeriodX.Margin = new Padding(10);
            this.textBox_PeriodX.MinimumSize = new Size(250, 30);
            this.textBox_PeriodX.Name = "textBox_PeriodX";
            this.textBox_PeriodX.ReadOnly = true;
            this.textBox_PeriodX.RightToLeft = RightToLeft.No;
            this.textBox_PeriodX.Size = new Size(948, 34);
            this.textBox_PeriodX.TabIndex = 6;
            // 
            // workflowLabel25
            // 
            this.workflowLabel25.AutoSize = true;
            this.workflowLabel25.BackColor = Color.White;
            this.workflowLabel25.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel25.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel25.Location = new Point(1180, 657);
            this.workflowLabel25.Margin = new Padding(10);
            this.workflowLabel25.MaximumSize = new Size(1125,0);
            this.workflowLabel25.Name = "workflowLabel25";
            this.workflowLabel25.RightToLeft = RightToLeft.Yes;
            this.workflowLabel25.Size = new Size(78, 27);
            this.workflowLabel25.TabIndex = 7;
            this.workflowLabel25.Text = "Ty (ثانیه)";
            // 
            // textBox_PeriodY
            // 
            this.textBox_PeriodY.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_PeriodY.BackColor = Color.FromArgb(232, 240, 245);
            this.textBox_PeriodY.BorderStyle = BorderStyle.FixedSingle;
            this.textBox_PeriodY.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.textBox_PeriodY.ForeColor = SystemColors.WindowText;
            this.textBox_PeriodY.Location = new Point(35, 657);
            this.textBox_PeriodY.Margin = new Padding(10);
            this.textBox_PeriodY.MinimumSize = new Size(250, 30);
            this.textBox_PeriodY.Name = "textBox_PeriodY";
            this.textBox_PeriodY.ReadOnly = true;
            this.textBox_PeriodY.RightToLeft = RightToLeft.No;
            this.textBox_PeriodY.Size = new Size(948, 34);
            this.textBox_PeriodY.TabIndex = 7;
            // 
            // _readinessPage
            // 
            this._readinessPage.AutoScroll = true;
            this._readinessPage.BackColor = Color.White;
            this._readinessPage.Controls.Add(this.readinessLayout);
            this._readinessPage.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this._readinessPage.ForeColor = SystemColors.ControlText;
            this._readinessPage.Location = new Point(4, 46);
            this._readinessPage.Margin = new Padding(4);
            this._readinessPage.Name = "_readinessPage";
            this._readinessPage.RightToLeft = RightToLeft.Yes;
            this._readinessPage.Size = new Size(1314, 521);
            this._readinessPage.TabIndex = 3;
            this._readinessPage.Text = "۳. آمادگی";
            // 
            // readinessLayout
            // 
            this.readinessLayout.AutoSize = true;
            this.readinessLayout.BackColor = Color.White;
            this.readinessLayout.ColumnCount = 2;
            this.readinessLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 275F));
            this.readinessLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.readinessLayout.Controls.Add(this.workflowLabel27, 0, 0);
            this.readinessLayout.Controls.Add(this._readinessSummary, 1, 0);
            this.readinessLayout.Controls.Add(this.workflowLabel28, 0, 1);
            this.readinessLayout.Controls.Add(this._inspectButton, 1, 1);
            this.readinessLayout.Controls.Add(this.workflowLabel29, 0, 2);
            this.readinessLayout.Controls.Add(this.workflowLabel30, 1, 2);
            this.readinessLayout.Controls.Add(this.workflowLabel31, 0, 3);
            this.readinessLayout.Controls.Add(this._readinessGrid, 1, 3);
            this.readinessLayout.Dock = DockStyle.Top;
            this.readinessLayout.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.readinessLayout.ForeColor = SystemColors.ControlText;
            this.readinessLayout.Location = new Point(0, 0);
            this.readinessLayout.Margin = new Padding(4);
            this.readinessLayout.Name = "readinessLayout";
            this.readinessLayout.Padding = new Padding(25);
            this.readinessLayout.RightToLeft = RightToLeft.Yes;
            this.readinessLayout.RowCount = 4;
            this.readinessLayout.RowStyles.Add(new RowStyle());
            this.readinessLayout.RowStyles.Add(new RowStyle());
            this.readinessLayout.RowStyles.Add(new RowStyle());
            this.readinessLayout.RowStyles.Add(new RowStyle());
            this.readinessLayout.Size = new Size(1293, 699);
            this.readinessLayout.TabIndex = 0;
            // 
            // workflowLabel27
            // 
            this.workflowLabel27.AutoSize = true;
            this.workflowLabel27.BackColor = Color.White;
            this.workflowLabel27.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel27.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel27.Location = new Point(1140, 35);
            this.workflowLabel27.Margin = new Padding(10);
            this.workflowLabel27.MaximumSize = new Size(1125,0);
            this.workflowLabel27.Name = "workflowLabel27";
            this.workflowLabel27.RightToLeft = RightToLeft.Yes;
            this.workflowLabel27.Size = new Size(118, 27);
            this.workflowLabel27.TabIndex = 0;
            this.workflowLabel27.Text = "وضعیت آمادگی";
            // 
            // _readinessSummary
            // 
            this._readinessSummary.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this._readinessSummary.AutoSize = true;
            this._readinessSummary.BackColor = Color.White;
            this._readinessSummary.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this._readinessSummary.ForeColor = Color.FromArgb(35, 50, 65);
            this._readinessSummary.Location = new Point(35, 35);
            this._readinessSummary.Margin = new Padding(10);
            this._readinessSummary.MaximumSize = new Size(1125,0);
            this._readinessSummary.Name = "_readinessSummary";
            this._readinessSummary.RightToLeft = RightToLeft.Yes;
            this._readinessSummary.Size = new Size(948, 27);
            this._readinessSummary.TabIndex = 0;
            this._readinessSummary.Text = "هنوز بررسی نشده است.";
            // 
            // workflowLabel28
            // 
            this.workflowLabel28.AutoSize = true;
            this.workflowLabel28.BackColor = Color.White;
            this.workflowLabel28.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel28.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel28.Location = new Point(1162, 82);
            this.workflowLabel28.Margin = new Padding(10);
            this.workflowLabel28.MaximumSize = new Size(1125,0);
            this.workflowLabel28.Name = "workflowLabel28";
            this.workflowLabel28.RightToLeft = RightToLeft.Yes;
            this.workflowLabel28.Size = new Size(96, 27);
            this.workflowLabel28.TabIndex = 1;
            this.workflowLabel28.Text = "خواندن مدل";
            // 
            // _inspectButton
            // 
            this._inspectButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this._inspectButton.BackColor = Color.FromArgb(255, 151, 38);
            this._inspectButton.FlatAppearance.BorderColor = Color.FromArgb(255, 151, 38);
            this._inspectButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(225, 121, 12);
            this._inspectButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(239, 133, 20);
            this._inspectButton.FlatStyle = FlatStyle.Flat;
            this._inspectButton.Font = new Font("IRANSansWeb(FaNum)", 10.2F, FontStyle.Bold);
            this._inspectButton.ForeColor = Color.FromArgb(0, 50, 91);
            this._inspectButton.Location = new Point(35, 82);
            this._inspectButton.Margin = new Padding(10);
            this._inspectButton.MinimumSize = new Size(0, 48);
            this._inspectButton.Name = "_inspectButton";
            this._inspectButton.RightToLeft = RightToLeft.Yes;
            this._inspectButton.Size = new Size(948, 50);
            this._inspectButton.TabIndex = 1;
            this._inspectButton.Text = "بررسی آمادگی بدون بازکردن ETABS";
            this._inspectButton.UseVisualStyleBackColor = false;
            this._inspectButton.Click += new System.EventHandler(this.InspectWorkflowButton_Click);
            // 
            // workflowLabel29
            // 
            this.workflowLabel29.AutoSize = true;
            this.workflowLabel29.BackColor = Color.White;
            this.workflowLabel29.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel29.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel29.Location = new Point(1166, 152);
            this.workflowLabel29.Margin = new Padding(10);
            this.workflowLabel29.MaximumSize = new Size(1125,0);
            this.workflowLabel29.Name = "workflowLabel29";
            this.workflowLabel29.RightToLeft = RightToLeft.Yes;
            this.workflowLabel29.Size = new Size(92, 27);
            this.workflowLabel29.TabIndex = 2;
            this.workflowLabel29.Text = "دامنه بررسی";
            // 
            // workflowLabel30
            // 
            this.workflowLabel30.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.workflowLabel30.AutoSize = true;
            this.workflowLabel30.BackColor = Color.White;
            this.workflowLabel30.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel30.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel30.Location = new Point(35, 152);
            this.workflowLabel30.Margin = new Padding(10);
            this.workflowLabel30.MaximumSize = new Size(1125,0);
            this.workflowLabel30.Name = "workflowLabel30";
            this.workflowLabel30.RightToLeft = RightToLeft.Yes;
            this.workflowLabel30.Size = new Size(948, 54);
            this.workflowLabel30.TabIndex = 2;
            this.workflowLabel30.Text = "وجود، پسوند و خالی‌نبودن فایل‌ها، انتخاب جدول‌ها و ورودی‌های پروژه بررسی می‌شوند. ETABS و فایل مدل باز نمی‌شوند؛ وضعیت تحلیل و محتوای جدول‌ها بررسی نمی‌شود.";
            // 
            // workflowLabel31
            // 
            this.workflowLabel31.AutoSize = true;
            this.workflowLabel31.BackColor = Color.White;
            this.workflowLabel31.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel31.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel31.Location = new Point(1163, 226);
            this.workflowLabel31.Margin = new Padding(10);
            this.workflowLabel31.MaximumSize = new Size(1125,0);
            this.workflowLabel31.Name = "workflowLabel31";
            this.workflowLabel31.RightToLeft = RightToLeft.Yes;
            this.workflowLabel31.Size = new Size(95, 27);
            this.workflowLabel31.TabIndex = 3;
            this.workflowLabel31.Text = "نتیجه بررسی";
            // 
            // _readinessGrid
            // 
            this._readinessGrid.AllowUserToAddRows = false;
            this._readinessGrid.AllowUserToDeleteRows = false;
            this._readinessGrid.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle
            {
                BackColor = Color.FromArgb(242, 247, 251)
            };
            this._readinessGrid.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this._readinessGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this._readinessGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this._readinessGrid.BackgroundColor = Color.White;
            this._readinessGrid.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                BackColor = Color.FromArgb(0, 92, 165),
                Font = new Font("IRANSansWeb(FaNum)", 10.2F),
                ForeColor = Color.White
            };
            this._readinessGrid.ColumnHeadersHeight = 42;
            this._readinessGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.workflowDataGridViewTextBoxColumn32,
            this.workflowDataGridViewTextBoxColumn33,
            this.workflowDataGridViewTextBoxColumn34});
            this._readinessGrid.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                BackColor = SystemColors.Window,
                Font = new Font("IRANSansWeb(FaNum)", 10.2F),
                ForeColor = SystemColors.ControlText,
                Padding = new Padding(5),
                SelectionBackColor = Color.FromArgb(206, 226, 239),
                SelectionForeColor = Color.FromArgb(0, 50, 91),
                WrapMode = DataGridViewTriState.True
            };
            this._readinessGrid.EnableHeadersVisualStyles = false;
            this._readinessGrid.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this._readinessGrid.GridColor = Color.FromArgb(216, 227, 235);
            this._readinessGrid.Location = new Point(35, 226);
            this._readinessGrid.Margin = new Padding(10);
            this._readinessGrid.Name = "_readinessGrid";
            this._readinessGrid.ReadOnly = true;
            this._readinessGrid.RightToLeft = RightToLeft.Yes;
            this._readinessGrid.RowHeadersVisible = false;
            this._readinessGrid.RowHeadersWidth = 51;
            this._readinessGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this._readinessGrid.Size = new Size(948, 438);
            this._readinessGrid.TabIndex = 3;
            // 
            // workflowDataGridViewTextBoxColumn32
            // 
            this.workflowDataGridViewTextBoxColumn32.HeaderText = "وضعیت";
            this.workflowDataGridViewTextBoxColumn32.MinimumWidth = 6;
            this.workflowDataGridViewTextBoxColumn32.Name = "workflowDataGridViewTextBoxColumn32";
            this.workflowDataGridViewTextBoxColumn32.ReadOnly = true;
            // 
            // workflowDataGridViewTextBoxColumn33
            // 
            this.workflowDataGridViewTextBoxColumn33.HeaderText = "مورد";
            this.workflowDataGridViewTextBoxColumn33.MinimumWidth = 6;
            this.workflowDataGridViewTextBoxColumn33.Name = "workflowDataGridViewTextBoxColumn33";
            this.workflowDataGridViewTextBoxColumn33.ReadOnly = true;
            // 
            // workflowDataGridViewTextBoxColumn34
            // 
            this.workflowDataGridViewTextBoxColumn34.FillWeight = 260F;
            this.workflowDataGridViewTextBoxColumn34.HeaderText = "شرح / اقدام بعدی";
            this.workflowDataGridViewTextBoxColumn34.MinimumWidth = 6;
            this.workflowDataGridViewTextBoxColumn34.Name = "workflowDataGridViewTextBoxColumn34";
            this.workflowDataGridViewTextBoxColumn34.ReadOnly = true;
            // 
            // _outputPage
            // 
            this._outputPage.BackColor = SystemColors.Control;
            this._outputPage.Controls.Add(this.tabControl_Right);
            this._outputPage.Font = new Font("IRANSansWeb(FaNum)", 10.2F, FontStyle.Bold);
            this._outputPage.ForeColor = SystemColors.ControlText;
            this._outputPage.Location = new Point(4, 46);
            this._outputPage.Margin = new Padding(4);
            this._outputPage.Name = "_outputPage";
            this._outputPage.RightToLeft = RightToLeft.Yes;
            this._outputPage.Size = new Size(1314, 521);
            this._outputPage.TabIndex = 4;
            this._outputPage.Text = "۵. نتایج";
            // 
            // tabControl_Right
            // 
            this.tabControl_Right.Controls.Add(this.LogPane);
            this.tabControl_Right.Controls.Add(this.ResultsPane);
            this.tabControl_Right.Dock = DockStyle.Fill;
            this.tabControl_Right.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.tabControl_Right.ForeColor = SystemColors.ControlText;
            this.tabControl_Right.ItemSize = new Size(171, 27);
            this.tabControl_Right.Location = new Point(0, 0);
            this.tabControl_Right.Margin = new Padding(4);
            this.tabControl_Right.Multiline = true;
            this.tabControl_Right.Name = "tabControl_Right";
            this.tabControl_Right.Padding = new Point(35, 3);
            this.tabControl_Right.RightToLeft = RightToLeft.Yes;
            this.tabControl_Right.RightToLeftLayout = true;
            this.tabControl_Right.SelectedIndex = 0;
            this.tabControl_Right.Size = new Size(1314, 521);
            this.tabControl_Right.TabIndex = 4;
            // 
            // LogPane
            // 
            this.LogPane.BackColor = Color.Transparent;
            this.LogPane.Controls.Add(this.panel4);
            this.LogPane.Controls.Add(this.panel3);
            this.LogPane.Font = new Font("Microsoft Sans Serif", 10.5F);
            this.LogPane.ForeColor = SystemColors.ControlText;
            this.LogPane.Location = new Point(4, 31);
            this.LogPane.Margin = new Padding(4);
            this.LogPane.Name = "LogPane";
            this.LogPane.Padding = new Padding(4);
            this.LogPane.RightToLeft = RightToLeft.Yes;
            this.LogPane.Size = new Size(1306, 486);
            this.LogPane.TabIndex = 0;
            this.LogPane.Text = "گزارش فنی عملیات";
            this.LogPane.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.Transparent;
            this.panel4.Controls.Add(this.MainTextBox);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Font = new Font("Microsoft Sans Serif", 10.5F);
            this.panel4.ForeColor = SystemColors.ControlText;
            this.panel4.Location = new Point(4, 55);
            this.panel4.Margin = new Padding(4);
            this.panel4.Name = "panel4";
            this.panel4.RightToLeft = RightToLeft.Yes;
            this.panel4.Size = new Size(1298, 427);
            this.panel4.TabIndex = 67;
            // 
            // MainTextBox
            // 
            this.MainTextBox.BackColor = SystemColors.Window;
            this.MainTextBox.Dock = DockStyle.Fill;
            this.MainTextBox.Font = new Font("Microsoft Sans Serif", 10.5F);
            this.MainTextBox.ForeColor = SystemColors.WindowText;
            this.MainTextBox.Location = new Point(0, 0);
            this.MainTextBox.Margin = new Padding(4);
            this.MainTextBox.Name = "MainTextBox";
            this.MainTextBox.RightToLeft = RightToLeft.No;
            this.MainTextBox.Size = new Size(1298, 427);
            this.MainTextBox.TabIndex = 0;
            this.MainTextBox.Text = "";
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.Transparent;
            this.panel3.Controls.Add(this.button_ClearLog);
            this.panel3.Controls.Add(this.checkBox_Details);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Font = new Font("Microsoft Sans Serif", 10.5F);
            this.panel3.ForeColor = SystemColors.ControlText;
            this.panel3.Location = new Point(4, 4);
            this.panel3.Margin = new Padding(4, 0, 4, 0);
            this.panel3.Name = "panel3";
            this.panel3.RightToLeft = RightToLeft.Yes;
            this.panel3.Size = new Size(1298, 51);
            this.panel3.TabIndex = 66;
            // 
            // button_ClearLog
            // 
            this.button_ClearLog.BackColor = SystemColors.ButtonHighlight;
            this.button_ClearLog.Dock = DockStyle.Right;
            this.button_ClearLog.Font = new Font("IRANSansWeb(FaNum)", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.button_ClearLog.ForeColor = SystemColors.ActiveCaptionText;
            this.button_ClearLog.Location = new Point(1137, 0);
            this.button_ClearLog.Margin = new Padding(4);
            this.button_ClearLog.Name = "button_ClearLog";
            this.button_ClearLog.RightToLeft = RightToLeft.Yes;
            this.button_ClearLog.Size = new Size(161, 51);
            this.button_ClearLog.TabIndex = 53;
            this.button_ClearLog.Text = "پاک کردن گزارش";
            this.button_ClearLog.UseVisualStyleBackColor = false;
            this.button_ClearLog.Click += new System.EventHandler(this.button_ClearLog_Click);
            // 
            // checkBox_Details
            // 
            this.checkBox_Details.AutoSize = true;
            this.checkBox_Details.BackColor = Color.Transparent;
            this.checkBox_Details.Dock = DockStyle.Left;
            this.checkBox_Details.Font = new Font("IRANSansWeb(FaNum)", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.checkBox_Details.ForeColor = SystemColors.ControlText;
            this.checkBox_Details.Location = new Point(0, 0);
            this.checkBox_Details.Margin = new Padding(4);
            this.checkBox_Details.Name = "checkBox_Details";
            this.checkBox_Details.RightToLeft = RightToLeft.Yes;
            this.checkBox_Details.Size = new Size(173, 51);
            this.checkBox_Details.TabIndex = 52;
            this.checkBox_Details.Text = "نمایش جزئیات فنی بیشتر";
            this.checkBox_Details.UseVisualStyleBackColor = true;
            // 
            // ResultsPane
            // 
            this.ResultsPane.BackColor = Color.Transparent;
            this.ResultsPane.BorderStyle = BorderStyle.Fixed3D;
            this.ResultsPane.Controls.Add(this.webView_WebResults);
            this.ResultsPane.Font = new Font("Microsoft Sans Serif", 10.5F);
            this.ResultsPane.ForeColor = SystemColors.ControlText;
            this.ResultsPane.Location = new Point(4, 31);
            this.ResultsPane.Margin = new Padding(4);
            this.ResultsPane.Name = "ResultsPane";
            this.ResultsPane.Padding = new Padding(4);
            this.ResultsPane.RightToLeft = RightToLeft.Yes;
            this.ResultsPane.Size = new Size(1306, 486);
            this.ResultsPane.TabIndex = 1;
            this.ResultsPane.Text = "نتایج";
            this.ResultsPane.UseVisualStyleBackColor = true;
            // 
            // webView_WebResults
            // 
            this.webView_WebResults.AllowExternalDrop = true;
            this.webView_WebResults.BackColor = SystemColors.Control;
            this.webView_WebResults.CreationProperties = null;
            this.webView_WebResults.DefaultBackgroundColor = Color.White;
            this.webView_WebResults.Dock = DockStyle.Fill;
            this.webView_WebResults.ForeColor = SystemColors.ControlText;
            this.webView_WebResults.Location = new Point(4, 4);
            this.webView_WebResults.Margin = new Padding(4);
            this.webView_WebResults.Name = "webView_WebResults";
            this.webView_WebResults.RightToLeft = RightToLeft.Yes;
            this.webView_WebResults.Size = new Size(1294, 474);
            this.webView_WebResults.TabIndex = 1;
            this.webView_WebResults.ZoomFactor = 1D;
            // 
            // _engineLabel
            // 
            this._engineLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this._engineLabel.AutoSize = true;
            this._engineLabel.BackColor = Color.FromArgb(222, 236, 245);
            this._engineLabel.Font = new Font("Segoe UI", 10F);
            this._engineLabel.ForeColor = Color.FromArgb(35, 50, 65);
            this._engineLabel.Location = new Point(35, 254);
            this._engineLabel.Margin = new Padding(10);
            this._engineLabel.MaximumSize = new Size(1125,0);
            this._engineLabel.Name = "_engineLabel";
            this._engineLabel.Padding = new Padding(12);
            this._engineLabel.RightToLeft = RightToLeft.Yes;
            this._engineLabel.Size = new Size(961, 47);
            this._engineLabel.TabIndex = 4;
            this._engineLabel.Text = "یک نسخه سازگار از ETABS را با دکمه انتخاب نسخه مشخص کنید.";
            // 
            // _stageLabel
            // 
            this._stageLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this._stageLabel.AutoSize = true;
            this._stageLabel.BackColor = Color.FromArgb(255, 241, 225);
            this._stageLabel.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this._stageLabel.ForeColor = Color.FromArgb(35, 50, 65);
            this._stageLabel.Location = new Point(35, 225);
            this._stageLabel.Margin = new Padding(10);
            this._stageLabel.MaximumSize = new Size(1125,0);
            this._stageLabel.Name = "_stageLabel";
            this._stageLabel.Padding = new Padding(12);
            this._stageLabel.RightToLeft = RightToLeft.Yes;
            this._stageLabel.Size = new Size(940, 51);
            this._stageLabel.TabIndex = 3;
            this._stageLabel.Text = "آماده بررسی ورودی‌ها";
            // 
            // _stageHistory
            // 
            this._stageHistory.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this._stageHistory.BackColor = SystemColors.Window;
            this._stageHistory.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this._stageHistory.ForeColor = SystemColors.WindowText;
            this._stageHistory.HorizontalScrollbar = true;
            this._stageHistory.ItemHeight = 27;
            this._stageHistory.Location = new Point(35, 344);
            this._stageHistory.Margin = new Padding(10);
            this._stageHistory.Name = "_stageHistory";
            this._stageHistory.RightToLeft = RightToLeft.Yes;
            this._stageHistory.Size = new Size(940, 166);
            this._stageHistory.TabIndex = 5;
            // 
            // _previousStep
            // 
            this._previousStep.BackColor = Color.White;
            this._previousStep.FlatAppearance.BorderColor = Color.FromArgb(222, 226, 230);
            this._previousStep.FlatAppearance.MouseDownBackColor = Color.FromArgb(211, 227, 239);
            this._previousStep.FlatAppearance.MouseOverBackColor = Color.FromArgb(225, 235, 243);
            this._previousStep.FlatStyle = FlatStyle.Flat;
            this._previousStep.Font = new Font("IRANSansWeb(FaNum)", 10.2F, FontStyle.Bold);
            this._previousStep.ForeColor = Color.FromArgb(0, 92, 165);
            this._previousStep.Location = new Point(928, 14);
            this._previousStep.Margin = new Padding(4);
            this._previousStep.MinimumSize = new Size(0, 48);
            this._previousStep.Name = "_previousStep";
            this._previousStep.RightToLeft = RightToLeft.Yes;
            this._previousStep.Size = new Size(181, 48);
            this._previousStep.TabIndex = 1;
            this._previousStep.Text = "→ مرحله قبل";
            this._previousStep.UseVisualStyleBackColor = false;
            this._previousStep.Click += new System.EventHandler(this.PreviousWorkflowStep_Click);
            // 
            // _nextStep
            // 
            this._nextStep.BackColor = Color.FromArgb(0, 92, 165);
            this._nextStep.FlatAppearance.BorderColor = Color.FromArgb(0, 92, 165);
            this._nextStep.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 50, 91);
            this._nextStep.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 50, 91);
            this._nextStep.FlatStyle = FlatStyle.Flat;
            this._nextStep.Font = new Font("IRANSansWeb(FaNum)", 10.2F, FontStyle.Bold);
            this._nextStep.ForeColor = Color.White;
            this._nextStep.Location = new Point(1117, 14);
            this._nextStep.Margin = new Padding(4);
            this._nextStep.MinimumSize = new Size(0, 48);
            this._nextStep.Name = "_nextStep";
            this._nextStep.RightToLeft = RightToLeft.Yes;
            this._nextStep.Size = new Size(181, 48);
            this._nextStep.TabIndex = 0;
            this._nextStep.Text = "مرحله بعد ←";
            this._nextStep.UseVisualStyleBackColor = false;
            this._nextStep.Click += new System.EventHandler(this.NextWorkflowStep_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = SystemColors.Control;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.splitContainer1.ForeColor = SystemColors.ControlText;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.RightToLeft = RightToLeft.No;
            this.splitContainer1.Size = new Size(1128, 927);
            this.splitContainer1.SplitterDistance = 376;
            this.splitContainer1.TabIndex = 5;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this._modelsPage);
            this.tabControl1.Controls.Add(this._readinessPage);
            this.tabControl1.Controls.Add(this.ExportPage);
            this.tabControl1.Controls.Add(this._outputPage);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Font = new Font("IRANSansWeb(FaNum)", 10.2F, FontStyle.Bold);
            this.tabControl1.ForeColor = SystemColors.ControlText;
            this.tabControl1.ItemSize = new Size(165, 42);
            this.tabControl1.Location = new Point(4, 154);
            this.tabControl1.Margin = new Padding(4);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.RightToLeft = RightToLeft.Yes;
            this.tabControl1.RightToLeftLayout = true;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(1322, 571);
            this.tabControl1.SizeMode = TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 6;
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.BackColor = Color.White;
            this.tabPage2.Controls.Add(this.identityLayout);
            this.tabPage2.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.tabPage2.ForeColor = SystemColors.ControlText;
            this.tabPage2.Location = new Point(4, 46);
            this.tabPage2.Margin = new Padding(4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(4);
            this.tabPage2.RightToLeft = RightToLeft.Yes;
            this.tabPage2.Size = new Size(1314, 521);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "۱. شناسنامه";
            // 
            // identityLayout
            // 
            this.identityLayout.AutoSize = true;
            this.identityLayout.BackColor = Color.White;
            this.identityLayout.ColumnCount = 2;
            this.identityLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 275F));
            this.identityLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.identityLayout.Controls.Add(this.workflowLabel6, 0, 0);
            this.identityLayout.Controls.Add(this.textBox_ProjectName, 1, 0);
            this.identityLayout.Controls.Add(this.workflowLabel7, 0, 1);
            this.identityLayout.Controls.Add(this.comboBox_SoilType, 1, 1);
            this.identityLayout.Controls.Add(this.workflowLabel8, 0, 2);
            this.identityLayout.Controls.Add(this.comboBox_StructuralSystem, 1, 2);
            this.identityLayout.Controls.Add(this.workflowLabel9, 0, 3);
            this.identityLayout.Controls.Add(this.comboBox_SeismicHazard, 1, 3);
            this.identityLayout.Controls.Add(this.workflowLabel10, 0, 4);
            this.identityLayout.Controls.Add(this._engineLabel, 1, 4);
            this.identityLayout.Controls.Add(this.workflowLabel11, 0, 5);
            this.identityLayout.Controls.Add(this.selectEtabsVersionButton, 1, 5);
            this.identityLayout.Dock = DockStyle.Top;
            this.identityLayout.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.identityLayout.ForeColor = SystemColors.ControlText;
            this.identityLayout.Location = new Point(4, 4);
            this.identityLayout.Margin = new Padding(4);
            this.identityLayout.Name = "identityLayout";
            this.identityLayout.Padding = new Padding(25);
            this.identityLayout.RightToLeft = RightToLeft.Yes;
            this.identityLayout.RowCount = 6;
            this.identityLayout.RowStyles.Add(new RowStyle());
            this.identityLayout.RowStyles.Add(new RowStyle());
            this.identityLayout.RowStyles.Add(new RowStyle());
            this.identityLayout.RowStyles.Add(new RowStyle());
            this.identityLayout.RowStyles.Add(new RowStyle());
            this.identityLayout.RowStyles.Add(new RowStyle());
            this.identityLayout.Size = new Size(1306, 406);
            this.identityLayout.TabIndex = 0;
            // 
            // workflowLabel6
            // 
            this.workflowLabel6.AutoSize = true;
            this.workflowLabel6.BackColor = Color.White;
            this.workflowLabel6.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel6.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel6.Location = new Point(1112, 35);
            this.workflowLabel6.Margin = new Padding(10);
            this.workflowLabel6.MaximumSize = new Size(1125,0);
            this.workflowLabel6.Name = "workflowLabel6";
            this.workflowLabel6.RightToLeft = RightToLeft.Yes;
            this.workflowLabel6.Size = new Size(159, 27);
            this.workflowLabel6.TabIndex = 0;
            this.workflowLabel6.Text = "نام پروژه · ورودی کاربر";
            // 
            // textBox_ProjectName
            // 
            this.textBox_ProjectName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_ProjectName.BackColor = Color.White;
            this.textBox_ProjectName.BorderStyle = BorderStyle.FixedSingle;
            this.textBox_ProjectName.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.textBox_ProjectName.ForeColor = SystemColors.WindowText;
            this.textBox_ProjectName.Location = new Point(35, 35);
            this.textBox_ProjectName.Margin = new Padding(10);
            this.textBox_ProjectName.MinimumSize = new Size(250, 30);
            this.textBox_ProjectName.Name = "textBox_ProjectName";
            this.textBox_ProjectName.RightToLeft = RightToLeft.Yes;
            this.textBox_ProjectName.Size = new Size(961, 34);
            this.textBox_ProjectName.TabIndex = 0;
            // 
            // workflowLabel7
            // 
            this.workflowLabel7.AutoSize = true;
            this.workflowLabel7.BackColor = Color.White;
            this.workflowLabel7.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel7.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel7.Location = new Point(1107, 89);
            this.workflowLabel7.Margin = new Padding(10);
            this.workflowLabel7.MaximumSize = new Size(1125,0);
            this.workflowLabel7.Name = "workflowLabel7";
            this.workflowLabel7.RightToLeft = RightToLeft.Yes;
            this.workflowLabel7.Size = new Size(164, 27);
            this.workflowLabel7.TabIndex = 1;
            this.workflowLabel7.Text = "نوع خاک · ورودی کاربر";
            // 
            // comboBox_SoilType
            // 
            this.comboBox_SoilType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBox_SoilType.BackColor = SystemColors.Window;
            this.comboBox_SoilType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_SoilType.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.comboBox_SoilType.ForeColor = SystemColors.WindowText;
            this.comboBox_SoilType.FormattingEnabled = true;
            this.comboBox_SoilType.Items.AddRange(new object[] {
            "  تیپ ۱",
            "  تیپ ۲",
            "  تیپ ۳",
            "  تیپ ۴"});
            this.comboBox_SoilType.Location = new Point(35, 89);
            this.comboBox_SoilType.Margin = new Padding(10);
            this.comboBox_SoilType.MinimumSize = new Size(249,0);
            this.comboBox_SoilType.Name = "comboBox_SoilType";
            this.comboBox_SoilType.RightToLeft = RightToLeft.Yes;
            this.comboBox_SoilType.Size = new Size(961, 35);
            this.comboBox_SoilType.TabIndex = 1;
            // 
            // workflowLabel8
            // 
            this.workflowLabel8.AutoSize = true;
            this.workflowLabel8.BackColor = Color.White;
            this.workflowLabel8.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel8.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel8.Location = new Point(1071, 144);
            this.workflowLabel8.Margin = new Padding(10);
            this.workflowLabel8.MaximumSize = new Size(1125,0);
            this.workflowLabel8.Name = "workflowLabel8";
            this.workflowLabel8.RightToLeft = RightToLeft.Yes;
            this.workflowLabel8.Size = new Size(200, 27);
            this.workflowLabel8.TabIndex = 2;
            this.workflowLabel8.Text = "سیستم سازه‌ای · ورودی کاربر";
            // 
            // comboBox_StructuralSystem
            // 
            this.comboBox_StructuralSystem.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBox_StructuralSystem.BackColor = SystemColors.Window;
            this.comboBox_StructuralSystem.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_StructuralSystem.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.comboBox_StructuralSystem.ForeColor = SystemColors.WindowText;
            this.comboBox_StructuralSystem.FormattingEnabled = true;
            this.comboBox_StructuralSystem.Items.AddRange(new object[] {
            " قاب خمشی بتن آرمه معمولی ",
            " قاب خمشی بتن آرمه متوسط ",
            " قاب خمشی بتن آرمه ویژه "});
            this.comboBox_StructuralSystem.Location = new Point(35, 144);
            this.comboBox_StructuralSystem.Margin = new Padding(10);
            this.comboBox_StructuralSystem.MinimumSize = new Size(249,0);
            this.comboBox_StructuralSystem.Name = "comboBox_StructuralSystem";
            this.comboBox_StructuralSystem.RightToLeft = RightToLeft.Yes;
            this.comboBox_StructuralSystem.Size = new Size(961, 35);
            this.comboBox_StructuralSystem.TabIndex = 2;
            // 
            // workflowLabel9
            // 
            this.workflowLabel9.AutoSize = true;
            this.workflowLabel9.BackColor = Color.White;
            this.workflowLabel9.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel9.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel9.Location = new Point(1046, 199);
            this.workflowLabel9.Margin = new Padding(10);
            this.workflowLabel9.MaximumSize = new Size(1125,0);
            this.workflowLabel9.Name = "workflowLabel9";
            this.workflowLabel9.RightToLeft = RightToLeft.Yes;
            this.workflowLabel9.Size = new Size(225, 27);
            this.workflowLabel9.TabIndex = 3;
            this.workflowLabel9.Text = "ضریب خطر لرزه‌ای · ورودی کاربر";
            // 
            // comboBox_SeismicHazard
            // 
            this.comboBox_SeismicHazard.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBox_SeismicHazard.BackColor = SystemColors.Window;
            this.comboBox_SeismicHazard.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_SeismicHazard.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.comboBox_SeismicHazard.ForeColor = SystemColors.WindowText;
            this.comboBox_SeismicHazard.FormattingEnabled = true;
            this.comboBox_SeismicHazard.Items.AddRange(new object[] {
            " کم",
            " متوسط",
            " زیاد",
            " خیلی زیاد"});
            this.comboBox_SeismicHazard.Location = new Point(35, 199);
            this.comboBox_SeismicHazard.Margin = new Padding(10);
            this.comboBox_SeismicHazard.MinimumSize = new Size(249,0);
            this.comboBox_SeismicHazard.Name = "comboBox_SeismicHazard";
            this.comboBox_SeismicHazard.RightToLeft = RightToLeft.Yes;
            this.comboBox_SeismicHazard.Size = new Size(961, 35);
            this.comboBox_SeismicHazard.TabIndex = 3;
            // 
            // workflowLabel10
            // 
            this.workflowLabel10.AutoSize = true;
            this.workflowLabel10.BackColor = Color.White;
            this.workflowLabel10.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel10.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel10.Location = new Point(1127, 254);
            this.workflowLabel10.Margin = new Padding(10);
            this.workflowLabel10.MaximumSize = new Size(1125,0);
            this.workflowLabel10.Name = "workflowLabel10";
            this.workflowLabel10.RightToLeft = RightToLeft.Yes;
            this.workflowLabel10.Size = new Size(144, 27);
            this.workflowLabel10.TabIndex = 4;
            this.workflowLabel10.Text = "ETABS انتخاب‌شده";
            // 
            // workflowLabel11
            // 
            this.workflowLabel11.AutoSize = true;
            this.workflowLabel11.BackColor = Color.White;
            this.workflowLabel11.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel11.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel11.Location = new Point(1122, 321);
            this.workflowLabel11.Margin = new Padding(10);
            this.workflowLabel11.MaximumSize = new Size(1125,0);
            this.workflowLabel11.Name = "workflowLabel11";
            this.workflowLabel11.RightToLeft = RightToLeft.Yes;
            this.workflowLabel11.Size = new Size(149, 27);
            this.workflowLabel11.TabIndex = 5;
            this.workflowLabel11.Text = "نسخه‌های نصب‌شده";
            // 
            // selectEtabsVersionButton
            // 
            this.selectEtabsVersionButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.selectEtabsVersionButton.BackColor = Color.FromArgb(255, 151, 38);
            this.selectEtabsVersionButton.FlatAppearance.BorderColor = Color.FromArgb(255, 151, 38);
            this.selectEtabsVersionButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(225, 121, 12);
            this.selectEtabsVersionButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(239, 133, 20);
            this.selectEtabsVersionButton.FlatStyle = FlatStyle.Flat;
            this.selectEtabsVersionButton.Font = new Font("IRANSansWeb(FaNum)", 10.2F, FontStyle.Bold);
            this.selectEtabsVersionButton.ForeColor = Color.FromArgb(0, 50, 91);
            this.selectEtabsVersionButton.Location = new Point(35, 321);
            this.selectEtabsVersionButton.Margin = new Padding(10);
            this.selectEtabsVersionButton.MinimumSize = new Size(0, 48);
            this.selectEtabsVersionButton.Name = "selectEtabsVersionButton";
            this.selectEtabsVersionButton.RightToLeft = RightToLeft.Yes;
            this.selectEtabsVersionButton.Size = new Size(961, 50);
            this.selectEtabsVersionButton.TabIndex = 5;
            this.selectEtabsVersionButton.Text = "انتخاب نسخه و مسیر ETABS";
            this.selectEtabsVersionButton.UseVisualStyleBackColor = false;
            this.selectEtabsVersionButton.Click += new System.EventHandler(this.SelectEtabsVersionButton_Click);
            // 
            // ExportPage
            // 
            this.ExportPage.AutoScroll = true;
            this.ExportPage.BackColor = Color.White;
            this.ExportPage.Controls.Add(this.executionLayout);
            this.ExportPage.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.ExportPage.ForeColor = SystemColors.ControlText;
            this.ExportPage.Location = new Point(4, 46);
            this.ExportPage.Margin = new Padding(4);
            this.ExportPage.Name = "ExportPage";
            this.ExportPage.Padding = new Padding(4);
            this.ExportPage.RightToLeft = RightToLeft.Yes;
            this.ExportPage.Size = new Size(1314, 521);
            this.ExportPage.TabIndex = 0;
            this.ExportPage.Text = "۴. بررسی";
            // 
            // executionLayout
            // 
            this.executionLayout.AutoSize = true;
            this.executionLayout.BackColor = Color.White;
            this.executionLayout.ColumnCount = 2;
            this.executionLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 275F));
            this.executionLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.executionLayout.Controls.Add(this.workflowLabel36, 0, 0);
            this.executionLayout.Controls.Add(this.textBox_API, 1, 0);
            this.executionLayout.Controls.Add(this.workflowLabel37, 0, 1);
            this.executionLayout.Controls.Add(this.buttonExport, 1, 1);
            this.executionLayout.Controls.Add(this.workflowLabel38, 0, 2);
            this.executionLayout.Controls.Add(this.buttonCancel, 1, 2);
            this.executionLayout.Controls.Add(this.workflowLabel39, 0, 3);
            this.executionLayout.Controls.Add(this._stageLabel, 1, 3);
            this.executionLayout.Controls.Add(this.workflowLabel40, 0, 4);
            this.executionLayout.Controls.Add(this.progressBar1, 1, 4);
            this.executionLayout.Controls.Add(this.workflowLabel41, 0, 5);
            this.executionLayout.Controls.Add(this._stageHistory, 1, 5);
            this.executionLayout.Controls.Add(this.workflowLabel42, 0, 6);
            this.executionLayout.Controls.Add(this.PhoneNumber, 1, 6);
            this.executionLayout.Controls.Add(this.workflowLabel43, 0, 7);
            this.executionLayout.Controls.Add(this.Password, 1, 7);
            this.executionLayout.Controls.Add(this.workflowLabel44, 0, 8);
            this.executionLayout.Controls.Add(this.checkBox_InternalBrowser, 1, 8);
            this.executionLayout.Controls.Add(this.workflowLabel45, 0, 9);
            this.executionLayout.Controls.Add(this.ActionButton, 1, 9);
            this.executionLayout.Dock = DockStyle.Top;
            this.executionLayout.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.executionLayout.ForeColor = SystemColors.ControlText;
            this.executionLayout.Location = new Point(4, 4);
            this.executionLayout.Margin = new Padding(4);
            this.executionLayout.Name = "executionLayout";
            this.executionLayout.Padding = new Padding(25);
            this.executionLayout.RightToLeft = RightToLeft.Yes;
            this.executionLayout.RowCount = 10;
            this.executionLayout.RowStyles.Add(new RowStyle());
            this.executionLayout.RowStyles.Add(new RowStyle());
            this.executionLayout.RowStyles.Add(new RowStyle());
            this.executionLayout.RowStyles.Add(new RowStyle());
            this.executionLayout.RowStyles.Add(new RowStyle());
            this.executionLayout.RowStyles.Add(new RowStyle());
            this.executionLayout.RowStyles.Add(new RowStyle());
            this.executionLayout.RowStyles.Add(new RowStyle());
            this.executionLayout.RowStyles.Add(new RowStyle());
            this.executionLayout.RowStyles.Add(new RowStyle());
            this.executionLayout.Size = new Size(1285, 770);
            this.executionLayout.TabIndex = 0;
            // 
            // workflowLabel36
            // 
            this.workflowLabel36.AutoSize = true;
            this.workflowLabel36.BackColor = Color.White;
            this.workflowLabel36.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel36.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel36.Location = new Point(1065, 35);
            this.workflowLabel36.Margin = new Padding(10);
            this.workflowLabel36.MaximumSize = new Size(1125,0);
            this.workflowLabel36.Name = "workflowLabel36";
            this.workflowLabel36.RightToLeft = RightToLeft.Yes;
            this.workflowLabel36.Size = new Size(185, 27);
            this.workflowLabel36.TabIndex = 0;
            this.workflowLabel36.Text = "کلید API از پروفایل سایت";
            // 
            // textBox_API
            // 
            this.textBox_API.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_API.BackColor = Color.White;
            this.textBox_API.BorderStyle = BorderStyle.FixedSingle;
            this.textBox_API.Font = new Font("Segoe UI", 11F);
            this.textBox_API.ForeColor = Color.Black;
            this.textBox_API.Location = new Point(35, 35);
            this.textBox_API.Margin = new Padding(10);
            this.textBox_API.MinimumSize = new Size(250, 30);
            this.textBox_API.Name = "textBox_API";
            this.textBox_API.PasswordChar = '•';
            this.textBox_API.RightToLeft = RightToLeft.No;
            this.textBox_API.Size = new Size(940, 32);
            this.textBox_API.TabIndex = 0;
            this.textBox_API.TextChanged += new System.EventHandler(this.textBox_API_TextChanged);
            // 
            // workflowLabel37
            // 
            this.workflowLabel37.AutoSize = true;
            this.workflowLabel37.BackColor = Color.White;
            this.workflowLabel37.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel37.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel37.Location = new Point(1212, 87);
            this.workflowLabel37.Margin = new Padding(10);
            this.workflowLabel37.MaximumSize = new Size(1125,0);
            this.workflowLabel37.Name = "workflowLabel37";
            this.workflowLabel37.RightToLeft = RightToLeft.Yes;
            this.workflowLabel37.Size = new Size(38, 27);
            this.workflowLabel37.TabIndex = 1;
            this.workflowLabel37.Text = "اجرا";
            // 
            // buttonExport
            // 
            this.buttonExport.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.buttonExport.BackColor = Color.FromArgb(255, 151, 38);
            this.buttonExport.FlatAppearance.BorderColor = Color.FromArgb(255, 151, 38);
            this.buttonExport.FlatAppearance.MouseDownBackColor = Color.FromArgb(225, 121, 12);
            this.buttonExport.FlatAppearance.MouseOverBackColor = Color.FromArgb(239, 133, 20);
            this.buttonExport.FlatStyle = FlatStyle.Flat;
            this.buttonExport.Font = new Font("IRANSansWeb(FaNum)", 10.2F, FontStyle.Bold);
            this.buttonExport.ForeColor = Color.FromArgb(0, 50, 91);
            this.buttonExport.Location = new Point(35, 87);
            this.buttonExport.Margin = new Padding(10);
            this.buttonExport.MinimumSize = new Size(0, 48);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.RightToLeft = RightToLeft.Yes;
            this.buttonExport.Size = new Size(940, 50);
            this.buttonExport.TabIndex = 1;
            this.buttonExport.Text = "شروع آماده‌سازی و ارسال";
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // workflowLabel38
            // 
            this.workflowLabel38.AutoSize = true;
            this.workflowLabel38.BackColor = Color.White;
            this.workflowLabel38.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel38.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel38.Location = new Point(1004, 157);
            this.workflowLabel38.Margin = new Padding(10);
            this.workflowLabel38.MaximumSize = new Size(1125,0);
            this.workflowLabel38.Name = "workflowLabel38";
            this.workflowLabel38.RightToLeft = RightToLeft.Yes;
            this.workflowLabel38.Size = new Size(246, 27);
            this.workflowLabel38.TabIndex = 2;
            this.workflowLabel38.Text = "توقف پس از عملیات جاری ETABS";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.buttonCancel.BackColor = Color.White;
            this.buttonCancel.Enabled = false;
            this.buttonCancel.FlatAppearance.BorderColor = Color.FromArgb(222, 226, 230);
            this.buttonCancel.FlatAppearance.MouseDownBackColor = Color.FromArgb(211, 227, 239);
            this.buttonCancel.FlatAppearance.MouseOverBackColor = Color.FromArgb(225, 235, 243);
            this.buttonCancel.FlatStyle = FlatStyle.Flat;
            this.buttonCancel.Font = new Font("IRANSansWeb(FaNum)", 10.2F, FontStyle.Bold);
            this.buttonCancel.ForeColor = Color.FromArgb(0, 92, 165);
            this.buttonCancel.Location = new Point(35, 157);
            this.buttonCancel.Margin = new Padding(10);
            this.buttonCancel.MinimumSize = new Size(0, 48);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.RightToLeft = RightToLeft.Yes;
            this.buttonCancel.Size = new Size(940, 48);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "درخواست توقف";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // workflowLabel39
            // 
            this.workflowLabel39.AutoSize = true;
            this.workflowLabel39.BackColor = Color.White;
            this.workflowLabel39.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel39.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel39.Location = new Point(1157, 225);
            this.workflowLabel39.Margin = new Padding(10);
            this.workflowLabel39.MaximumSize = new Size(1125,0);
            this.workflowLabel39.Name = "workflowLabel39";
            this.workflowLabel39.RightToLeft = RightToLeft.Yes;
            this.workflowLabel39.Size = new Size(93, 27);
            this.workflowLabel39.TabIndex = 3;
            this.workflowLabel39.Text = "مرحله جاری";
            // 
            // workflowLabel40
            // 
            this.workflowLabel40.AutoSize = true;
            this.workflowLabel40.BackColor = Color.White;
            this.workflowLabel40.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel40.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel40.Location = new Point(1067, 296);
            this.workflowLabel40.Margin = new Padding(10);
            this.workflowLabel40.MaximumSize = new Size(1125,0);
            this.workflowLabel40.Name = "workflowLabel40";
            this.workflowLabel40.RightToLeft = RightToLeft.Yes;
            this.workflowLabel40.Size = new Size(183, 27);
            this.workflowLabel40.TabIndex = 4;
            this.workflowLabel40.Text = "پیشرفت استخراج / ارسال";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar1.BackColor = Color.White;
            this.progressBar1.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.progressBar1.Location = new Point(35, 296);
            this.progressBar1.Margin = new Padding(10);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.RightToLeft = RightToLeft.Yes;
            this.progressBar1.Size = new Size(940, 28);
            this.progressBar1.TabIndex = 4;
            // 
            // workflowLabel41
            // 
            this.workflowLabel41.AutoSize = true;
            this.workflowLabel41.BackColor = Color.White;
            this.workflowLabel41.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel41.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel41.Location = new Point(1128, 344);
            this.workflowLabel41.Margin = new Padding(10);
            this.workflowLabel41.MaximumSize = new Size(1125,0);
            this.workflowLabel41.Name = "workflowLabel41";
            this.workflowLabel41.RightToLeft = RightToLeft.Yes;
            this.workflowLabel41.Size = new Size(122, 27);
            this.workflowLabel41.TabIndex = 5;
            this.workflowLabel41.Text = "مراحل انجام‌شده";
            // 
            // workflowLabel42
            // 
            this.workflowLabel42.AutoSize = true;
            this.workflowLabel42.BackColor = Color.White;
            this.workflowLabel42.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel42.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel42.Location = new Point(1034, 530);
            this.workflowLabel42.Margin = new Padding(10);
            this.workflowLabel42.MaximumSize = new Size(1125,0);
            this.workflowLabel42.Name = "workflowLabel42";
            this.workflowLabel42.RightToLeft = RightToLeft.Yes;
            this.workflowLabel42.Size = new Size(216, 27);
            this.workflowLabel42.TabIndex = 6;
            this.workflowLabel42.Text = "شماره همراه برای نمایش نتایج";
            // 
            // PhoneNumber
            // 
            this.PhoneNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.PhoneNumber.BackColor = Color.White;
            this.PhoneNumber.BorderStyle = BorderStyle.FixedSingle;
            this.PhoneNumber.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.PhoneNumber.ForeColor = SystemColors.WindowText;
            this.PhoneNumber.Location = new Point(35, 530);
            this.PhoneNumber.Margin = new Padding(10);
            this.PhoneNumber.MinimumSize = new Size(250, 30);
            this.PhoneNumber.Name = "PhoneNumber";
            this.PhoneNumber.RightToLeft = RightToLeft.No;
            this.PhoneNumber.Size = new Size(940, 34);
            this.PhoneNumber.TabIndex = 6;
            this.PhoneNumber.TextChanged += new System.EventHandler(this.PhoneNumber_TextChanged);
            // 
            // workflowLabel43
            // 
            this.workflowLabel43.AutoSize = true;
            this.workflowLabel43.BackColor = Color.White;
            this.workflowLabel43.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel43.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel43.Location = new Point(1139, 584);
            this.workflowLabel43.Margin = new Padding(10);
            this.workflowLabel43.MaximumSize = new Size(1125,0);
            this.workflowLabel43.Name = "workflowLabel43";
            this.workflowLabel43.RightToLeft = RightToLeft.Yes;
            this.workflowLabel43.Size = new Size(111, 27);
            this.workflowLabel43.TabIndex = 7;
            this.workflowLabel43.Text = "رمز ورود سایت";
            // 
            // Password
            // 
            this.Password.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.Password.BackColor = Color.White;
            this.Password.BorderStyle = BorderStyle.FixedSingle;
            this.Password.Font = new Font("Segoe UI", 11F);
            this.Password.ForeColor = Color.Black;
            this.Password.Location = new Point(35, 584);
            this.Password.Margin = new Padding(10);
            this.Password.MinimumSize = new Size(250, 30);
            this.Password.Name = "Password";
            this.Password.PasswordChar = '•';
            this.Password.RightToLeft = RightToLeft.No;
            this.Password.Size = new Size(940, 32);
            this.Password.TabIndex = 7;
            this.Password.TextChanged += new System.EventHandler(this.Password_TextChanged);
            // 
            // workflowLabel44
            // 
            this.workflowLabel44.AutoSize = true;
            this.workflowLabel44.BackColor = Color.White;
            this.workflowLabel44.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel44.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel44.Location = new Point(1150, 636);
            this.workflowLabel44.Margin = new Padding(10);
            this.workflowLabel44.MaximumSize = new Size(1125,0);
            this.workflowLabel44.Name = "workflowLabel44";
            this.workflowLabel44.RightToLeft = RightToLeft.Yes;
            this.workflowLabel44.Size = new Size(100, 27);
            this.workflowLabel44.TabIndex = 8;
            this.workflowLabel44.Text = "نمایش نتیجه";
            // 
            // checkBox_InternalBrowser
            // 
            this.checkBox_InternalBrowser.Anchor = AnchorStyles.Left;
            this.checkBox_InternalBrowser.AutoSize = true;
            this.checkBox_InternalBrowser.BackColor = Color.White;
            this.checkBox_InternalBrowser.Checked = true;
            this.checkBox_InternalBrowser.CheckState = CheckState.Checked;
            this.checkBox_InternalBrowser.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.checkBox_InternalBrowser.ForeColor = SystemColors.ControlText;
            this.checkBox_InternalBrowser.Location = new Point(742, 636);
            this.checkBox_InternalBrowser.Margin = new Padding(10);
            this.checkBox_InternalBrowser.Name = "checkBox_InternalBrowser";
            this.checkBox_InternalBrowser.RightToLeft = RightToLeft.Yes;
            this.checkBox_InternalBrowser.Size = new Size(233, 31);
            this.checkBox_InternalBrowser.TabIndex = 8;
            this.checkBox_InternalBrowser.Text = "نمایش نتیجه در مرورگر داخلی";
            this.checkBox_InternalBrowser.UseVisualStyleBackColor = true;
            // 
            // workflowLabel45
            // 
            this.workflowLabel45.AutoSize = true;
            this.workflowLabel45.BackColor = Color.White;
            this.workflowLabel45.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowLabel45.ForeColor = Color.FromArgb(35, 50, 65);
            this.workflowLabel45.Location = new Point(1138, 687);
            this.workflowLabel45.Margin = new Padding(10);
            this.workflowLabel45.MaximumSize = new Size(1125,0);
            this.workflowLabel45.Name = "workflowLabel45";
            this.workflowLabel45.RightToLeft = RightToLeft.Yes;
            this.workflowLabel45.Size = new Size(112, 27);
            this.workflowLabel45.TabIndex = 9;
            this.workflowLabel45.Text = "حساب / نتیجه";
            // 
            // ActionButton
            // 
            this.ActionButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.ActionButton.BackColor = Color.FromArgb(255, 151, 38);
            this.ActionButton.FlatAppearance.BorderColor = Color.FromArgb(255, 151, 38);
            this.ActionButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(225, 121, 12);
            this.ActionButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(239, 133, 20);
            this.ActionButton.FlatStyle = FlatStyle.Flat;
            this.ActionButton.Font = new Font("IRANSansWeb(FaNum)", 10.2F, FontStyle.Bold);
            this.ActionButton.ForeColor = Color.FromArgb(0, 50, 91);
            this.ActionButton.Location = new Point(35, 687);
            this.ActionButton.Margin = new Padding(10);
            this.ActionButton.MinimumSize = new Size(0, 48);
            this.ActionButton.Name = "ActionButton";
            this.ActionButton.RightToLeft = RightToLeft.Yes;
            this.ActionButton.Size = new Size(940, 48);
            this.ActionButton.TabIndex = 9;
            this.ActionButton.Text = "ورود به سایت";
            this.ActionButton.UseVisualStyleBackColor = false;
            this.ActionButton.Click += new System.EventHandler(this.ActionButton_Click);
            // 
            // _projectStructureCheckBox
            // 
            this._projectStructureCheckBox.AutoSize = true;
            this._projectStructureCheckBox.BackColor = SystemColors.Control;
            this._projectStructureCheckBox.Font = new Font("Segoe UI", 10F);
            this._projectStructureCheckBox.ForeColor = SystemColors.ControlText;
            this._projectStructureCheckBox.Location = new Point(12, 39);
            this._projectStructureCheckBox.Name = "_projectStructureCheckBox";
            this._projectStructureCheckBox.RightToLeft = RightToLeft.No;
            this._projectStructureCheckBox.Size = new Size(131, 27);
            this._projectStructureCheckBox.TabIndex = 78;
            this._projectStructureCheckBox.Text = "Multi-project";
            this._projectStructureCheckBox.UseVisualStyleBackColor = true;
            this._projectStructureCheckBox.CheckedChanged += new System.EventHandler(this.projectStructureCheckBox_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = SystemColors.Control;
            this.pictureBox1.Dock = DockStyle.Top;
            this.pictureBox1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.pictureBox1.ForeColor = SystemColors.ControlText;
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.RightToLeft = RightToLeft.No;
            this.pictureBox1.Size = new Size(453, 107);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 53;
            this.pictureBox1.TabStop = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = SystemColors.Control;
            this.menuStrip1.Font = new Font("Segoe UI", 9F);
            this.menuStrip1.ForeColor = SystemColors.ControlText;
            this.menuStrip1.ImageScalingSize = new Size(20, 20);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new Point(3, 3);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new Padding(5, 3, 0, 3);
            this.menuStrip1.RightToLeft = RightToLeft.No;
            this.menuStrip1.Size = new Size(453, 27);
            this.menuStrip1.TabIndex = 49;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.BackColor = SystemColors.Control;
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenu_CheckUpdate,
            this.aboutUsToolStripMenuItem,
            this.guideToolStripMenuItem});
            this.helpToolStripMenuItem.Font = new Font("Segoe UI", 9.5F);
            this.helpToolStripMenuItem.ForeColor = SystemColors.ControlText;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Padding = new Padding(4, 0, 4, 0);
            this.helpToolStripMenuItem.RightToLeft = RightToLeft.No;
            this.helpToolStripMenuItem.Size = new Size(54, 21);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Visible = false;
            // 
            // toolStripMenu_CheckUpdate
            // 
            this.toolStripMenu_CheckUpdate.BackColor = SystemColors.Control;
            this.toolStripMenu_CheckUpdate.Font = new Font("Segoe UI", 9.5F);
            this.toolStripMenu_CheckUpdate.ForeColor = SystemColors.ControlText;
            this.toolStripMenu_CheckUpdate.Name = "toolStripMenu_CheckUpdate";
            this.toolStripMenu_CheckUpdate.RightToLeft = RightToLeft.No;
            this.toolStripMenu_CheckUpdate.Size = new Size(190, 26);
            this.toolStripMenu_CheckUpdate.Text = "Check Update";
            this.toolStripMenu_CheckUpdate.Visible = false;
            // 
            // aboutUsToolStripMenuItem
            // 
            this.aboutUsToolStripMenuItem.BackColor = SystemColors.Control;
            this.aboutUsToolStripMenuItem.Font = new Font("Segoe UI", 9.5F);
            this.aboutUsToolStripMenuItem.ForeColor = SystemColors.ControlText;
            this.aboutUsToolStripMenuItem.Name = "aboutUsToolStripMenuItem";
            this.aboutUsToolStripMenuItem.RightToLeft = RightToLeft.No;
            this.aboutUsToolStripMenuItem.Size = new Size(190, 26);
            this.aboutUsToolStripMenuItem.Text = "Info.";
            this.aboutUsToolStripMenuItem.Visible = false;
            // 
            // guideToolStripMenuItem
            // 
            this.guideToolStripMenuItem.BackColor = SystemColors.Control;
            this.guideToolStripMenuItem.Font = new Font("Segoe UI", 9.5F);
            this.guideToolStripMenuItem.ForeColor = SystemColors.ControlText;
            this.guideToolStripMenuItem.Name = "guideToolStripMenuItem";
            this.guideToolStripMenuItem.RightToLeft = RightToLeft.No;
            this.guideToolStripMenuItem.Size = new Size(190, 26);
            this.guideToolStripMenuItem.Text = "Guide";
            this.guideToolStripMenuItem.Visible = false;
            // 
            // label8
            // 
            this.label8.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label8.AutoSize = true;
            this.label8.BackColor = SystemColors.Control;
            this.label8.Enabled = false;
            this.label8.Font = new Font("Segoe UI", 10F);
            this.label8.ForeColor = SystemColors.ControlText;
            this.label8.Location = new Point(19, 811);
            this.label8.Name = "label8";
            this.label8.RightToLeft = RightToLeft.No;
            this.label8.Size = new Size(90, 19);
            this.label8.TabIndex = 44;
            this.label8.Text = "Period Dir-Y :";
            this.label8.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label7.AutoSize = true;
            this.label7.BackColor = SystemColors.Control;
            this.label7.Enabled = false;
            this.label7.Font = new Font("Segoe UI", 10F);
            this.label7.ForeColor = SystemColors.ControlText;
            this.label7.Location = new Point(19, 760);
            this.label7.Name = "label7";
            this.label7.RightToLeft = RightToLeft.No;
            this.label7.Size = new Size(86, 19);
            this.label7.TabIndex = 43;
            this.label7.Text = "Period Dir-X:";
            this.label7.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.BackColor = SystemColors.Control;
            this.label4.Enabled = false;
            this.label4.Font = new Font("Segoe UI", 10F);
            this.label4.ForeColor = SystemColors.ControlText;
            this.label4.Location = new Point(12, 613);
            this.label4.Name = "label4";
            this.label4.RightToLeft = RightToLeft.No;
            this.label4.Size = new Size(103, 38);
            this.label4.TabIndex = 40;
            this.label4.Text = "Design Spectral\r\nAcc. Coef. :";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.BackColor = SystemColors.Control;
            this.label3.Enabled = false;
            this.label3.Font = new Font("Segoe UI", 10F);
            this.label3.ForeColor = SystemColors.ControlText;
            this.label3.Location = new Point(19, 533);
            this.label3.Name = "label3";
            this.label3.RightToLeft = RightToLeft.No;
            this.label3.Size = new Size(68, 38);
            this.label3.TabIndex = 38;
            this.label3.Text = "Structural\r\nSystem:";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.BackColor = SystemColors.Control;
            this.label2.Enabled = false;
            this.label2.Font = new Font("Segoe UI", 10F);
            this.label2.ForeColor = SystemColors.ControlText;
            this.label2.Location = new Point(19, 484);
            this.label2.Name = "label2";
            this.label2.RightToLeft = RightToLeft.No;
            this.label2.Size = new Size(65, 19);
            this.label2.TabIndex = 35;
            this.label2.Text = "Soil Type:";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.BackColor = SystemColors.Control;
            this.label1.Enabled = false;
            this.label1.Font = new Font("Segoe UI", 10F);
            this.label1.ForeColor = SystemColors.ControlText;
            this.label1.Location = new Point(19, 423);
            this.label1.Name = "label1";
            this.label1.RightToLeft = RightToLeft.No;
            this.label1.Size = new Size(72, 19);
            this.label1.TabIndex = 33;
            this.label1.Text = "File Name:";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = SystemColors.Control;
            this.label5.Enabled = false;
            this.label5.Font = new Font("Segoe UI", 10F);
            this.label5.ForeColor = SystemColors.ControlText;
            this.label5.Location = new Point(12, 195);
            this.label5.Name = "label5";
            this.label5.RightToLeft = RightToLeft.No;
            this.label5.Size = new Size(243, 19);
            this.label5.TabIndex = 54;
            this.label5.Text = "API Key: [get from \"civil.cyvero.com\"]";
            // 
            // label13
            // 
            this.label13.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label13.AutoSize = true;
            this.label13.BackColor = SystemColors.Control;
            this.label13.Enabled = false;
            this.label13.Font = new Font("Segoe UI", 11F);
            this.label13.ForeColor = SystemColors.ControlText;
            this.label13.Location = new Point(16, 756);
            this.label13.Name = "label13";
            this.label13.RightToLeft = RightToLeft.No;
            this.label13.Size = new Size(73, 20);
            this.label13.TabIndex = 50;
            this.label13.Text = "Password:";
            this.label13.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label14.AutoSize = true;
            this.label14.BackColor = SystemColors.Control;
            this.label14.Enabled = false;
            this.label14.Font = new Font("Segoe UI", 11F);
            this.label14.ForeColor = SystemColors.ControlText;
            this.label14.Location = new Point(16, 712);
            this.label14.Name = "label14";
            this.label14.RightToLeft = RightToLeft.No;
            this.label14.Size = new Size(111, 20);
            this.label14.TabIndex = 49;
            this.label14.Text = "Phone Number:";
            this.label14.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = SystemColors.ButtonHighlight;
            this.tabPage3.Controls.Add(this.DetailsButton);
            this.tabPage3.Controls.Add(this.buttonBrowse);
            this.tabPage3.Controls.Add(this.textBoxFilePath);
            this.tabPage3.Controls.Add(this.button8);
            this.tabPage3.Controls.Add(this.button7);
            this.tabPage3.Controls.Add(this.label12);
            this.tabPage3.Controls.Add(this.label6);
            this.tabPage3.Controls.Add(this.YDynamic);
            this.tabPage3.Controls.Add(this.YStatic);
            this.tabPage3.Controls.Add(this.button3);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Controls.Add(this.XStatic);
            this.tabPage3.Controls.Add(this.XDynamic);
            this.tabPage3.Controls.Add(this.button5);
            this.tabPage3.Controls.Add(this.LoadComboButton);
            this.tabPage3.Controls.Add(this.PeriodsButton);
            this.tabPage3.Controls.Add(this.button4);
            this.tabPage3.Controls.Add(this.button1);
            this.tabPage3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tabPage3.ForeColor = SystemColors.ControlText;
            this.tabPage3.Location = new Point(4, 41);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.RightToLeft = RightToLeft.No;
            this.tabPage3.Size = new Size(459, 882);
            this.tabPage3.TabIndex = 2;
            // 
            // DetailsButton
            // 
            this.DetailsButton.BackColor = SystemColors.ButtonHighlight;
            this.DetailsButton.FlatStyle = FlatStyle.System;
            this.DetailsButton.Font = new Font("Times New Roman", 12F);
            this.DetailsButton.ForeColor = SystemColors.ActiveCaptionText;
            this.DetailsButton.Location = new Point(45, 305);
            this.DetailsButton.Name = "DetailsButton";
            this.DetailsButton.RightToLeft = RightToLeft.No;
            this.DetailsButton.Size = new Size(132, 86);
            this.DetailsButton.TabIndex = 49;
            this.DetailsButton.Text = "Hide Details";
            this.DetailsButton.UseVisualStyleBackColor = false;
            this.DetailsButton.Visible = false;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.BackColor = SystemColors.ButtonHighlight;
            this.buttonBrowse.FlatStyle = FlatStyle.System;
            this.buttonBrowse.Font = new Font("Segoe UI", 12F);
            this.buttonBrowse.ForeColor = SystemColors.ActiveCaptionText;
            this.buttonBrowse.Location = new Point(269, 371);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.RightToLeft = RightToLeft.No;
            this.buttonBrowse.Size = new Size(101, 54);
            this.buttonBrowse.TabIndex = 47;
            this.buttonBrowse.Text = "Browse";
            this.buttonBrowse.UseVisualStyleBackColor = false;
            // 
            // textBoxFilePath
            // 
            this.textBoxFilePath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxFilePath.AutoSize = true;
            this.textBoxFilePath.BackColor = SystemColors.ButtonHighlight;
            this.textBoxFilePath.Enabled = false;
            this.textBoxFilePath.Font = new Font("Segoe UI", 9.5F);
            this.textBoxFilePath.ForeColor = SystemColors.ControlText;
            this.textBoxFilePath.Location = new Point(9, 394);
            this.textBoxFilePath.Name = "textBoxFilePath";
            this.textBoxFilePath.RightToLeft = RightToLeft.No;
            this.textBoxFilePath.Size = new Size(262, 21);
            this.textBoxFilePath.TabIndex = 48;
            this.textBoxFilePath.Text = "Browse the ShearWall 25% File path.\r\n";
            this.textBoxFilePath.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // button8
            // 
            this.button8.BackColor = SystemColors.ButtonHighlight;
            this.button8.Font = new Font("Segoe UI", 11F);
            this.button8.ForeColor = SystemColors.ControlText;
            this.button8.Location = new Point(31, 467);
            this.button8.Name = "button8";
            this.button8.RightToLeft = RightToLeft.No;
            this.button8.Size = new Size(320, 69);
            this.button8.TabIndex = 16;
            this.button8.Text = "Test For Developers";
            this.button8.UseVisualStyleBackColor = true;
            // 
            // button7
            // 
            this.button7.BackColor = SystemColors.ButtonHighlight;
            this.button7.Font = new Font("Segoe UI", 10F);
            this.button7.ForeColor = SystemColors.ControlText;
            this.button7.Location = new Point(31, 230);
            this.button7.Name = "button7";
            this.button7.RightToLeft = RightToLeft.No;
            this.button7.Size = new Size(156, 91);
            this.button7.TabIndex = 15;
            this.button7.Text = "Concrete Column Reinforcing";
            this.button7.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = SystemColors.ButtonHighlight;
            this.label12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label12.ForeColor = SystemColors.ControlText;
            this.label12.Location = new Point(31, 635);
            this.label12.Name = "label12";
            this.label12.RightToLeft = RightToLeft.No;
            this.label12.Size = new Size(39, 17);
            this.label12.TabIndex = 14;
            this.label12.Text = "Y Dir";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = SystemColors.ButtonHighlight;
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label6.ForeColor = SystemColors.ControlText;
            this.label6.Location = new Point(31, 589);
            this.label6.Name = "label6";
            this.label6.RightToLeft = RightToLeft.No;
            this.label6.Size = new Size(39, 17);
            this.label6.TabIndex = 13;
            this.label6.Text = "X Dir";
            // 
            // YDynamic
            // 
            this.YDynamic.BackColor = SystemColors.Window;
            this.YDynamic.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.YDynamic.ForeColor = SystemColors.WindowText;
            this.YDynamic.FormattingEnabled = true;
            this.YDynamic.Location = new Point(228, 635);
            this.YDynamic.Name = "YDynamic";
            this.YDynamic.RightToLeft = RightToLeft.No;
            this.YDynamic.Size = new Size(121, 25);
            this.YDynamic.TabIndex = 12;
            // 
            // YStatic
            // 
            this.YStatic.BackColor = SystemColors.Window;
            this.YStatic.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.YStatic.ForeColor = SystemColors.WindowText;
            this.YStatic.FormattingEnabled = true;
            this.YStatic.Location = new Point(92, 635);
            this.YStatic.Name = "YStatic";
            this.YStatic.RightToLeft = RightToLeft.No;
            this.YStatic.Size = new Size(121, 25);
            this.YStatic.TabIndex = 11;
            // 
            // button3
            // 
            this.button3.BackColor = SystemColors.ButtonHighlight;
            this.button3.Font = new Font("Segoe UI", 11F);
            this.button3.ForeColor = SystemColors.ControlText;
            this.button3.Location = new Point(193, 230);
            this.button3.Name = "button3";
            this.button3.RightToLeft = RightToLeft.No;
            this.button3.Size = new Size(156, 91);
            this.button3.TabIndex = 10;
            this.button3.Text = "25/50 Export";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = SystemColors.ButtonHighlight;
            this.label11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label11.ForeColor = SystemColors.ControlText;
            this.label11.Location = new Point(128, 548);
            this.label11.Name = "label11";
            this.label11.RightToLeft = RightToLeft.No;
            this.label11.Size = new Size(43, 17);
            this.label11.TabIndex = 9;
            this.label11.Text = "Static";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = SystemColors.ButtonHighlight;
            this.label10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label10.ForeColor = SystemColors.ControlText;
            this.label10.Location = new Point(252, 548);
            this.label10.Name = "label10";
            this.label10.RightToLeft = RightToLeft.No;
            this.label10.Size = new Size(62, 17);
            this.label10.TabIndex = 8;
            this.label10.Text = "Dynamic";
            // 
            // XStatic
            // 
            this.XStatic.BackColor = SystemColors.Window;
            this.XStatic.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.XStatic.ForeColor = SystemColors.WindowText;
            this.XStatic.FormattingEnabled = true;
            this.XStatic.Location = new Point(92, 584);
            this.XStatic.Name = "XStatic";
            this.XStatic.RightToLeft = RightToLeft.No;
            this.XStatic.Size = new Size(121, 25);
            this.XStatic.TabIndex = 7;
            // 
            // XDynamic
            // 
            this.XDynamic.BackColor = SystemColors.Window;
            this.XDynamic.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.XDynamic.ForeColor = SystemColors.WindowText;
            this.XDynamic.FormattingEnabled = true;
            this.XDynamic.Location = new Point(228, 584);
            this.XDynamic.Name = "XDynamic";
            this.XDynamic.RightToLeft = RightToLeft.No;
            this.XDynamic.Size = new Size(121, 25);
            this.XDynamic.TabIndex = 6;
            // 
            // button5
            // 
            this.button5.BackColor = SystemColors.ButtonHighlight;
            this.button5.Font = new Font("Segoe UI", 11F);
            this.button5.ForeColor = SystemColors.ControlText;
            this.button5.Location = new Point(31, 699);
            this.button5.Name = "button5";
            this.button5.RightToLeft = RightToLeft.No;
            this.button5.Size = new Size(320, 78);
            this.button5.TabIndex = 5;
            this.button5.Text = "Dynamic Shear Equalization";
            this.button5.UseVisualStyleBackColor = true;
            // 
            // LoadComboButton
            // 
            this.LoadComboButton.BackColor = SystemColors.ButtonHighlight;
            this.LoadComboButton.Font = new Font("Segoe UI", 11F);
            this.LoadComboButton.ForeColor = SystemColors.ControlText;
            this.LoadComboButton.Location = new Point(193, 130);
            this.LoadComboButton.Name = "LoadComboButton";
            this.LoadComboButton.RightToLeft = RightToLeft.No;
            this.LoadComboButton.Size = new Size(156, 91);
            this.LoadComboButton.TabIndex = 4;
            this.LoadComboButton.Text = "Load Combination Check";
            this.LoadComboButton.UseVisualStyleBackColor = true;
            // 
            // PeriodsButton
            // 
            this.PeriodsButton.BackColor = SystemColors.ButtonHighlight;
            this.PeriodsButton.Font = new Font("Segoe UI", 11F);
            this.PeriodsButton.ForeColor = SystemColors.ControlText;
            this.PeriodsButton.Location = new Point(31, 130);
            this.PeriodsButton.Name = "PeriodsButton";
            this.PeriodsButton.RightToLeft = RightToLeft.No;
            this.PeriodsButton.Size = new Size(156, 91);
            this.PeriodsButton.TabIndex = 3;
            this.PeriodsButton.Text = "Modal Periods";
            this.PeriodsButton.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.BackColor = SystemColors.ButtonHighlight;
            this.button4.Font = new Font("Segoe UI", 11F);
            this.button4.ForeColor = SystemColors.ControlText;
            this.button4.Location = new Point(193, 36);
            this.button4.Name = "button4";
            this.button4.RightToLeft = RightToLeft.No;
            this.button4.Size = new Size(156, 91);
            this.button4.TabIndex = 2;
            this.button4.Text = "Joint Displacement Retrieve";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.BackColor = SystemColors.ButtonHighlight;
            this.button1.Font = new Font("Segoe UI", 11F);
            this.button1.ForeColor = SystemColors.ControlText;
            this.button1.Location = new Point(31, 36);
            this.button1.Name = "button1";
            this.button1.RightToLeft = RightToLeft.No;
            this.button1.Size = new Size(156, 91);
            this.button1.TabIndex = 0;
            this.button1.Text = "Joint Shear Check";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // CheckListPane
            // 
            this.CheckListPane.BackColor = SystemColors.Control;
            this.CheckListPane.Controls.Add(this.panel2);
            this.CheckListPane.Controls.Add(this.panel1);
            this.CheckListPane.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckListPane.ForeColor = SystemColors.ControlText;
            this.CheckListPane.Location = new Point(4, 4);
            this.CheckListPane.Name = "CheckListPane";
            this.CheckListPane.Padding = new Padding(3);
            this.CheckListPane.RightToLeft = RightToLeft.Yes;
            this.CheckListPane.Size = new Size(450, 731);
            this.CheckListPane.TabIndex = 2;
            this.CheckListPane.Text = "Check List";
            this.CheckListPane.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BackColor = SystemColors.Control;
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.panel2.ForeColor = SystemColors.ControlText;
            this.panel2.Location = new Point(3, 44);
            this.panel2.Name = "panel2";
            this.panel2.RightToLeft = RightToLeft.Yes;
            this.panel2.Size = new Size(444, 684);
            this.panel2.TabIndex = 66;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.rowNo,
            this.Status,
            this.Check,
            this.Comment});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RightToLeft = RightToLeft.Yes;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.Size = new Size(444, 684);
            this.dataGridView1.TabIndex = 62;
            // 
            // rowNo
            // 
            this.rowNo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.rowNo.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 178),
                Padding = new Padding(1)
            };
            this.rowNo.HeaderText = "ردیف";
            this.rowNo.MinimumWidth = 6;
            this.rowNo.Name = "rowNo";
            this.rowNo.Width = 50;
            // 
            // Status
            // 
            this.Status.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Status.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 178),
                Padding = new Padding(1)
            };
            this.Status.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Status.HeaderText = "وضعیت";
            this.Status.Items.AddRange(new object[] {
            "تایید",
            "هشدار",
            "مردود",
            "کنترل دستی",
            "خطا"});
            this.Status.MinimumWidth = 6;
            this.Status.Name = "Status";
            this.Status.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Status.Width = 125;
            // 
            // Check
            // 
            this.Check.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Check.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 178),
                Padding = new Padding(1)
            };
            this.Check.FillWeight = 117.6471F;
            this.Check.HeaderText = "کلیات";
            this.Check.MinimumWidth = 6;
            this.Check.Name = "Check";
            // 
            // Comment
            // 
            this.Comment.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Comment.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 178),
                Padding = new Padding(1)
            };
            this.Comment.FillWeight = 60F;
            this.Comment.HeaderText = "نظر کنترل‌کننده";
            this.Comment.MinimumWidth = 6;
            this.Comment.Name = "Comment";
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Control;
            this.panel1.Controls.Add(this.textBox_NameProject);
            this.panel1.Controls.Add(this.button_Send);
            this.panel1.Controls.Add(this.button_Get);
            this.panel1.Controls.Add(this.numericUpDown1);
            this.panel1.Controls.Add(this.button_PdfReport);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.panel1.ForeColor = SystemColors.ControlText;
            this.panel1.Location = new Point(3, 3);
            this.panel1.Margin = new Padding(4, 0, 4, 0);
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = RightToLeft.Yes;
            this.panel1.Size = new Size(444, 41);
            this.panel1.TabIndex = 65;
            // 
            // textBox_NameProject
            // 
            this.textBox_NameProject.BackColor = SystemColors.Control;
            this.textBox_NameProject.Dock = DockStyle.Fill;
            this.textBox_NameProject.Font = new Font("Segoe UI Semibold", 10.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.textBox_NameProject.ForeColor = SystemColors.WindowText;
            this.textBox_NameProject.Location = new Point(375, 0);
            this.textBox_NameProject.Margin = new Padding(4, 7, 4, 7);
            this.textBox_NameProject.Name = "textBox_NameProject";
            this.textBox_NameProject.ReadOnly = true;
            this.textBox_NameProject.RightToLeft = RightToLeft.Yes;
            this.textBox_NameProject.Size = new Size(0, 31);
            this.textBox_NameProject.TabIndex = 82;
            this.textBox_NameProject.TextAlign = HorizontalAlignment.Center;
            // 
            // button_Send
            // 
            this.button_Send.BackColor = SystemColors.ButtonHighlight;
            this.button_Send.Dock = DockStyle.Left;
            this.button_Send.Enabled = false;
            this.button_Send.FlatStyle = FlatStyle.System;
            this.button_Send.Font = new Font("Times New Roman", 12F);
            this.button_Send.ForeColor = SystemColors.ControlText;
            this.button_Send.Location = new Point(251, 0);
            this.button_Send.Name = "button_Send";
            this.button_Send.RightToLeft = RightToLeft.Yes;
            this.button_Send.Size = new Size(124, 41);
            this.button_Send.TabIndex = 76;
            this.button_Send.Text = "ارسال نظر";
            this.button_Send.UseVisualStyleBackColor = false;
            this.button_Send.Click += new System.EventHandler(this.button_Send_Click);
            // 
            // button_Get
            // 
            this.button_Get.BackColor = SystemColors.ButtonHighlight;
            this.button_Get.Dock = DockStyle.Left;
            this.button_Get.Enabled = false;
            this.button_Get.FlatStyle = FlatStyle.System;
            this.button_Get.Font = new Font("Times New Roman", 12F);
            this.button_Get.ForeColor = SystemColors.ControlText;
            this.button_Get.Location = new Point(127, 0);
            this.button_Get.Name = "button_Get";
            this.button_Get.RightToLeft = RightToLeft.Yes;
            this.button_Get.Size = new Size(124, 41);
            this.button_Get.TabIndex = 75;
            this.button_Get.Text = "دریافت نتیجه";
            this.button_Get.UseVisualStyleBackColor = false;
            this.button_Get.Click += new System.EventHandler(this.button_Get_Click);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.BackColor = SystemColors.Window;
            this.numericUpDown1.Dock = DockStyle.Left;
            this.numericUpDown1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.numericUpDown1.ForeColor = SystemColors.WindowText;
            this.numericUpDown1.Location = new Point(0, 0);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.RightToLeft = RightToLeft.Yes;
            this.numericUpDown1.Size = new Size(127, 23);
            this.numericUpDown1.TabIndex = 74;
            this.numericUpDown1.TextAlign = HorizontalAlignment.Center;
            this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Visible = false;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // button_PdfReport
            // 
            this.button_PdfReport.BackColor = SystemColors.ButtonHighlight;
            this.button_PdfReport.Dock = DockStyle.Right;
            this.button_PdfReport.FlatStyle = FlatStyle.System;
            this.button_PdfReport.Font = new Font("Times New Roman", 12F);
            this.button_PdfReport.ForeColor = SystemColors.ControlText;
            this.button_PdfReport.Location = new Point(320, 0);
            this.button_PdfReport.Name = "button_PdfReport";
            this.button_PdfReport.RightToLeft = RightToLeft.Yes;
            this.button_PdfReport.Size = new Size(124, 41);
            this.button_PdfReport.TabIndex = 68;
            this.button_PdfReport.Text = "گزارش PDF";
            this.button_PdfReport.UseVisualStyleBackColor = false;
            this.button_PdfReport.Click += new System.EventHandler(this.button_PdfReport_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = SystemColors.Control;
            this.tabPage1.Controls.Add(this.trackBar1);
            this.tabPage1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tabPage1.ForeColor = SystemColors.ControlText;
            this.tabPage1.Location = new Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.RightToLeft = RightToLeft.No;
            this.tabPage1.Size = new Size(650, 897);
            this.tabPage1.TabIndex = 3;
            this.tabPage1.Text = "Developer";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // trackBar1
            // 
            this.trackBar1.BackColor = SystemColors.Control;
            this.trackBar1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.trackBar1.Location = new Point(169, 509);
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.RightToLeft = RightToLeft.No;
            this.trackBar1.Size = new Size(377, 56);
            this.trackBar1.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = SystemColors.Control;
            this.groupBox1.Controls.Add(this.button12);
            this.groupBox1.Controls.Add(this.textBox_exe);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Font = new Font("Times New Roman", 12.5F);
            this.groupBox1.ForeColor = SystemColors.ControlText;
            this.groupBox1.Location = new Point(3, 110);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = RightToLeft.No;
            this.groupBox1.Size = new Size(453, 124);
            this.groupBox1.TabIndex = 68;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Browse";
            // 
            // button12
            // 
            this.button12.AutoSize = true;
            this.button12.BackColor = SystemColors.ButtonHighlight;
            this.button12.Dock = DockStyle.Bottom;
            this.button12.Font = new Font("Times New Roman", 12F);
            this.button12.ForeColor = SystemColors.ActiveCaptionText;
            this.button12.Location = new Point(3, 39);
            this.button12.Name = "button12";
            this.button12.RightToLeft = RightToLeft.No;
            this.button12.Size = new Size(447, 54);
            this.button12.TabIndex = 76;
            this.button12.Text = "Etabs (.exe)";
            this.button12.UseVisualStyleBackColor = false;
            this.button12.Click += new System.EventHandler(this.button_exe_Click);
            // 
            // textBox_exe
            // 
            this.textBox_exe.BackColor = SystemColors.Control;
            this.textBox_exe.BorderStyle = BorderStyle.FixedSingle;
            this.textBox_exe.Dock = DockStyle.Bottom;
            this.textBox_exe.Font = new Font("Times New Roman", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.textBox_exe.ForeColor = SystemColors.WindowText;
            this.textBox_exe.Location = new Point(3, 93);
            this.textBox_exe.Name = "textBox_exe";
            this.textBox_exe.ReadOnly = true;
            this.textBox_exe.RightToLeft = RightToLeft.No;
            this.textBox_exe.Size = new Size(447, 28);
            this.textBox_exe.TabIndex = 75;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = SystemColors.Control;
            this.groupBox2.Controls.Add(this._projectStructureCheckBox);
            this.groupBox2.Dock = DockStyle.Top;
            this.groupBox2.Font = new Font("Times New Roman", 12.5F);
            this.groupBox2.ForeColor = SystemColors.ControlText;
            this.groupBox2.Location = new Point(3, 234);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RightToLeft = RightToLeft.No;
            this.groupBox2.Size = new Size(453, 124);
            this.groupBox2.TabIndex = 75;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Browse";
            // 
            // workflowRoot
            // 
            this.workflowRoot.BackColor = SystemColors.Control;
            this.workflowRoot.ColumnCount = 1;
            this.workflowRoot.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.workflowRoot.Controls.Add(this.brandHeader, 0, 0);
            this.workflowRoot.Controls.Add(this.tabControl1, 0, 1);
            this.workflowRoot.Controls.Add(this.workflowNavigation, 0, 2);
            this.workflowRoot.Dock = DockStyle.Fill;
            this.workflowRoot.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowRoot.ForeColor = SystemColors.ControlText;
            this.workflowRoot.Location = new Point(0, 0);
            this.workflowRoot.Margin = new Padding(4);
            this.workflowRoot.Name = "workflowRoot";
            this.workflowRoot.RightToLeft = RightToLeft.Yes;
            this.workflowRoot.RowCount = 3;
            this.workflowRoot.RowStyles.Add(new RowStyle(SizeType.Absolute, 150F));
            this.workflowRoot.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.workflowRoot.RowStyles.Add(new RowStyle(SizeType.Absolute, 72F));
            this.workflowRoot.Size = new Size(1330, 801);
            this.workflowRoot.TabIndex = 0;
            // 
            // brandHeader
            // 
            this.brandHeader.BackColor = Color.FromArgb(225, 235, 243);
            this.brandHeader.ColumnCount = 2;
            this.brandHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 425F));
            this.brandHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.brandHeader.Controls.Add(this.CompanyBrand, 0, 0);
            this.brandHeader.Controls.Add(this.brandTitles, 1, 0);
            this.brandHeader.Dock = DockStyle.Fill;
            this.brandHeader.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.brandHeader.ForeColor = SystemColors.ControlText;
            this.brandHeader.Location = new Point(0, 0);
            this.brandHeader.Margin = new Padding(0);
            this.brandHeader.Name = "brandHeader";
            this.brandHeader.Padding = new Padding(20, 12, 20, 12);
            this.brandHeader.RightToLeft = RightToLeft.Yes;
            this.brandHeader.RowCount = 1;
            this.brandHeader.RowStyles.Add(new RowStyle(SizeType.Absolute, 126F));
            this.brandHeader.Size = new Size(1330, 150);
            this.brandHeader.TabIndex = 0;
            // 
            // CompanyBrand
            // 
            this.CompanyBrand.BackColor = Color.Transparent;
            this.CompanyBrand.Dock = DockStyle.Fill;
            this.CompanyBrand.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.CompanyBrand.ForeColor = SystemColors.ControlText;
            this.CompanyBrand.Image = (Image)resources.GetObject("CompanyBrand.Image");
            this.CompanyBrand.Location = new Point(910, 12);
            this.CompanyBrand.Margin = new Padding(0, 0, 25, 0);
            this.CompanyBrand.Name = "CompanyBrand";
            this.CompanyBrand.Padding = new Padding(12);
            this.CompanyBrand.RightToLeft = RightToLeft.Yes;
            this.CompanyBrand.Size = new Size(400, 126);
            this.CompanyBrand.SizeMode = PictureBoxSizeMode.Zoom;
            this.CompanyBrand.TabIndex = 0;
            this.CompanyBrand.TabStop = false;
            // 
            // brandTitles
            // 
            this.brandTitles.BackColor = Color.FromArgb(225, 235, 243);
            this.brandTitles.ColumnCount = 1;
            this.brandTitles.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 857F));
            this.brandTitles.Controls.Add(this.ApplicationTitle, 0, 0);
            this.brandTitles.Controls.Add(this.ApplicationSubtitle, 0, 1);
            this.brandTitles.Dock = DockStyle.Fill;
            this.brandTitles.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.brandTitles.ForeColor = SystemColors.ControlText;
            this.brandTitles.Location = new Point(24, 16);
            this.brandTitles.Margin = new Padding(4);
            this.brandTitles.Name = "brandTitles";
            this.brandTitles.RightToLeft = RightToLeft.Yes;
            this.brandTitles.RowCount = 2;
            this.brandTitles.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            this.brandTitles.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            this.brandTitles.Size = new Size(857, 118);
            this.brandTitles.TabIndex = 1;
            // 
            // ApplicationTitle
            // 
            this.ApplicationTitle.BackColor = Color.FromArgb(225, 235, 243);
            this.ApplicationTitle.Dock = DockStyle.Fill;
            this.ApplicationTitle.Font = new Font("IRANSansWeb(FaNum)", 14.45F, FontStyle.Bold);
            this.ApplicationTitle.ForeColor = Color.FromArgb(0, 50, 91);
            this.ApplicationTitle.Location = new Point(4, 0);
            this.ApplicationTitle.Margin = new Padding(4, 0, 4, 0);
            this.ApplicationTitle.Name = "ApplicationTitle";
            this.ApplicationTitle.RightToLeft = RightToLeft.Yes;
            this.ApplicationTitle.Size = new Size(849, 70);
            this.ApplicationTitle.TabIndex = 0;
            this.ApplicationTitle.Text = "ابزار تحت‌وب کنترل پروژه ساختمانی از مدل سازه تا نقشه‌های اجرایی";
            this.ApplicationTitle.TextAlign = ContentAlignment.MiddleRight;
            // 
            // ApplicationSubtitle
            // 
            this.ApplicationSubtitle.BackColor = Color.FromArgb(225, 235, 243);
            this.ApplicationSubtitle.Dock = DockStyle.Fill;
            this.ApplicationSubtitle.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.ApplicationSubtitle.ForeColor = Color.FromArgb(70, 89, 105);
            this.ApplicationSubtitle.Location = new Point(4, 70);
            this.ApplicationSubtitle.Margin = new Padding(4, 0, 4, 0);
            this.ApplicationSubtitle.Name = "ApplicationSubtitle";
            this.ApplicationSubtitle.RightToLeft = RightToLeft.Yes;
            this.ApplicationSubtitle.Size = new Size(849, 48);
            this.ApplicationSubtitle.TabIndex = 1;
            this.ApplicationSubtitle.Text = "دستیار کنترلر و مهندسان پروژه";
            this.ApplicationSubtitle.TextAlign = ContentAlignment.MiddleRight;
            // 
            // workflowNavigation
            // 
            this.workflowNavigation.BackColor = Color.FromArgb(225, 235, 243);
            this.workflowNavigation.Controls.Add(this._nextStep);
            this.workflowNavigation.Controls.Add(this._previousStep);
            this.workflowNavigation.Dock = DockStyle.Fill;
            this.workflowNavigation.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.workflowNavigation.ForeColor = SystemColors.ControlText;
            this.workflowNavigation.Location = new Point(4, 733);
            this.workflowNavigation.Margin = new Padding(4);
            this.workflowNavigation.Name = "workflowNavigation";
            this.workflowNavigation.Padding = new Padding(10);
            this.workflowNavigation.RightToLeft = RightToLeft.Yes;
            this.workflowNavigation.Size = new Size(1322, 64);
            this.workflowNavigation.TabIndex = 7;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(1330, 801);
            this.Controls.Add(this.workflowRoot);
            this.Font = new Font("IRANSansWeb(FaNum)", 10.2F);
            this.ForeColor = SystemColors.ControlText;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(4);
            this.MinimumSize = new Size(1146, 801);
            this.Name = "MainForm";
            this.RightToLeft = RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.Text = "ابزار تحت‌وب کنترل پروژه ساختمانی";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this._modelsPage.ResumeLayout(false);
            this._modelsPage.PerformLayout();
            this.modelsLayout.ResumeLayout(false);
            this.modelsLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this._modelsGrid).EndInit();
            this._readinessPage.ResumeLayout(false);
            this._readinessPage.PerformLayout();
            this.readinessLayout.ResumeLayout(false);
            this.readinessLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this._readinessGrid).EndInit();
            this._outputPage.ResumeLayout(false);
            this.tabControl_Right.ResumeLayout(false);
            this.LogPane.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResultsPane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.webView_WebResults).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.identityLayout.ResumeLayout(false);
            this.identityLayout.PerformLayout();
            this.ExportPage.ResumeLayout(false);
            this.ExportPage.PerformLayout();
            this.executionLayout.ResumeLayout(false);
            this.executionLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.CheckListPane.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dataGridView1).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDown1).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.trackBar1).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.workflowRoot.ResumeLayout(false);
            this.brandHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.CompanyBrand).EndInit();
            this.brandTitles.ResumeLayout(false);
            this.workflowNavigation.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private TabPage _modelsPage;
        private TableLayoutPanel modelsLayout;
        private Label workflowLabel13;
        private Button button_model;
        private Label workflowLabel14;
        private CheckBox checkBox_AnalyzeDesign;
        private Label workflowLabel15;
        private Label workflowLabel16;
        private Label workflowLabel17;
        private TextBox textBox_ModelPath;
        private Label workflowLabel18;
        private DataGridView _modelsGrid;
        private DataGridViewTextBoxColumn workflowDataGridViewTextBoxColumn19;
        private DataGridViewTextBoxColumn workflowDataGridViewTextBoxColumn20;
        private DataGridViewTextBoxColumn workflowDataGridViewTextBoxColumn21;
        private DataGridViewTextBoxColumn workflowDataGridViewTextBoxColumn22;
        private Label workflowLabel23;
        private CheckBox checkBox_AutoPeriods;
        private Label workflowLabel24;
        private TextBox textBox_PeriodX;
        private Label workflowLabel25;
        private TextBox textBox_PeriodY;
        private TabPage _readinessPage;
        private TableLayoutPanel readinessLayout;
        private Label workflowLabel27;
        private Label _readinessSummary;
        private Label workflowLabel28;
        private Button _inspectButton;
        private Label workflowLabel29;
        private Label workflowLabel30;
        private Label workflowLabel31;
        private DataGridView _readinessGrid;
        private DataGridViewTextBoxColumn workflowDataGridViewTextBoxColumn32;
        private DataGridViewTextBoxColumn workflowDataGridViewTextBoxColumn33;
        private DataGridViewTextBoxColumn workflowDataGridViewTextBoxColumn34;
        private TabPage _outputPage;
        private TabControl tabControl_Right;
        private TabPage LogPane;
        private Panel panel4;
        private RichTextBox MainTextBox;
        private Panel panel3;
        private Button button_ClearLog;
        private CheckBox checkBox_Details;
        private TabPage ResultsPane;
        private WebView2 webView_WebResults;
        private Label _engineLabel;
        private Label _stageLabel;
        private ListBox _stageHistory;
        private Button _previousStep;
        private Button _nextStep;
        private SplitContainer splitContainer1;
        private TabControl tabControl1;
        private TabPage tabPage2;
        private TableLayoutPanel identityLayout;
        private Label workflowLabel6;
        private TextBox textBox_ProjectName;
        private Label workflowLabel7;
        private ComboBox comboBox_SoilType;
        private Label workflowLabel8;
        private ComboBox comboBox_StructuralSystem;
        private Label workflowLabel9;
        private ComboBox comboBox_SeismicHazard;
        private Label workflowLabel10;
        private Label workflowLabel11;
        private Button selectEtabsVersionButton;
        private TabPage ExportPage;
        private TableLayoutPanel executionLayout;
        private Label workflowLabel36;
        private TextBox textBox_API;
        private Label workflowLabel37;
        private Button buttonExport;
        private Label workflowLabel38;
        private Button buttonCancel;
        private Label workflowLabel39;
        private Label workflowLabel40;
        private ProgressBar progressBar1;
        private Label workflowLabel41;
        private Label workflowLabel42;
        private TextBox PhoneNumber;
        private Label workflowLabel43;
        private TextBox Password;
        private Label workflowLabel44;
        private CheckBox checkBox_InternalBrowser;
        private Label workflowLabel45;
        private Button ActionButton;
        private CheckBox _projectStructureCheckBox;
        private PictureBox pictureBox1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem toolStripMenu_CheckUpdate;
        private ToolStripMenuItem aboutUsToolStripMenuItem;
        private ToolStripMenuItem guideToolStripMenuItem;
        private Label label8;
        private Label label7;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private Label label5;
        private Label label13;
        private Label label14;
        private TabPage tabPage3;
        private Button DetailsButton;
        private Button buttonBrowse;
        private Label textBoxFilePath;
        private Button button8;
        private Button button7;
        private Label label12;
        private Label label6;
        private ComboBox YDynamic;
        private ComboBox YStatic;
        private Button button3;
        private Label label11;
        private Label label10;
        private ComboBox XStatic;
        private ComboBox XDynamic;
        private Button button5;
        private Button LoadComboButton;
        private Button PeriodsButton;
        private Button button4;
        private Button button1;
        private TabPage CheckListPane;
        private Panel panel2;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn rowNo;
        private DataGridViewComboBoxColumn Status;
        private DataGridViewTextBoxColumn Check;
        private DataGridViewTextBoxColumn Comment;
        private Panel panel1;
        private TextBox textBox_NameProject;
        private Button button_Send;
        private Button button_Get;
        private NumericUpDown numericUpDown1;
        private Button button_PdfReport;
        private TabPage tabPage1;
        private TrackBar trackBar1;
        private GroupBox groupBox1;
        private Button button12;
        private TextBox textBox_exe;
        private GroupBox groupBox2;
        private TableLayoutPanel workflowRoot;
        private TableLayoutPanel brandHeader;
        private PictureBox CompanyBrand;
        private TableLayoutPanel brandTitles;
        private Label ApplicationTitle;
        private Label ApplicationSubtitle;
        private FlowLayoutPanel workflowNavigation;
    }
}
