namespace Project
{
    partial class fMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btLogin = new System.Windows.Forms.ToolStripButton();
            this.btModel = new System.Windows.Forms.ToolStripButton();
            this.btClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btHistory = new System.Windows.Forms.ToolStripButton();
            this.btSetting = new System.Windows.Forms.ToolStripButton();
            this.btLog = new System.Windows.Forms.ToolStripButton();
            this.tmDisplay = new System.Windows.Forms.Timer(this.components);
            this.panIOO = new System.Windows.Forms.Panel();
            this.lbTime = new arCtl.arLabel();
            this.lbdo7 = new arCtl.arLabel();
            this.lbdo6 = new arCtl.arLabel();
            this.lbdo5 = new arCtl.arLabel();
            this.lbdo4 = new arCtl.arLabel();
            this.lbdo3 = new arCtl.arLabel();
            this.lbdo2 = new arCtl.arLabel();
            this.lbdo1 = new arCtl.arLabel();
            this.lbdo0 = new arCtl.arLabel();
            this.arLabel2 = new arCtl.arLabel();
            this.sbDIO = new arCtl.arLabel();
            this.sbBcd = new arCtl.arLabel();
            this.panIOIn = new System.Windows.Forms.Panel();
            this.lbSM = new arCtl.arLabel();
            this.lbdi7 = new arCtl.arLabel();
            this.lbdi6 = new arCtl.arLabel();
            this.lbdi5 = new arCtl.arLabel();
            this.lbdi4 = new arCtl.arLabel();
            this.lbdi3 = new arCtl.arLabel();
            this.lbdi2 = new arCtl.arLabel();
            this.lbdi1 = new arCtl.arLabel();
            this.lbdi0 = new arCtl.arLabel();
            this.arLabel1 = new arCtl.arLabel();
            this.arLabel30 = new arCtl.arLabel();
            this.arLabel29 = new arCtl.arLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.logTextBox1 = new arCtl.LogTextBox();
            this.ttLog = new arCtl.arLabel();
            this.lbResult = new arCtl.arLabel();
            this.ttResult = new arCtl.arLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dv = new arCtl.arDatagridView();
            this.startTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lotDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tapeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Input = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Output = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.resultDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bs = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet1 = new DataSet1();
            this.ttHistory = new arCtl.arLabel();
            this.lbM2 = new arCtl.arLabel();
            this.lbBCD2 = new arCtl.arLabel();
            this.arLabel22 = new arCtl.arLabel();
            this.lbM1 = new arCtl.arLabel();
            this.lbBCD1 = new arCtl.arLabel();
            this.arLabel20 = new arCtl.arLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tmSM = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1.SuspendLayout();
            this.panIOO.SuspendLayout();
            this.panIOIn.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv)).BeginInit();
            this.cm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(30, 30);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btLogin,
            this.btModel,
            this.btClear,
            this.toolStripSeparator1,
            this.btHistory,
            this.btSetting,
            this.btLog});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1264, 37);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btLogin
            // 
            this.btLogin.Image = ((System.Drawing.Image)(resources.GetObject("btLogin.Image")));
            this.btLogin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLogin.Name = "btLogin";
            this.btLogin.Size = new System.Drawing.Size(96, 34);
            this.btLogin.Text = "Login (F1)";
            this.btLogin.Visible = false;
            this.btLogin.Click += new System.EventHandler(this.btLogin_Click);
            // 
            // btModel
            // 
            this.btModel.Image = ((System.Drawing.Image)(resources.GetObject("btModel.Image")));
            this.btModel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btModel.Name = "btModel";
            this.btModel.Size = new System.Drawing.Size(96, 34);
            this.btModel.Text = "Model(F2)";
            this.btModel.Click += new System.EventHandler(this.toolStripButton1_Click_1);
            // 
            // btClear
            // 
            this.btClear.Image = ((System.Drawing.Image)(resources.GetObject("btClear.Image")));
            this.btClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(89, 34);
            this.btClear.Text = "Clear(F4)";
            this.btClear.Click += new System.EventHandler(this.toolStripButton2_Click_1);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 37);
            // 
            // btHistory
            // 
            this.btHistory.Image = ((System.Drawing.Image)(resources.GetObject("btHistory.Image")));
            this.btHistory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btHistory.Name = "btHistory";
            this.btHistory.Size = new System.Drawing.Size(100, 34);
            this.btHistory.Text = "History(F8)";
            this.btHistory.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // btSetting
            // 
            this.btSetting.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btSetting.Image = ((System.Drawing.Image)(resources.GetObject("btSetting.Image")));
            this.btSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btSetting.Name = "btSetting";
            this.btSetting.Size = new System.Drawing.Size(107, 34);
            this.btSetting.Text = "Setting(F12)";
            this.btSetting.Click += new System.EventHandler(this.btSetting_Click);
            // 
            // btLog
            // 
            this.btLog.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btLog.Image = ((System.Drawing.Image)(resources.GetObject("btLog.Image")));
            this.btLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLog.Name = "btLog";
            this.btLog.Size = new System.Drawing.Size(89, 34);
            this.btLog.Tag = "Log";
            this.btLog.Text = "Log(F11)";
            this.btLog.Visible = false;
            this.btLog.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // tmDisplay
            // 
            this.tmDisplay.Interval = 250;
            this.tmDisplay.Tick += new System.EventHandler(this.tmDisplay_Tick);
            // 
            // panIOO
            // 
            this.panIOO.Controls.Add(this.lbTime);
            this.panIOO.Controls.Add(this.lbdo7);
            this.panIOO.Controls.Add(this.lbdo6);
            this.panIOO.Controls.Add(this.lbdo5);
            this.panIOO.Controls.Add(this.lbdo4);
            this.panIOO.Controls.Add(this.lbdo3);
            this.panIOO.Controls.Add(this.lbdo2);
            this.panIOO.Controls.Add(this.lbdo1);
            this.panIOO.Controls.Add(this.lbdo0);
            this.panIOO.Controls.Add(this.arLabel2);
            this.panIOO.Controls.Add(this.sbDIO);
            this.panIOO.Controls.Add(this.sbBcd);
            this.panIOO.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panIOO.Location = new System.Drawing.Point(0, 670);
            this.panIOO.Name = "panIOO";
            this.panIOO.Size = new System.Drawing.Size(1264, 34);
            this.panIOO.TabIndex = 1;
            // 
            // lbTime
            // 
            this.SetupIOLabel(this.lbTime, "lbTime", 990, 10);
            this.lbTime.BorderColorOver = System.Drawing.Color.DarkBlue;
            this.lbTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTime.Font = new System.Drawing.Font("Consolas", 12F);
            this.lbTime.Size = new System.Drawing.Size(274, 34);
            // 
            // lbdo7 .. lbdo0
            // 
            this.SetupIOLabel(this.lbdo7, "lbdo7", 892, 9);
            this.SetupIOLabel(this.lbdo6, "lbdo6", 794, 8);
            this.SetupIOLabel(this.lbdo5, "lbdo5", 696, 7);
            this.SetupIOLabel(this.lbdo4, "lbdo4", 598, 6);
            this.SetupIOLabel(this.lbdo3, "lbdo3", 500, 5);
            this.SetupIOLabel(this.lbdo2, "lbdo2", 402, 4);
            this.SetupIOLabel(this.lbdo1, "lbdo1", 304, 3);
            this.SetupIOLabel(this.lbdo0, "lbdo0", 206, 2);
            // 
            // arLabel2
            // 
            this.SetupCaptionLabel(this.arLabel2, "arLabel2", 1, "OUTPUT");
            // 
            // sbDIO
            // 
            this.SetupStatusLabel(this.sbDIO, "sbDIO", 66, 15, "4761");
            this.toolTip1.SetToolTip(this.sbDIO, "Advantech DIO (USB-4761)");
            // 
            // sbBcd
            // 
            this.SetupStatusLabel(this.sbBcd, "sbBcd", 0, 14, "BCD");
            this.toolTip1.SetToolTip(this.sbBcd, "Barcord Reder : Serial Port");
            // 
            // panIOIn
            // 
            this.panIOIn.Controls.Add(this.lbSM);
            this.panIOIn.Controls.Add(this.lbdi7);
            this.panIOIn.Controls.Add(this.lbdi6);
            this.panIOIn.Controls.Add(this.lbdi5);
            this.panIOIn.Controls.Add(this.lbdi4);
            this.panIOIn.Controls.Add(this.lbdi3);
            this.panIOIn.Controls.Add(this.lbdi2);
            this.panIOIn.Controls.Add(this.lbdi1);
            this.panIOIn.Controls.Add(this.lbdi0);
            this.panIOIn.Controls.Add(this.arLabel1);
            this.panIOIn.Controls.Add(this.arLabel30);
            this.panIOIn.Controls.Add(this.arLabel29);
            this.panIOIn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panIOIn.Location = new System.Drawing.Point(0, 636);
            this.panIOIn.Name = "panIOIn";
            this.panIOIn.Size = new System.Drawing.Size(1264, 34);
            this.panIOIn.TabIndex = 2;
            // 
            // lbSM
            // 
            this.SetupIOLabel(this.lbSM, "lbSM", 990, 14);
            this.lbSM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSM.Size = new System.Drawing.Size(274, 34);
            // 
            // lbdi7 .. lbdi0
            // 
            this.SetupIOLabel(this.lbdi7, "lbdi7", 892, 10);
            this.SetupIOLabel(this.lbdi6, "lbdi6", 794, 9);
            this.SetupIOLabel(this.lbdi5, "lbdi5", 696, 8);
            this.SetupIOLabel(this.lbdi4, "lbdi4", 598, 7);
            this.SetupIOLabel(this.lbdi3, "lbdi3", 500, 6);
            this.SetupIOLabel(this.lbdi2, "lbdi2", 402, 5);
            this.SetupIOLabel(this.lbdi1, "lbdi1", 304, 4);
            this.SetupIOLabel(this.lbdi0, "lbdi0", 206, 3);
            // 
            // arLabel1
            // 
            this.SetupCaptionLabel(this.arLabel1, "arLabel1", 2, "INPUT");
            // 
            // arLabel30
            // 
            this.SetupGroupLabel(this.arLabel30, "arLabel30", 66, 13, "DIO");
            // 
            // arLabel29
            // 
            this.SetupGroupLabel(this.arLabel29, "arLabel29", 0, 12, "BCD");
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.logTextBox1);
            this.panel2.Controls.Add(this.ttLog);
            this.panel2.Controls.Add(this.lbResult);
            this.panel2.Controls.Add(this.ttResult);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(979, 37);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(285, 599);
            this.panel2.TabIndex = 3;
            // 
            // logTextBox1
            // 
            this.logTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.logTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.logTextBox1.ColorList = new arCtl.sLogMessageColor[0];
            this.logTextBox1.DateFormat = "mm:ss.fff";
            this.logTextBox1.DefaultColor = System.Drawing.Color.LightGray;
            this.logTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTextBox1.EnableDisplayTimer = true;
            this.logTextBox1.EnableGubunColor = true;
            this.logTextBox1.Font = new System.Drawing.Font("Consolas", 9F);
            this.logTextBox1.ListFormat = "[{0}] {1}";
            this.logTextBox1.Location = new System.Drawing.Point(0, 338);
            this.logTextBox1.MaxListCount = ((ushort)(200));
            this.logTextBox1.MaxTextLength = ((uint)(4000u));
            this.logTextBox1.MessageInterval = 50;
            this.logTextBox1.Name = "logTextBox1";
            this.logTextBox1.Size = new System.Drawing.Size(283, 259);
            this.logTextBox1.TabIndex = 8;
            this.logTextBox1.Text = "";
            // 
            // ttLog
            // 
            this.SetupTitleLabel(this.ttLog, "ttLog", 304, 283, 7, "LOG");
            // 
            // lbResult
            // 
            this.SetupLabelDefaults(this.lbResult);
            this.lbResult.BackColor = System.Drawing.Color.Gray;
            this.lbResult.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(64)))), ((int)(((byte)(81)))));
            this.lbResult.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.lbResult.BorderColorOver = System.Drawing.Color.DarkBlue;
            this.lbResult.BorderSize = new System.Windows.Forms.Padding(0);
            this.lbResult.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbResult.Font = new System.Drawing.Font("Consolas", 99.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbResult.ForeColor = System.Drawing.Color.LightGray;
            this.lbResult.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.lbResult.isButton = true;
            this.lbResult.Location = new System.Drawing.Point(0, 34);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(283, 270);
            this.lbResult.TabIndex = 6;
            this.lbResult.Text = "--";
            // 
            // ttResult
            // 
            this.SetupTitleLabel(this.ttResult, "ttResult", 0, 283, 5, "RESULT");
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.dv);
            this.panel3.Controls.Add(this.ttHistory);
            this.panel3.Controls.Add(this.lbM2);
            this.panel3.Controls.Add(this.lbBCD2);
            this.panel3.Controls.Add(this.arLabel22);
            this.panel3.Controls.Add(this.lbM1);
            this.panel3.Controls.Add(this.lbBCD1);
            this.panel3.Controls.Add(this.arLabel20);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 37);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(979, 599);
            this.panel3.TabIndex = 4;
            // 
            // dv
            // 
            this.dv.A_DelCurrentCell = true;
            this.dv.A_EnterToTab = true;
            this.dv.A_KoreanField = null;
            this.dv.A_UpperField = null;
            this.dv.A_ViewRownumOnHeader = true;
            this.dv.AllowUserToAddRows = false;
            this.dv.AllowUserToDeleteRows = false;
            this.dv.AllowUserToResizeColumns = false;
            this.dv.AllowUserToResizeRows = false;
            this.dv.AutoGenerateColumns = false;
            this.dv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dv.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dv.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dv.ColumnHeadersHeight = 30;
            this.dv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.startTimeDataGridViewTextBoxColumn,
            this.lotDataGridViewTextBoxColumn,
            this.tapeDataGridViewTextBoxColumn,
            this.Input,
            this.Output,
            this.resultDataGridViewTextBoxColumn,
            this.memoDataGridViewTextBoxColumn});
            this.dv.ContextMenuStrip = this.cm;
            this.dv.DataSource = this.bs;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dv.DefaultCellStyle = dataGridViewCellStyle2;
            this.dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dv.EnableHeadersVisualStyles = false;
            this.dv.Location = new System.Drawing.Point(0, 406);
            this.dv.MultiSelect = false;
            this.dv.Name = "dv";
            this.dv.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dv.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dv.RowTemplate.Height = 23;
            this.dv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dv.Size = new System.Drawing.Size(977, 191);
            this.dv.TabIndex = 9;
            // 
            // startTimeDataGridViewTextBoxColumn
            // 
            this.startTimeDataGridViewTextBoxColumn.DataPropertyName = "StartTime";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "MM-dd HH:mm:ss";
            this.startTimeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.startTimeDataGridViewTextBoxColumn.HeaderText = "Time";
            this.startTimeDataGridViewTextBoxColumn.Name = "startTimeDataGridViewTextBoxColumn";
            this.startTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.startTimeDataGridViewTextBoxColumn.Width = 70;
            // 
            // lotDataGridViewTextBoxColumn
            // 
            this.lotDataGridViewTextBoxColumn.DataPropertyName = "Lot";
            this.lotDataGridViewTextBoxColumn.HeaderText = "Lot";
            this.lotDataGridViewTextBoxColumn.Name = "lotDataGridViewTextBoxColumn";
            this.lotDataGridViewTextBoxColumn.ReadOnly = true;
            this.lotDataGridViewTextBoxColumn.Width = 58;
            // 
            // tapeDataGridViewTextBoxColumn
            // 
            this.tapeDataGridViewTextBoxColumn.DataPropertyName = "Tape";
            this.tapeDataGridViewTextBoxColumn.HeaderText = "Tape";
            this.tapeDataGridViewTextBoxColumn.Name = "tapeDataGridViewTextBoxColumn";
            this.tapeDataGridViewTextBoxColumn.ReadOnly = true;
            this.tapeDataGridViewTextBoxColumn.Width = 68;
            // 
            // Input
            // 
            this.Input.DataPropertyName = "Input";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Format = "X2";
            this.Input.DefaultCellStyle = dataGridViewCellStyle5;
            this.Input.HeaderText = "DI";
            this.Input.Name = "Input";
            this.Input.ReadOnly = true;
            this.Input.Width = 52;
            // 
            // Output
            // 
            this.Output.DataPropertyName = "Output";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "X2";
            this.Output.DefaultCellStyle = dataGridViewCellStyle6;
            this.Output.HeaderText = "DO";
            this.Output.Name = "Output";
            this.Output.ReadOnly = true;
            this.Output.Width = 58;
            // 
            // resultDataGridViewTextBoxColumn
            // 
            this.resultDataGridViewTextBoxColumn.DataPropertyName = "Result";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.resultDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.resultDataGridViewTextBoxColumn.HeaderText = "Result";
            this.resultDataGridViewTextBoxColumn.Name = "resultDataGridViewTextBoxColumn";
            this.resultDataGridViewTextBoxColumn.ReadOnly = true;
            this.resultDataGridViewTextBoxColumn.Width = 78;
            // 
            // memoDataGridViewTextBoxColumn
            // 
            this.memoDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.memoDataGridViewTextBoxColumn.DataPropertyName = "Memo";
            this.memoDataGridViewTextBoxColumn.HeaderText = "Memo";
            this.memoDataGridViewTextBoxColumn.Name = "memoDataGridViewTextBoxColumn";
            this.memoDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // cm
            // 
            this.cm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportCSVToolStripMenuItem});
            this.cm.Name = "cm";
            this.cm.Size = new System.Drawing.Size(136, 26);
            // 
            // exportCSVToolStripMenuItem
            // 
            this.exportCSVToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exportCSVToolStripMenuItem.Image")));
            this.exportCSVToolStripMenuItem.Name = "exportCSVToolStripMenuItem";
            this.exportCSVToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.exportCSVToolStripMenuItem.Text = "Export CSV";
            this.exportCSVToolStripMenuItem.Click += new System.EventHandler(this.exportCSVToolStripMenuItem_Click);
            // 
            // bs
            // 
            this.bs.DataMember = "ResultData";
            this.bs.DataSource = this.dataSet1;
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "DataSet1";
            this.dataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ttHistory
            // 
            this.SetupTitleLabel(this.ttHistory, "ttHistory", 372, 977, 8, "HISTORY");
            this.ttHistory.Click += new System.EventHandler(this.arLabel26_Click);
            // 
            // lbM2
            // 
            this.SetupTitleLabel(this.lbM2, "lbM2", 338, 977, 11, "INPUT BARCODE");
            this.lbM2.ForeColor = System.Drawing.Color.Gray;
            this.lbM2.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            // 
            // lbBCD2
            // 
            this.SetupBarcodeLabel(this.lbBCD2, "lbBCD2", 220, 7);
            // 
            // arLabel22
            // 
            this.SetupTitleLabel(this.arLabel22, "arLabel22", 186, 977, 6, "TAPE BARCODE");
            // 
            // lbM1
            // 
            this.SetupTitleLabel(this.lbM1, "lbM1", 152, 977, 10, "INPUT BARCODE");
            this.lbM1.ForeColor = System.Drawing.Color.Gray;
            this.lbM1.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            // 
            // lbBCD1
            // 
            this.SetupBarcodeLabel(this.lbBCD1, "lbBCD1", 34, 5);
            // 
            // arLabel20
            // 
            this.SetupTitleLabel(this.arLabel20, "arLabel20", 0, 977, 4, "LOT BARCODE");
            // 
            // tmSM
            // 
            this.tmSM.Interval = 20;
            this.tmSM.Tick += new System.EventHandler(this._MainLoop);
            // 
            // fMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(1264, 704);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panIOIn);
            this.Controls.Add(this.panIOO);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "fMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.__Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panIOO.ResumeLayout(false);
            this.panIOIn.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dv)).EndInit();
            this.cm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            this.bs.Sort = "StartTime Desc";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void SetupLabelDefaults(arCtl.arLabel label)
        {
            label.BackgroundImagePadding = new System.Windows.Forms.Padding(0);
            label.ColorTheme = arCtl.arLabel.eColorTheme.Custom;
            label.Enabled = false;
            label.Enabled2 = true;
            label.GradientEnable = true;
            label.GradientRepeatBG = false;
            label.MouseDownColor = System.Drawing.Color.Yellow;
            label.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            label.msg = null;
            label.ProgressColor1 = System.Drawing.Color.LightSkyBlue;
            label.ProgressColor2 = System.Drawing.Color.DeepSkyBlue;
            label.ProgressEnable = false;
            label.ProgressFont = new System.Drawing.Font("Consolas", 10F);
            label.ProgressForeColor = System.Drawing.Color.Black;
            label.ProgressMax = 100F;
            label.ProgressMin = 0F;
            label.ProgressPadding = new System.Windows.Forms.Padding(0);
            label.ProgressText = null;
            label.ProgressValue = 0F;
            label.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            label.Sign = "";
            label.SignAlign = System.Drawing.ContentAlignment.BottomRight;
            label.SignColor = System.Drawing.Color.Yellow;
            label.SignFont = new System.Drawing.Font("Consolas", 7F, System.Drawing.FontStyle.Italic);
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label.TextShadow = true;
            label.TextVisible = true;
        }

        private void SetupIOLabel(arCtl.arLabel label, string name, int x, int tabIndex)
        {
            SetupLabelDefaults(label);
            label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            label.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            label.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            label.BorderColorOver = System.Drawing.Color.Red;
            label.BorderSize = new System.Windows.Forms.Padding(0);
            label.Cursor = System.Windows.Forms.Cursors.Hand;
            label.Dock = System.Windows.Forms.DockStyle.Left;
            label.Font = new System.Drawing.Font("Consolas", 10F);
            label.ForeColor = System.Drawing.Color.LightGray;
            label.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            label.isButton = true;
            label.Location = new System.Drawing.Point(x, 0);
            label.Name = name;
            label.Size = new System.Drawing.Size(98, 34);
            label.TabIndex = tabIndex;
            label.Text = "--";
        }

        private void SetupCaptionLabel(arCtl.arLabel label, string name, int tabIndex, string text)
        {
            SetupLabelDefaults(label);
            label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(109)))), ((int)(((byte)(145)))));
            label.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(64)))), ((int)(((byte)(81)))));
            label.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            label.BorderColorOver = System.Drawing.Color.DarkBlue;
            label.BorderSize = new System.Windows.Forms.Padding(0);
            label.Cursor = System.Windows.Forms.Cursors.Hand;
            label.Dock = System.Windows.Forms.DockStyle.Left;
            label.Font = new System.Drawing.Font("Consolas", 12F);
            label.ForeColor = System.Drawing.Color.LightGray;
            label.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            label.isButton = true;
            label.Location = new System.Drawing.Point(132, 0);
            label.Name = name;
            label.Size = new System.Drawing.Size(74, 34);
            label.TabIndex = tabIndex;
            label.Text = text;
        }

        private void SetupStatusLabel(arCtl.arLabel label, string name, int x, int tabIndex, string text)
        {
            SetupLabelDefaults(label);
            label.BackColor = System.Drawing.Color.Gray;
            label.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            label.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            label.BorderColorOver = System.Drawing.Color.DarkBlue;
            label.BorderSize = new System.Windows.Forms.Padding(0);
            label.Cursor = System.Windows.Forms.Cursors.Hand;
            label.Dock = System.Windows.Forms.DockStyle.Left;
            label.Font = new System.Drawing.Font("Consolas", 12F);
            label.ForeColor = System.Drawing.Color.White;
            label.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            label.isButton = true;
            label.Location = new System.Drawing.Point(x, 0);
            label.Name = name;
            label.Size = new System.Drawing.Size(66, 34);
            label.TabIndex = tabIndex;
            label.Text = text;
        }

        private void SetupGroupLabel(arCtl.arLabel label, string name, int x, int tabIndex, string text)
        {
            SetupLabelDefaults(label);
            label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            label.BackColor2 = System.Drawing.Color.Gray;
            label.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            label.BorderColorOver = System.Drawing.Color.DarkBlue;
            label.BorderSize = new System.Windows.Forms.Padding(0, 0, 0, 3);
            label.Cursor = System.Windows.Forms.Cursors.Hand;
            label.Dock = System.Windows.Forms.DockStyle.Left;
            label.Font = new System.Drawing.Font("Consolas", 12F);
            label.ForeColor = System.Drawing.Color.LightGray;
            label.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            label.isButton = true;
            label.Location = new System.Drawing.Point(x, 0);
            label.Name = name;
            label.Size = new System.Drawing.Size(66, 34);
            label.TabIndex = tabIndex;
            label.Text = text;
        }

        private void SetupTitleLabel(arCtl.arLabel label, string name, int y, int width, int tabIndex, string text)
        {
            SetupLabelDefaults(label);
            label.BackColor = System.Drawing.Color.Gray;
            label.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            label.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            label.BorderColorOver = System.Drawing.Color.Red;
            label.BorderSize = new System.Windows.Forms.Padding(0, 0, 0, 4);
            label.Cursor = System.Windows.Forms.Cursors.Arrow;
            label.Dock = System.Windows.Forms.DockStyle.Top;
            label.Font = new System.Drawing.Font("Consolas", 12F);
            label.ForeColor = System.Drawing.Color.White;
            label.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            label.isButton = false;
            label.Location = new System.Drawing.Point(0, y);
            label.Name = name;
            label.Size = new System.Drawing.Size(width, 34);
            label.TabIndex = tabIndex;
            label.Text = text;
        }

        private void SetupBarcodeLabel(arCtl.arLabel label, string name, int y, int tabIndex)
        {
            SetupLabelDefaults(label);
            label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            label.BackColor2 = System.Drawing.Color.Gray;
            label.BorderColor = System.Drawing.Color.Black;
            label.BorderColorOver = System.Drawing.Color.Black;
            label.BorderSize = new System.Windows.Forms.Padding(0);
            label.Cursor = System.Windows.Forms.Cursors.Hand;
            label.Dock = System.Windows.Forms.DockStyle.Top;
            label.Font = new System.Drawing.Font("Consolas", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label.ForeColor = System.Drawing.Color.LightGray;
            label.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            label.isButton = true;
            label.Location = new System.Drawing.Point(0, y);
            label.Margin = new System.Windows.Forms.Padding(0);
            label.MouseDownColor = System.Drawing.Color.Gray;
            label.MouseOverColor = System.Drawing.Color.Gray;
            label.Name = name;
            label.Size = new System.Drawing.Size(977, 118);
            label.TabIndex = tabIndex;
            label.Text = "RM123456789-0 #3";
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btSetting;
        private System.Windows.Forms.DataGridViewTextBoxColumn mgDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn stripDataGridViewTextBoxColumn;
        private System.Windows.Forms.ToolStripButton btLogin;
        private System.Windows.Forms.ToolStripButton btHistory;
        private System.Windows.Forms.Timer tmDisplay;
        private System.Windows.Forms.ToolStripButton btLog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Panel panIOO;
        private System.Windows.Forms.Panel panIOIn;
        private arCtl.arLabel lbdo7;
        private arCtl.arLabel lbdo6;
        private arCtl.arLabel lbdo5;
        private arCtl.arLabel lbdo4;
        private arCtl.arLabel lbdo3;
        private arCtl.arLabel lbdo2;
        private arCtl.arLabel lbdo1;
        private arCtl.arLabel lbdo0;
        private arCtl.arLabel arLabel2;
        private arCtl.arLabel lbdi7;
        private arCtl.arLabel lbdi6;
        private arCtl.arLabel lbdi5;
        private arCtl.arLabel lbdi4;
        private arCtl.arLabel lbdi3;
        private arCtl.arLabel lbdi2;
        private arCtl.arLabel lbdi1;
        private arCtl.arLabel lbdi0;
        private arCtl.arLabel arLabel1;
        private arCtl.arLabel lbTime;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private arCtl.arLabel arLabel20;
        private arCtl.arLabel lbBCD1;
        private arCtl.arLabel arLabel22;
        private arCtl.arLabel lbBCD2;
        private arCtl.arLabel ttResult;
        private arCtl.arLabel lbResult;
        private arCtl.arLabel ttLog;
        private arCtl.arLabel ttHistory;
        private arCtl.LogTextBox logTextBox1;
        private arCtl.arDatagridView dv;
        private System.Windows.Forms.BindingSource bs;
        private DataSet1 dataSet1;
        private arCtl.arLabel sbDIO;
        private arCtl.arLabel sbBcd;
        private arCtl.arLabel arLabel30;
        private arCtl.arLabel arLabel29;
        private System.Windows.Forms.ToolStripButton btModel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripButton btClear;
        private System.Windows.Forms.Timer tmSM;
        private arCtl.arLabel lbSM;
        private arCtl.arLabel lbM1;
        private arCtl.arLabel lbM2;
        private System.Windows.Forms.DataGridViewTextBoxColumn startTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn lotDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn tapeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Input;
        private System.Windows.Forms.DataGridViewTextBoxColumn Output;
        private System.Windows.Forms.DataGridViewTextBoxColumn resultDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn memoDataGridViewTextBoxColumn;
        private System.Windows.Forms.ContextMenuStrip cm;
        private System.Windows.Forms.ToolStripMenuItem exportCSVToolStripMenuItem;
    }
}
