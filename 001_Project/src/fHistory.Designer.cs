namespace Project
{
    partial class fHistory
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fHistory));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btExport = new System.Windows.Forms.Button();
            this.dtED = new System.Windows.Forms.DateTimePicker();
            this.dtSD = new System.Windows.Forms.DateTimePicker();
            this.tbSearch = new System.Windows.Forms.ComboBox();
            this.btSearch = new System.Windows.Forms.Button();
            this.dv = new arCtl.arDatagridView();
            this.cm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.목록저장ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbiSearch = new System.Windows.Forms.TextBox();
            this.bsResult = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet1 = new Project.DataSet1();
            this.idxDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.assetDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.runTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.resultDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jobStartDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jobEndDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jobTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qRDataDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uRProgramNoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.visionCompleteDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.visionOffsetPXDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.visionOffsetPYDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.visionOffsetMXDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.visionOffsetMYDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.visionCaptureFileDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv)).BeginInit();
            this.cm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btExport);
            this.panel1.Controls.Add(this.dtED);
            this.panel1.Controls.Add(this.dtSD);
            this.panel1.Controls.Add(this.tbSearch);
            this.panel1.Controls.Add(this.btSearch);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(1043, 73);
            this.panel1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(207, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 18);
            this.label2.TabIndex = 14;
            this.label2.Text = "Search ";
            // 
            // btExport
            // 
            this.btExport.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btExport.Image = ((System.Drawing.Image)(resources.GetObject("btExport.Image")));
            this.btExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btExport.Location = new System.Drawing.Point(878, 8);
            this.btExport.Name = "btExport";
            this.btExport.Padding = new System.Windows.Forms.Padding(10, 0, 5, 0);
            this.btExport.Size = new System.Drawing.Size(145, 56);
            this.btExport.TabIndex = 10;
            this.btExport.Tag = "0";
            this.btExport.Text = "EXport (&S)";
            this.btExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btExport.UseVisualStyleBackColor = true;
            this.btExport.Click += new System.EventHandler(this.btExport_Click);
            // 
            // dtED
            // 
            this.dtED.Location = new System.Drawing.Point(8, 39);
            this.dtED.Name = "dtED";
            this.dtED.Size = new System.Drawing.Size(192, 26);
            this.dtED.TabIndex = 2;
            // 
            // dtSD
            // 
            this.dtSD.Location = new System.Drawing.Point(8, 10);
            this.dtSD.Name = "dtSD";
            this.dtSD.Size = new System.Drawing.Size(192, 26);
            this.dtSD.TabIndex = 1;
            // 
            // tbSearch
            // 
            this.tbSearch.Font = new System.Drawing.Font("Calibri", 12F);
            this.tbSearch.FormattingEnabled = true;
            this.tbSearch.Location = new System.Drawing.Point(207, 38);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(219, 27);
            this.tbSearch.TabIndex = 0;
            this.tbSearch.Tag = "0";
            // 
            // btSearch
            // 
            this.btSearch.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSearch.Image = ((System.Drawing.Image)(resources.GetObject("btSearch.Image")));
            this.btSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSearch.Location = new System.Drawing.Point(720, 8);
            this.btSearch.Name = "btSearch";
            this.btSearch.Padding = new System.Windows.Forms.Padding(10, 0, 5, 0);
            this.btSearch.Size = new System.Drawing.Size(155, 56);
            this.btSearch.TabIndex = 9;
            this.btSearch.Tag = "0";
            this.btSearch.Text = "Search (F5)";
            this.btSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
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
            this.dv.AutoGenerateColumns = false;
            this.dv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dv.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idxDataGridViewTextBoxColumn,
            this.assetDataGridViewTextBoxColumn,
            this.runTypeDataGridViewTextBoxColumn,
            this.resultDataGridViewTextBoxColumn,
            this.jobStartDataGridViewTextBoxColumn,
            this.jobEndDataGridViewTextBoxColumn,
            this.jobTimeDataGridViewTextBoxColumn,
            this.qRDataDataGridViewTextBoxColumn,
            this.uRProgramNoDataGridViewTextBoxColumn,
            this.visionCompleteDataGridViewCheckBoxColumn,
            this.visionOffsetPXDataGridViewTextBoxColumn,
            this.visionOffsetPYDataGridViewTextBoxColumn,
            this.visionOffsetMXDataGridViewTextBoxColumn,
            this.visionOffsetMYDataGridViewTextBoxColumn,
            this.visionCaptureFileDataGridViewTextBoxColumn,
            this.Message});
            this.dv.ContextMenuStrip = this.cm;
            this.dv.DataSource = this.bsResult;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dv.DefaultCellStyle = dataGridViewCellStyle1;
            this.dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dv.Location = new System.Drawing.Point(0, 73);
            this.dv.Name = "dv";
            this.dv.ReadOnly = true;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 9.75F);
            this.dv.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dv.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dv.Size = new System.Drawing.Size(1043, 406);
            this.dv.TabIndex = 2;
            // 
            // cm
            // 
            this.cm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.목록저장ToolStripMenuItem});
            this.cm.Name = "cm";
            this.cm.Size = new System.Drawing.Size(136, 26);
            // 
            // 목록저장ToolStripMenuItem
            // 
            this.목록저장ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("목록저장ToolStripMenuItem.Image")));
            this.목록저장ToolStripMenuItem.Name = "목록저장ToolStripMenuItem";
            this.목록저장ToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.목록저장ToolStripMenuItem.Text = "Export CSV";
            this.목록저장ToolStripMenuItem.Click += new System.EventHandler(this.목록저장ToolStripMenuItem_Click);
            // 
            // tbiSearch
            // 
            this.tbiSearch.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbiSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbiSearch.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.tbiSearch.Location = new System.Drawing.Point(0, 479);
            this.tbiSearch.Name = "tbiSearch";
            this.tbiSearch.Size = new System.Drawing.Size(1043, 26);
            this.tbiSearch.TabIndex = 3;
            this.tbiSearch.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbiSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbiSearch_KeyDown);
            // 
            // bsResult
            // 
            this.bsResult.DataMember = "ResultData";
            this.bsResult.DataSource = this.dataSet1;
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "DataSet1";
            this.dataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // idxDataGridViewTextBoxColumn
            // 
            this.idxDataGridViewTextBoxColumn.DataPropertyName = "idx";
            this.idxDataGridViewTextBoxColumn.HeaderText = "idx";
            this.idxDataGridViewTextBoxColumn.Name = "idxDataGridViewTextBoxColumn";
            this.idxDataGridViewTextBoxColumn.ReadOnly = true;
            this.idxDataGridViewTextBoxColumn.Width = 58;
            // 
            // assetDataGridViewTextBoxColumn
            // 
            this.assetDataGridViewTextBoxColumn.DataPropertyName = "Asset";
            this.assetDataGridViewTextBoxColumn.HeaderText = "Asset";
            this.assetDataGridViewTextBoxColumn.Name = "assetDataGridViewTextBoxColumn";
            this.assetDataGridViewTextBoxColumn.ReadOnly = true;
            this.assetDataGridViewTextBoxColumn.Width = 73;
            // 
            // runTypeDataGridViewTextBoxColumn
            // 
            this.runTypeDataGridViewTextBoxColumn.DataPropertyName = "runType";
            this.runTypeDataGridViewTextBoxColumn.HeaderText = "runType";
            this.runTypeDataGridViewTextBoxColumn.Name = "runTypeDataGridViewTextBoxColumn";
            this.runTypeDataGridViewTextBoxColumn.ReadOnly = true;
            this.runTypeDataGridViewTextBoxColumn.Width = 89;
            // 
            // resultDataGridViewTextBoxColumn
            // 
            this.resultDataGridViewTextBoxColumn.DataPropertyName = "result";
            this.resultDataGridViewTextBoxColumn.HeaderText = "result";
            this.resultDataGridViewTextBoxColumn.Name = "resultDataGridViewTextBoxColumn";
            this.resultDataGridViewTextBoxColumn.ReadOnly = true;
            this.resultDataGridViewTextBoxColumn.Width = 75;
            // 
            // jobStartDataGridViewTextBoxColumn
            // 
            this.jobStartDataGridViewTextBoxColumn.DataPropertyName = "JobStart";
            this.jobStartDataGridViewTextBoxColumn.HeaderText = "JobStart";
            this.jobStartDataGridViewTextBoxColumn.Name = "jobStartDataGridViewTextBoxColumn";
            this.jobStartDataGridViewTextBoxColumn.ReadOnly = true;
            this.jobStartDataGridViewTextBoxColumn.Width = 89;
            // 
            // jobEndDataGridViewTextBoxColumn
            // 
            this.jobEndDataGridViewTextBoxColumn.DataPropertyName = "JobEnd";
            this.jobEndDataGridViewTextBoxColumn.HeaderText = "JobEnd";
            this.jobEndDataGridViewTextBoxColumn.Name = "jobEndDataGridViewTextBoxColumn";
            this.jobEndDataGridViewTextBoxColumn.ReadOnly = true;
            this.jobEndDataGridViewTextBoxColumn.Width = 83;
            // 
            // jobTimeDataGridViewTextBoxColumn
            // 
            this.jobTimeDataGridViewTextBoxColumn.DataPropertyName = "JobTime";
            this.jobTimeDataGridViewTextBoxColumn.HeaderText = "JobTime";
            this.jobTimeDataGridViewTextBoxColumn.Name = "jobTimeDataGridViewTextBoxColumn";
            this.jobTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.jobTimeDataGridViewTextBoxColumn.Width = 91;
            // 
            // qRDataDataGridViewTextBoxColumn
            // 
            this.qRDataDataGridViewTextBoxColumn.DataPropertyName = "QR_Data";
            this.qRDataDataGridViewTextBoxColumn.HeaderText = "QR_Data";
            this.qRDataDataGridViewTextBoxColumn.Name = "qRDataDataGridViewTextBoxColumn";
            this.qRDataDataGridViewTextBoxColumn.ReadOnly = true;
            this.qRDataDataGridViewTextBoxColumn.Width = 92;
            // 
            // uRProgramNoDataGridViewTextBoxColumn
            // 
            this.uRProgramNoDataGridViewTextBoxColumn.DataPropertyName = "UR_ProgramNo";
            this.uRProgramNoDataGridViewTextBoxColumn.HeaderText = "UR_ProgramNo";
            this.uRProgramNoDataGridViewTextBoxColumn.Name = "uRProgramNoDataGridViewTextBoxColumn";
            this.uRProgramNoDataGridViewTextBoxColumn.ReadOnly = true;
            this.uRProgramNoDataGridViewTextBoxColumn.Width = 133;
            // 
            // visionCompleteDataGridViewCheckBoxColumn
            // 
            this.visionCompleteDataGridViewCheckBoxColumn.DataPropertyName = "Vision_Complete";
            this.visionCompleteDataGridViewCheckBoxColumn.HeaderText = "Vision_Complete";
            this.visionCompleteDataGridViewCheckBoxColumn.Name = "visionCompleteDataGridViewCheckBoxColumn";
            this.visionCompleteDataGridViewCheckBoxColumn.ReadOnly = true;
            this.visionCompleteDataGridViewCheckBoxColumn.Width = 127;
            // 
            // visionOffsetPXDataGridViewTextBoxColumn
            // 
            this.visionOffsetPXDataGridViewTextBoxColumn.DataPropertyName = "Vision_OffsetPX";
            this.visionOffsetPXDataGridViewTextBoxColumn.HeaderText = "Vision_OffsetPX";
            this.visionOffsetPXDataGridViewTextBoxColumn.Name = "visionOffsetPXDataGridViewTextBoxColumn";
            this.visionOffsetPXDataGridViewTextBoxColumn.ReadOnly = true;
            this.visionOffsetPXDataGridViewTextBoxColumn.Width = 139;
            // 
            // visionOffsetPYDataGridViewTextBoxColumn
            // 
            this.visionOffsetPYDataGridViewTextBoxColumn.DataPropertyName = "Vision_OffsetPY";
            this.visionOffsetPYDataGridViewTextBoxColumn.HeaderText = "Vision_OffsetPY";
            this.visionOffsetPYDataGridViewTextBoxColumn.Name = "visionOffsetPYDataGridViewTextBoxColumn";
            this.visionOffsetPYDataGridViewTextBoxColumn.ReadOnly = true;
            this.visionOffsetPYDataGridViewTextBoxColumn.Width = 138;
            // 
            // visionOffsetMXDataGridViewTextBoxColumn
            // 
            this.visionOffsetMXDataGridViewTextBoxColumn.DataPropertyName = "Vision_OffsetMX";
            this.visionOffsetMXDataGridViewTextBoxColumn.HeaderText = "Vision_OffsetMX";
            this.visionOffsetMXDataGridViewTextBoxColumn.Name = "visionOffsetMXDataGridViewTextBoxColumn";
            this.visionOffsetMXDataGridViewTextBoxColumn.ReadOnly = true;
            this.visionOffsetMXDataGridViewTextBoxColumn.Width = 143;
            // 
            // visionOffsetMYDataGridViewTextBoxColumn
            // 
            this.visionOffsetMYDataGridViewTextBoxColumn.DataPropertyName = "Vision_OffsetMY";
            this.visionOffsetMYDataGridViewTextBoxColumn.HeaderText = "Vision_OffsetMY";
            this.visionOffsetMYDataGridViewTextBoxColumn.Name = "visionOffsetMYDataGridViewTextBoxColumn";
            this.visionOffsetMYDataGridViewTextBoxColumn.ReadOnly = true;
            this.visionOffsetMYDataGridViewTextBoxColumn.Width = 142;
            // 
            // visionCaptureFileDataGridViewTextBoxColumn
            // 
            this.visionCaptureFileDataGridViewTextBoxColumn.DataPropertyName = "Vision_CaptureFile";
            this.visionCaptureFileDataGridViewTextBoxColumn.HeaderText = "Vision_CaptureFile";
            this.visionCaptureFileDataGridViewTextBoxColumn.Name = "visionCaptureFileDataGridViewTextBoxColumn";
            this.visionCaptureFileDataGridViewTextBoxColumn.ReadOnly = true;
            this.visionCaptureFileDataGridViewTextBoxColumn.Width = 157;
            // 
            // Message
            // 
            this.Message.DataPropertyName = "Message";
            this.Message.HeaderText = "Message";
            this.Message.Name = "Message";
            this.Message.ReadOnly = true;
            this.Message.Width = 93;
            // 
            // fHistory
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1043, 505);
            this.Controls.Add(this.dv);
            this.Controls.Add(this.tbiSearch);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "fHistory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data History";
            this.Load += new System.EventHandler(this.fHistory_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv)).EndInit();
            this.cm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private arCtl.arDatagridView dv;
        private System.Windows.Forms.BindingSource bsResult;
        private DataSet1 dataSet1;
        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.ComboBox tbSearch;
        private System.Windows.Forms.DateTimePicker dtSD;
        private System.Windows.Forms.DateTimePicker dtED;
        private System.Windows.Forms.TextBox tbiSearch;
        private System.Windows.Forms.Button btExport;
        private System.Windows.Forms.ContextMenuStrip cm;
        private System.Windows.Forms.ToolStripMenuItem 목록저장ToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn startTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn slotDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn sIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn vLotDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn vNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn qtyDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn userNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn idxDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn assetDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn runTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn resultDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn jobStartDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn jobEndDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn jobTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn qRDataDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn uRProgramNoDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn visionCompleteDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn visionOffsetPXDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn visionOffsetPYDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn visionOffsetMXDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn visionOffsetMYDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn visionCaptureFileDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Message;
    }
}
