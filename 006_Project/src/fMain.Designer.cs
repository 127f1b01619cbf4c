namespace Project
{
    partial class fMain
    {
        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// Builds the main window: the title bar (panTopMenu), the menu (panTop), the status bar
        /// (panBot), the I/O and counter column (panRight) and the result, QR code and log area
        /// (panMain).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmDisplay = new System.Windows.Forms.Timer(this.components);
            this.tmSM = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bw = new System.ComponentModel.BackgroundWorker();
            this.dataSet1 = new Project.DataSet1();
            this.cmVision = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearShapeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clerROIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panTopMenu = new arCtl.arPanel();
            this.arLabel1 = new arCtl.arLabel();
            this.arLabel6 = new arCtl.arLabel();
            this.arLabel5 = new arCtl.arLabel();
            this.arLabel4 = new arCtl.arLabel();
            this.panTop = new System.Windows.Forms.Panel();
            this.btModel = new arCtl.arLabel();
            this.btSetting = new arCtl.arLabel();
            this.btHistory = new arCtl.arLabel();
            this.btLog = new arCtl.arLabel();
            this.btReset = new arCtl.arLabel();
            this.btLogin = new arCtl.arLabel();
            this.btExit = new arCtl.arLabel();
            this.panBot = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.arLabel14 = new arCtl.arLabel();
            this.sbDIO = new arCtl.arLabel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.arLabel10 = new arCtl.arLabel();
            this.sbBCD = new arCtl.arLabel();
            this.panel16 = new System.Windows.Forms.Panel();
            this.sbBWRun = new arCtl.arLabel();
            this.lbTime = new arCtl.arLabel();
            this.panRight = new arCtl.arPanel();
            this.panIOI = new System.Windows.Forms.Panel();
            this.arLabel7 = new arCtl.arLabel();
            this.panIOO = new System.Windows.Forms.Panel();
            this.arLabel8 = new arCtl.arLabel();
            this.panel10 = new arCtl.arPanel();
            this.arLabel30 = new arCtl.arLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbCntOK = new arCtl.arLabel();
            this.lbCntNG = new arCtl.arLabel();
            this.lbCntLERR = new arCtl.arLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panMain = new arCtl.arPanel();
            this.panSt = new arCtl.arPanel();
            this.arLabel27 = new arCtl.arLabel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.lbResult = new arCtl.arLabel();
            this.panel13 = new arCtl.arPanel();
            this.arLabel37 = new arCtl.arLabel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.lbQrData = new arCtl.arLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.arLabel39 = new arCtl.arLabel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.rtLog = new arCtl.LogTextBox();
            this.lbpi0 = new arCtl.arLabel();
            this.lbpi1 = new arCtl.arLabel();
            this.lbpi2 = new arCtl.arLabel();
            this.lbpi3 = new arCtl.arLabel();
            this.lbpi4 = new arCtl.arLabel();
            this.lbpi5 = new arCtl.arLabel();
            this.lbpi6 = new arCtl.arLabel();
            this.lbpi7 = new arCtl.arLabel();
            this.lbpo0 = new arCtl.arLabel();
            this.lbpo1 = new arCtl.arLabel();
            this.lbpo2 = new arCtl.arLabel();
            this.lbpo3 = new arCtl.arLabel();
            this.lbpo4 = new arCtl.arLabel();
            this.lbpo5 = new arCtl.arLabel();
            this.lbpo6 = new arCtl.arLabel();
            this.lbpo7 = new arCtl.arLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            this.SuspendLayout();
            //
            // tmDisplay, tmSM
            //
            this.tmDisplay.Interval = 500;
            this.tmDisplay.Tick += new System.EventHandler(this.tmDisplay_Tick);
            this.tmSM.Interval = 20;
            this.tmSM.Tick += new System.EventHandler(this._MainLoop);
            //
            // dataSet1
            //
            this.dataSet1.DataSetName = "DataSet1";
            //
            // cmVision
            //
            this.saveImageToolStripMenuItem.Text = "Save Image";
            this.clearShapeToolStripMenuItem.Text = "Clear Shape";
            this.clerROIToolStripMenuItem.Text = "Clear ROI";
            this.testToolStripMenuItem.Text = "Test";
            this.debugToolStripMenuItem.Text = "Debug";
            this.cmVision.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveImageToolStripMenuItem, this.clearShapeToolStripMenuItem, this.clerROIToolStripMenuItem,
            this.testToolStripMenuItem, this.debugToolStripMenuItem});
            //
            // panTopMenu: the title bar (drag, double-click, MIN and MAX)
            //
            this.panTopMenu.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.panTopMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTopMenu.ForeColor = System.Drawing.Color.White;
            this.panTopMenu.Height = 30;
            this.panTopMenu.Padding = new System.Windows.Forms.Padding(200, 0, 0, 0);
            this.panTopMenu.DoubleClick += new System.EventHandler(this.panTopMenu_DoubleClick);
            this.arLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.arLabel1.Text = "QR STATION";
            this.arLabel1.Width = 200;
            this.arLabel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.arLabel6.Width = 10;
            this.arLabel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.arLabel5.Text = "MIN";
            this.arLabel5.Width = 50;
            this.arLabel5.Click += new System.EventHandler(this.arLabel5_Click_1);
            this.arLabel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.arLabel4.Text = "MAX";
            this.arLabel4.Width = 50;
            this.arLabel4.Click += new System.EventHandler(this.arLabel4_Click_2);
            this.panTopMenu.Controls.Add(this.arLabel5);
            this.panTopMenu.Controls.Add(this.arLabel4);
            this.panTopMenu.Controls.Add(this.arLabel6);
            this.panTopMenu.Controls.Add(this.arLabel1);
            //
            // panTop: the menu
            //
            this.panTop.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Height = 50;
            this.btModel.Click += new System.EventHandler(this.btModel_Click);
            this.btSetting.Click += new System.EventHandler(this.arLabel6_Click);
            this.btHistory.Text = "HISTORY";
            this.btHistory.Click += new System.EventHandler(this.btHistory_Click_1);
            this.btLog.Text = "LOG";
            this.btLog.Click += new System.EventHandler(this.btLog_Click);
            this.btReset.Text = "RESET";
            this.btReset.Click += new System.EventHandler(this.arLabel2_Click);
            this.btLogin.Text = "LOGIN";
            this.btExit.Dock = System.Windows.Forms.DockStyle.Right;
            this.btExit.Click += new System.EventHandler(this.arLabel3_Click_2);
            foreach (arCtl.arLabel bt in new arCtl.arLabel[] { this.btLogin, this.btReset, this.btLog, this.btHistory, this.btSetting, this.btModel })
            {
                bt.Dock = System.Windows.Forms.DockStyle.Left;
                this.panTop.Controls.Add(bt);
            }
            this.panTop.Controls.Add(this.btExit);
            //
            // panBot: the status bar
            //
            this.panBot.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.panBot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBot.Height = 26;
            this.arLabel14.Dock = System.Windows.Forms.DockStyle.Left;
            this.arLabel14.Text = "DIO";
            this.arLabel14.Width = 40;
            this.sbDIO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sbDIO.Text = "USB-4761";
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Width = 160;
            this.panel4.Controls.Add(this.sbDIO);
            this.panel4.Controls.Add(this.arLabel14);
            this.arLabel10.Dock = System.Windows.Forms.DockStyle.Left;
            this.arLabel10.Text = "BCD";
            this.arLabel10.Width = 40;
            this.sbBCD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sbBCD.Text = "BARCODE";
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Width = 160;
            this.panel5.Controls.Add(this.sbBCD);
            this.panel5.Controls.Add(this.arLabel10);
            this.sbBWRun.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sbBWRun.Text = "BW";
            this.panel16.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel16.Width = 60;
            this.panel16.Controls.Add(this.sbBWRun);
            this.lbTime.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbTime.Width = 160;
            this.panBot.Controls.Add(this.panel16);
            this.panBot.Controls.Add(this.panel5);
            this.panBot.Controls.Add(this.panel4);
            this.panBot.Controls.Add(this.lbTime);
            //
            // panRight: inputs, outputs and counters
            //
            this.panRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panRight.Width = 300;
            this.arLabel7.Text = "INPUT";
            this.arLabel8.Text = "OUTPUT";
            this.panIOI.Dock = System.Windows.Forms.DockStyle.Top;
            this.panIOI.Height = 70;
            this.panIOO.Dock = System.Windows.Forms.DockStyle.Top;
            this.panIOO.Height = 70;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Height = 10;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Height = 10;
            arCtl.arLabel[][] pins = { new arCtl.arLabel[] { this.arLabel7, this.lbpi0, this.lbpi1, this.lbpi2, this.lbpi3, this.lbpi4, this.lbpi5, this.lbpi6, this.lbpi7 },
                                       new arCtl.arLabel[] { this.arLabel8, this.lbpo0, this.lbpo1, this.lbpo2, this.lbpo3, this.lbpo4, this.lbpo5, this.lbpo6, this.lbpo7 } };
            for (int r = 0; r < 2; r++)
            {
                for (int i = 0; i < 9; i++)
                {
                    arCtl.arLabel lb = pins[r][i];
                    lb.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
                    lb.BorderColor = System.Drawing.Color.Black;
                    lb.BorderSize = new System.Windows.Forms.Padding(1);
                    lb.Bounds = i == 0 ? new System.Drawing.Rectangle(0, 0, 296, 30) : new System.Drawing.Rectangle((i - 1) * 37, 32, 35, 35);
                    (r == 0 ? this.panIOI : this.panIOO).Controls.Add(lb);
                }
            }
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Height = 130;
            this.arLabel30.Dock = System.Windows.Forms.DockStyle.Top;
            this.arLabel30.Text = "COUNT (OK / NG / ERR)";
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.lbCntOK.ForeColor = System.Drawing.Color.Lime;
            this.lbCntNG.ForeColor = System.Drawing.Color.Red;
            this.lbCntLERR.ForeColor = System.Drawing.Color.Orange;
            foreach (arCtl.arLabel lb in new arCtl.arLabel[] { this.lbCntOK, this.lbCntNG, this.lbCntLERR })
            {
                lb.Dock = System.Windows.Forms.DockStyle.Fill;
                lb.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
                lb.Text = "0";
                this.tableLayoutPanel1.Controls.Add(lb);
            }
            this.panel10.Controls.Add(this.tableLayoutPanel1);
            this.panel10.Controls.Add(this.arLabel30);
            this.panRight.Controls.Add(this.panel10);
            this.panRight.Controls.Add(this.panel2);
            this.panRight.Controls.Add(this.panIOO);
            this.panRight.Controls.Add(this.panel1);
            this.panRight.Controls.Add(this.panIOI);
            //
            // panMain: result, QR code and the log
            //
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panSt.Dock = System.Windows.Forms.DockStyle.Top;
            this.panSt.Height = 100;
            this.arLabel27.Dock = System.Windows.Forms.DockStyle.Left;
            this.arLabel27.Text = "RESULT";
            this.arLabel27.Width = 120;
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbResult.Font = new System.Drawing.Font("Tahoma", 36F, System.Drawing.FontStyle.Bold);
            this.lbResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panel9.Controls.Add(this.lbResult);
            this.panSt.Controls.Add(this.panel9);
            this.panSt.Controls.Add(this.arLabel27);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Height = 50;
            this.arLabel37.Dock = System.Windows.Forms.DockStyle.Left;
            this.arLabel37.Text = "QR DATA";
            this.arLabel37.Width = 120;
            this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbQrData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbQrData.Font = new System.Drawing.Font("Tahoma", 16F);
            this.panel12.Controls.Add(this.lbQrData);
            this.panel13.Controls.Add(this.panel12);
            this.panel13.Controls.Add(this.arLabel37);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Height = 10;
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.arLabel39.Dock = System.Windows.Forms.DockStyle.Top;
            this.arLabel39.Text = "LOG";
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtLog.BackColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.rtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtLog.Font = new System.Drawing.Font("Consolas", 9F);
            this.rtLog.EnableGubunColor = true;
            this.rtLog.DateFormat = "HH:mm:ss";
            this.panel6.Controls.Add(this.rtLog);
            this.panel11.Controls.Add(this.panel6);
            this.panel11.Controls.Add(this.arLabel39);
            this.panMain.Controls.Add(this.panel11);
            this.panMain.Controls.Add(this.panel3);
            this.panMain.Controls.Add(this.panel13);
            this.panMain.Controls.Add(this.panSt);
            //
            // arLabels: plain labels with white text; the menu ones are buttons
            //
            var todo = new System.Collections.Generic.Queue<System.Windows.Forms.Control>(new System.Windows.Forms.Control[] { this.panTopMenu, this.panTop, this.panBot, this.panRight, this.panMain });
            while (todo.Count > 0)
            {
                System.Windows.Forms.Control c = todo.Dequeue();
                foreach (System.Windows.Forms.Control child in c.Controls) todo.Enqueue(child);
                if (!(c is arCtl.arLabel lb)) continue;
                lb.Enabled = false;
                lb.Enabled2 = true;
                if (lb.ForeColor == System.Drawing.SystemColors.ControlText) lb.ForeColor = System.Drawing.Color.White;
                if (lb.TextAlign == System.Drawing.ContentAlignment.TopLeft) lb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                if (lb.Parent == this.panTop) { lb.Width = 100; lb.isButton = true; }
            }
            //
            // fMain
            //
            this.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panBot);
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.panTopMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "fMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QR Station";
            this.Load += new System.EventHandler(this.__Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
