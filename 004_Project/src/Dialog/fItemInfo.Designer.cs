namespace Project.Dialog
{
    partial class fItemInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent( )
        {
            this.components = new System.ComponentModel.Container( );
            System.Windows.Forms.DataGridViewCellStyle qtyStyle = new System.Windows.Forms.DataGridViewCellStyle( );
            System.Windows.Forms.DataGridViewCellStyle historyDefaultStyle = new System.Windows.Forms.DataGridViewCellStyle( );
            System.Windows.Forms.DataGridViewCellStyle historyRowsStyle = new System.Windows.Forms.DataGridViewCellStyle( );
            System.Windows.Forms.DataGridViewCellStyle cmdStyle = new System.Windows.Forms.DataGridViewCellStyle( );
            System.Windows.Forms.DataGridViewCellStyle timeStyle = new System.Windows.Forms.DataGridViewCellStyle( );
            System.Windows.Forms.DataGridViewCellStyle historyQtyStyle = new System.Windows.Forms.DataGridViewCellStyle( );
            System.Windows.Forms.DataGridViewCellStyle userStyle = new System.Windows.Forms.DataGridViewCellStyle( );
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( fItemInfo ) );
            this.groupBox2 = new System.Windows.Forms.GroupBox( );
            this.dv = new arCtl.arDatagridView( );
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn( );
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn( );
            this._itemname = new System.Windows.Forms.DataGridViewTextBoxColumn( );
            this._itemmodel = new System.Windows.Forms.DataGridViewTextBoxColumn( );
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn( );
            this.bs = new System.Windows.Forms.BindingSource( this.components );
            this.dataSet1 = new Project.DataSet1( );
            this.btInut = new System.Windows.Forms.Button( );
            this.btO = new System.Windows.Forms.Button( );
            this.btCLose = new System.Windows.Forms.Button( );
            this.btRe = new System.Windows.Forms.Button( );
            this.btOpen = new System.Windows.Forms.Button( );
            this.groupBox3 = new System.Windows.Forms.GroupBox( );
            this.arDatagridView1 = new arCtl.arDatagridView( );
            this.cmdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn( );
            this.startTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn( );
            this.sIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn( );
            this.vLotDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn( );
            this.itemDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn( );
            this.qtyDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn( );
            this.userNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn( );
            this.bsResult = new System.Windows.Forms.BindingSource( this.components );
            this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
            this.groupBox2.SuspendLayout( );
            ( (System.ComponentModel.ISupportInitialize)( this.dv ) ).BeginInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.bs ) ).BeginInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.dataSet1 ) ).BeginInit( );
            this.groupBox3.SuspendLayout( );
            ( (System.ComponentModel.ISupportInitialize)( this.arDatagridView1 ) ).BeginInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.bsResult ) ).BeginInit( );
            this.SuspendLayout( );
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add( this.dv );
            this.groupBox2.Location = new System.Drawing.Point( 12, 12 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding( 10, 3, 10, 5 );
            this.groupBox2.Size = new System.Drawing.Size( 816, 171 );
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ITEM LIST";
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
            this.dv.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this._itemname,
            this._itemmodel,
            this.dataGridViewTextBoxColumn5} );
            this.dv.DataSource = this.bs;
            this.dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dv.Location = new System.Drawing.Point( 10, 27 );
            this.dv.Name = "dv";
            this.dv.ReadOnly = true;
            this.dv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dv.Size = new System.Drawing.Size( 796, 139 );
            this.dv.TabIndex = 1;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "UID";
            this.dataGridViewTextBoxColumn3.HeaderText = "SID";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 62;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "VLot";
            this.dataGridViewTextBoxColumn4.HeaderText = "VLot";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 70;
            // 
            // _itemname
            // 
            this._itemname.DataPropertyName = "_itemname";
            this._itemname.HeaderText = "Item";
            this._itemname.Name = "_itemname";
            this._itemname.ReadOnly = true;
            this._itemname.Width = 71;
            // 
            // _itemmodel
            // 
            this._itemmodel.DataPropertyName = "_itemmodel";
            this._itemmodel.HeaderText = "Model";
            this._itemmodel.Name = "_itemmodel";
            this._itemmodel.ReadOnly = true;
            this._itemmodel.Width = 84;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Qty";
            qtyStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            qtyStyle.Format = "n0";
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = qtyStyle;
            this.dataGridViewTextBoxColumn5.HeaderText = "Qty";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 63;
            // 
            // bs
            // 
            this.bs.DataMember = "Inventory";
            this.bs.DataSource = this.dataSet1;
            this.bs.Filter = "isnull(qty,0) <> 0";
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "DataSet1";
            this.dataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btInut
            // 
            this.btInut.Enabled = false;
            this.btInut.Location = new System.Drawing.Point( 12, 438 );
            this.btInut.Name = "btInut";
            this.btInut.Size = new System.Drawing.Size( 71, 46 );
            this.btInut.TabIndex = 3;
            this.btInut.Text = "IN";
            this.toolTip1.SetToolTip( this.btInut, "Run Input" );
            this.btInut.UseVisualStyleBackColor = true;
            this.btInut.Click += new System.EventHandler( this.btInut_Click );
            // 
            // btO
            // 
            this.btO.Enabled = false;
            this.btO.Location = new System.Drawing.Point( 87, 438 );
            this.btO.Name = "btO";
            this.btO.Size = new System.Drawing.Size( 71, 46 );
            this.btO.TabIndex = 4;
            this.btO.Text = "OUT";
            this.toolTip1.SetToolTip( this.btO, "Run Output" );
            this.btO.UseVisualStyleBackColor = true;
            this.btO.Click += new System.EventHandler( this.btO_Click );
            // 
            // btCLose
            // 
            this.btCLose.Location = new System.Drawing.Point( 675, 438 );
            this.btCLose.Name = "btCLose";
            this.btCLose.Size = new System.Drawing.Size( 154, 46 );
            this.btCLose.TabIndex = 5;
            this.btCLose.Text = "CLOSE";
            this.toolTip1.SetToolTip( this.btCLose, "Close window" );
            this.btCLose.UseVisualStyleBackColor = true;
            this.btCLose.Click += new System.EventHandler( this.btCLose_Click );
            // 
            // btRe
            // 
            this.btRe.Enabled = false;
            this.btRe.Location = new System.Drawing.Point( 162, 438 );
            this.btRe.Name = "btRe";
            this.btRe.Size = new System.Drawing.Size( 71, 46 );
            this.btRe.TabIndex = 6;
            this.btRe.Text = "RE.IN";
            this.toolTip1.SetToolTip( this.btRe, "Run Re.Input" );
            this.btRe.UseVisualStyleBackColor = true;
            this.btRe.Click += new System.EventHandler( this.btRe_Click );
            // 
            // btOpen
            // 
            this.btOpen.Location = new System.Drawing.Point( 579, 438 );
            this.btOpen.Name = "btOpen";
            this.btOpen.Size = new System.Drawing.Size( 90, 46 );
            this.btOpen.TabIndex = 7;
            this.btOpen.Text = "OPEN";
            this.toolTip1.SetToolTip( this.btOpen, "Open Slot" );
            this.btOpen.UseVisualStyleBackColor = true;
            this.btOpen.Click += new System.EventHandler( this.btOpen_Click );
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add( this.arDatagridView1 );
            this.groupBox3.Location = new System.Drawing.Point( 12, 186 );
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding( 10, 3, 10, 5 );
            this.groupBox3.Size = new System.Drawing.Size( 816, 246 );
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "HISTORY";
            // 
            // arDatagridView1
            // 
            this.arDatagridView1.A_DelCurrentCell = true;
            this.arDatagridView1.A_EnterToTab = true;
            this.arDatagridView1.A_KoreanField = null;
            this.arDatagridView1.A_UpperField = null;
            this.arDatagridView1.A_ViewRownumOnHeader = true;
            this.arDatagridView1.AllowUserToAddRows = false;
            this.arDatagridView1.AllowUserToDeleteRows = false;
            this.arDatagridView1.AutoGenerateColumns = false;
            this.arDatagridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.arDatagridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.arDatagridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.arDatagridView1.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.cmdDataGridViewTextBoxColumn,
            this.startTimeDataGridViewTextBoxColumn,
            this.sIDDataGridViewTextBoxColumn,
            this.vLotDataGridViewTextBoxColumn,
            this.itemDataGridViewTextBoxColumn,
            this.qtyDataGridViewTextBoxColumn,
            this.userNameDataGridViewTextBoxColumn} );
            this.arDatagridView1.DataSource = this.bsResult;
            historyDefaultStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            historyDefaultStyle.BackColor = System.Drawing.SystemColors.Window;
            historyDefaultStyle.Font = new System.Drawing.Font( "Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            historyDefaultStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            historyDefaultStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            historyDefaultStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            historyDefaultStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.arDatagridView1.DefaultCellStyle = historyDefaultStyle;
            this.arDatagridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.arDatagridView1.Location = new System.Drawing.Point( 10, 27 );
            this.arDatagridView1.Name = "arDatagridView1";
            this.arDatagridView1.ReadOnly = true;
            historyRowsStyle.Font = new System.Drawing.Font( "Calibri", 9.75F );
            this.arDatagridView1.RowsDefaultCellStyle = historyRowsStyle;
            this.arDatagridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font( "Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.arDatagridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.arDatagridView1.Size = new System.Drawing.Size( 796, 214 );
            this.arDatagridView1.TabIndex = 3;
            // 
            // cmdDataGridViewTextBoxColumn
            // 
            this.cmdDataGridViewTextBoxColumn.DataPropertyName = "Cmd";
            cmdStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cmdDataGridViewTextBoxColumn.DefaultCellStyle = cmdStyle;
            this.cmdDataGridViewTextBoxColumn.HeaderText = "Type";
            this.cmdDataGridViewTextBoxColumn.Name = "cmdDataGridViewTextBoxColumn";
            this.cmdDataGridViewTextBoxColumn.ReadOnly = true;
            this.cmdDataGridViewTextBoxColumn.Width = 77;
            // 
            // startTimeDataGridViewTextBoxColumn
            // 
            this.startTimeDataGridViewTextBoxColumn.DataPropertyName = "StartTime";
            timeStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            timeStyle.Format = "yy-MM-dd HH:mm:ss";
            this.startTimeDataGridViewTextBoxColumn.DefaultCellStyle = timeStyle;
            this.startTimeDataGridViewTextBoxColumn.HeaderText = "Time";
            this.startTimeDataGridViewTextBoxColumn.Name = "startTimeDataGridViewTextBoxColumn";
            this.startTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.startTimeDataGridViewTextBoxColumn.Width = 78;
            // 
            // sIDDataGridViewTextBoxColumn
            // 
            this.sIDDataGridViewTextBoxColumn.DataPropertyName = "SID";
            this.sIDDataGridViewTextBoxColumn.HeaderText = "SID";
            this.sIDDataGridViewTextBoxColumn.Name = "sIDDataGridViewTextBoxColumn";
            this.sIDDataGridViewTextBoxColumn.ReadOnly = true;
            this.sIDDataGridViewTextBoxColumn.Width = 68;
            // 
            // vLotDataGridViewTextBoxColumn
            // 
            this.vLotDataGridViewTextBoxColumn.DataPropertyName = "VLot";
            this.vLotDataGridViewTextBoxColumn.HeaderText = "VLot";
            this.vLotDataGridViewTextBoxColumn.Name = "vLotDataGridViewTextBoxColumn";
            this.vLotDataGridViewTextBoxColumn.ReadOnly = true;
            this.vLotDataGridViewTextBoxColumn.Width = 76;
            // 
            // itemDataGridViewTextBoxColumn
            // 
            this.itemDataGridViewTextBoxColumn.DataPropertyName = "Item";
            this.itemDataGridViewTextBoxColumn.HeaderText = "Item";
            this.itemDataGridViewTextBoxColumn.Name = "itemDataGridViewTextBoxColumn";
            this.itemDataGridViewTextBoxColumn.ReadOnly = true;
            this.itemDataGridViewTextBoxColumn.Width = 77;
            // 
            // qtyDataGridViewTextBoxColumn
            // 
            this.qtyDataGridViewTextBoxColumn.DataPropertyName = "Qty";
            historyQtyStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            historyQtyStyle.Format = "N0";
            this.qtyDataGridViewTextBoxColumn.DefaultCellStyle = historyQtyStyle;
            this.qtyDataGridViewTextBoxColumn.HeaderText = "Qty";
            this.qtyDataGridViewTextBoxColumn.Name = "qtyDataGridViewTextBoxColumn";
            this.qtyDataGridViewTextBoxColumn.ReadOnly = true;
            this.qtyDataGridViewTextBoxColumn.Width = 69;
            // 
            // userNameDataGridViewTextBoxColumn
            // 
            this.userNameDataGridViewTextBoxColumn.DataPropertyName = "UserName";
            userStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.userNameDataGridViewTextBoxColumn.DefaultCellStyle = userStyle;
            this.userNameDataGridViewTextBoxColumn.HeaderText = "User";
            this.userNameDataGridViewTextBoxColumn.Name = "userNameDataGridViewTextBoxColumn";
            this.userNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.userNameDataGridViewTextBoxColumn.Width = 77;
            // 
            // bsResult
            // 
            this.bsResult.DataMember = "ResultData";
            this.bsResult.DataSource = this.dataSet1;
            this.bsResult.Filter = "";
            // 
            // fItemInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size( 840, 493 );
            this.Controls.Add( this.groupBox3 );
            this.Controls.Add( this.btOpen );
            this.Controls.Add( this.btRe );
            this.Controls.Add( this.btCLose );
            this.Controls.Add( this.btO );
            this.Controls.Add( this.btInut );
            this.Controls.Add( this.groupBox2 );
            this.Font = new System.Drawing.Font( "Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fItemInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Slot Information";
            this.Load += new System.EventHandler( this.__Load );
            this.groupBox2.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.dv ) ).EndInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.bs ) ).EndInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.dataSet1 ) ).EndInit( );
            this.groupBox3.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.arDatagridView1 ) ).EndInit( );
            ( (System.ComponentModel.ISupportInitialize)( this.bsResult ) ).EndInit( );
            this.bsResult.Sort = "StartTime Desc";
            this.ResumeLayout( false );
        }

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btInut;
        private System.Windows.Forms.Button btO;
        private System.Windows.Forms.Button btCLose;
        private System.Windows.Forms.Button btRe;
        private System.Windows.Forms.Button btOpen;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.BindingSource bs;
        private DataSet1 dataSet1;
        private arCtl.arDatagridView dv;
        private System.Windows.Forms.BindingSource bsResult;
        private arCtl.arDatagridView arDatagridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn cmdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn startTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn vLotDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn qtyDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn userNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn _itemname;
        private System.Windows.Forms.DataGridViewTextBoxColumn _itemmodel;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
