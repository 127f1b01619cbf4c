/*
 * Main window of a QR-scan checking station, which checks scanned codes against model data and
 * drives an I/O board and a scanner. At load it initializes the shared Pub state, opens the I/O
 * board and the barcode scanner, and starts two timers. Scanner data can arrive off the UI thread
 * and is marshalled back to it; while the step is IDLE each code is judged, stored as a result row
 * and counted. Handlers and buttons only request a step by setting Pub.NewStep, and _MainLoop on
 * tmSM applies it and runs RESET and the staged close sequence. tmDisplay polls Pub.Result, the
 * counters and the device states to refresh the labels, and I/O changes recolor eight input and
 * eight output indicators.
 */
using priteVex;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;


namespace Project
{
    public partial class fMain : Form
    {
        //------------------------------------------
        #region " Private Variable "
        arCtl.arLabel[] DInput = null;
        arCtl.arLabel[] DOutput = null;
        string SearchKey = String.Empty;
        fModel fModel = null;
        /// <summary>
        /// One history window is reused for every request; a new one is created only before the
        /// first use or after the old one was closed and disposed.
        /// </summary>
        fHistory frm_history =null;

        /// <summary>
        /// fMove is true only between a mouse press and its release on panTopMenu; MDownPos holds
        /// the press point in panel coordinates.
        /// </summary>
        bool fMove = false;
        Point MDownPos;
        #endregion

        //-------------------------------------------

        private bool runSM = false;
        private bool FirstRunStep = false;
        private bool bBW = true;

        //-------------------------------------------

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer tmDisplay;
        private arCtl.LogTextBox rtLog;
        private DataSet1 dataSet1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer tmSM;
        private arCtl.arLabel btLog;
        private arCtl.arPanel panTopMenu;
        private arCtl.arLabel btExit;
        private arCtl.arLabel btSetting;
        private arCtl.arLabel lbTime;
        private arCtl.arLabel btLogin;
        private arCtl.arLabel lbResult;
        private arCtl.arPanel panRight;
        private System.Windows.Forms.Panel panBot;
        private arCtl.arLabel arLabel14;
        private System.Windows.Forms.Panel panel4;
        private arCtl.arLabel sbDIO;
        private System.Windows.Forms.Panel panIOO;
        private System.Windows.Forms.Panel panIOI;
        private arCtl.arLabel arLabel7;
        private arCtl.arLabel arLabel8;
        private arCtl.arPanel panSt;
        private System.Windows.Forms.Panel panel9;
        private arCtl.arLabel arLabel27;
        private arCtl.arPanel panel10;
        private arCtl.arLabel arLabel30;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private arCtl.arLabel lbCntOK;
        private arCtl.arLabel lbCntNG;
        private System.Windows.Forms.Panel panel12;
        private arCtl.arPanel panel13;
        private arCtl.arLabel lbQrData;
        private arCtl.arLabel arLabel37;
        private System.Windows.Forms.Panel panel11;
        private arCtl.arPanel panMain;
        private arCtl.arLabel arLabel39;
        private arCtl.arLabel btHistory;
        private arCtl.arLabel btModel;
        private System.Windows.Forms.Panel panel16;
        private System.ComponentModel.BackgroundWorker bw;
        private arCtl.arLabel sbBWRun;
        private arCtl.arLabel lbpi7;
        private arCtl.arLabel lbpi6;
        private arCtl.arLabel lbpi5;
        private arCtl.arLabel lbpi4;
        private arCtl.arLabel lbpi3;
        private arCtl.arLabel lbpi2;
        private arCtl.arLabel lbpi1;
        private arCtl.arLabel lbpi0;
        private arCtl.arLabel lbpo7;
        private arCtl.arLabel lbpo6;
        private arCtl.arLabel lbpo5;
        private arCtl.arLabel lbpo4;
        private arCtl.arLabel lbpo3;
        private arCtl.arLabel lbpo2;
        private arCtl.arLabel lbpo1;
        private arCtl.arLabel lbpo0;
        private arCtl.arLabel btReset;
        private arCtl.arLabel lbCntLERR;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ContextMenuStrip cmVision;
        private System.Windows.Forms.ToolStripMenuItem saveImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearShapeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clerROIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private arCtl.arLabel arLabel1;
        private arCtl.arLabel arLabel4;
        private arCtl.arLabel arLabel5;
        private arCtl.arLabel arLabel6;
        private System.Windows.Forms.Panel panel5;
        private arCtl.arLabel sbBCD;
        private arCtl.arLabel arLabel10;

        //-------------------------------------------

        #region " Windows 기본 & Closing & Init Color"
        public fMain()
        {
            // This must run first: the handlers and arrays below use controls it creates, and they
            // would be null before it.
            InitializeComponent();

            // Ctrl+Shift+F1 and Ctrl+Shift+F2 are tested before plain F1 and F2, so the debug and
            // log windows open instead of the login and model buttons; reversing the order would
            // let the plain branches catch those keys.
            this.KeyDown += (s1, e1) =>
            {
                if (e1.KeyCode == Keys.Escape) this.Close();
                else if (e1.KeyCode == Keys.F12) this.btSetting.PerformClick();
                else if (e1.KeyCode == Keys.F11) this.btLog.PerformClick();
                else if (e1.KeyCode == Keys.F8) this.btHistory.PerformClick();
                else if (e1.KeyCode == Keys.F1 && e1.Control && e1.Shift)
                {
                    Dialog.fDebug f = new Dialog.fDebug();
                    f.Show();
                }
                else if (e1.KeyCode == Keys.F2 && e1.Control && e1.Shift)
                {
                    fLog f = new fLog();
                    f.Show();
                }
                else if (e1.KeyCode == Keys.F2) this.btModel.PerformClick();
                else if (e1.KeyCode == Keys.F1) this.btLogin.PerformClick();
                // Every key press updates the last input time, handled or not; the comparison only
                // ever moves it forward.
                if (DateTime.Now > Pub.LastInputTime) Pub.LastInputTime = DateTime.Now;

            };
            this.MouseMove += (s1, e1) =>
            {
                if (DateTime.Now > Pub.LastInputTime) Pub.LastInputTime = DateTime.Now;
            };


            this.FormClosing += new FormClosingEventHandler(this.__Closing);
            this.panTopMenu.MouseDown += LbTitle_MouseDown;
            this.panTopMenu.MouseMove += LbTitle_MouseMove;
            this.panTopMenu.MouseUp += LbTitle_MouseUp;

            // Listed in pin order so that array index i is the label of pin i.
            DInput = new arCtl.arLabel[] { lbpi0, lbpi1, lbpi2, lbpi3,
                        lbpi4, lbpi5, lbpi6, lbpi7 };
            DOutput = new arCtl.arLabel[] { lbpo0, lbpo1, lbpo2, lbpo3,
                        lbpo4, lbpo5, lbpo6, lbpo7 };

            // The shown number is index plus one, so DInput[0] reads "1" and DInput[7] reads "8".
            for (int i = 1; i <= DInput.Length; i++) DInput[i - 1].Text = i.ToString();
            for (int i = 1; i <= DOutput.Length; i++) DOutput[i - 1].Text = i.ToString();

        }


        /// <summary>
        /// While the step is below CLOSING in the enum order, every close is canceled, and a Yes
        /// only requests CLOSING. _MainLoop later calls Close() from the CLOSED step, and by then
        /// this check no longer cancels.
        /// </summary>
        private void __Closing(object sender, FormClosingEventArgs e)
        {
            MessageWindow.CloseAll();
            if (Pub.Step < Pub.eSystemStep.CLOSING)
            {
                DialogResult dlg = Util.MsgQ(Lang.종료하시겠습니까);
                e.Cancel = true;
                if (dlg == DialogResult.Yes) Pub.NewStep = Pub.eSystemStep.CLOSING;
            }
        }
        private void __Load(object sender, EventArgs e)
        {
            this.panTopMenu.Text = Application.ProductName + " v" + Application.ProductVersion;

            // Pub.init must come before anything below reads Pub.setting or the other Pub members.
            Pub.init();
            if (Pub.setting.FullScreen) WindowState = FormWindowState.Maximized;
            else Size = Pub.setting.WindowSize;
            _SetLang();


            // The window is shown and painted before the device setup below runs.
            this.Show();
            Application.DoEvents();

            // Only messages logged from here on reach rtLog, so the device init results below are
            // shown there.
            Pub.log.RaiseMsg += (t1, type1, msg1) => 
            {
                rtLog.AddMsg(type1, msg1);
            };

            // When no device name is set, Init is skipped and initOK is checked below. That check
            // then logs an init error.
            if (!Pub.setting.ADVDeviceName.isEmpty()) Pub.dio.Init(Pub.setting.ADVDeviceName);
            // Both handlers are attached even when init failed.
            Pub.dio.IOValueChanged += Dio_IOValueChanged;
            Pub.dio.IOMessage += dio_IOErrorMessage;
            if (!Pub.dio.initOK) Pub.log.AddE("dio init error : " + Pub.dio.errorMessage);
            else
            {
                Pub.log.Add("dio init ok: " + Pub.dio.deviceDescription, true);
                // The monitor starts only after a successful init; outputs are switched off at
                // start only when DOAutoOff_Start is set.
                Pub.dio.RunMonitor();
                if (Pub.setting.DOAutoOff_Start) Pub.dio.DO_AllOFF();
            }

            // Loads the model data that CheckQR looks codes up in.
            Pub.mdm.Load();
            Pub.barcode = new Device.Barcode();
            // Without a configured port the scanner keeps its own default PortName.
            if (!Pub.setting.Barcode.isEmpty()) Pub.barcode.PortName = Pub.setting.Barcode;
            Pub.barcode.ReceiveData += barcode_ReceiveData;
            if (!Pub.barcode.Open(true)) Pub.log.AddE("Barcode Open Error: " + Pub.barcode.PortName);

            // Controls are set before the timers start, and the first tmSM tick begins the step
            // machine.
            UpdateControls();
            tmSM.Start();
            tmDisplay.Start();


            // The background worker runs only when Pub.Enable_BW is set.
            if (Pub.Enable_BW) this.bw.RunWorkerAsync();
            Pub.log.Add("Program Start", true);
        }


        private void LbTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (fMove)
            {
                // The offset since the press is added to the form position. The panel moves with
                // the form, so the press point stays under the cursor: pressed at (100,10), mouse
                // now at (105,12), the form moves by (5,2).
                Point NewLocation = new Point(e.X - MDownPos.X, e.Y - MDownPos.Y);
                this.Left += NewLocation.X;
                this.Top += NewLocation.Y;
                NewLocation = new Point(0, 0);
            }
        }

        private void LbTitle_MouseUp(object sender, MouseEventArgs e)
        {
            fMove = false;
        }

        private void LbTitle_MouseDown(object sender, MouseEventArgs e)
        {
            MDownPos = new Point(e.X, e.Y);
            fMove = true;
        }

        private void _SetLang()
        {
            // Menu texts come from Lang; the tooltips show the matching shortcut keys.
            btModel.Text = Lang.메뉴_모델편집;
            btSetting.Text = Lang.메뉴_설정;
            btExit.Text = Lang.Exit;
            toolTip1.SetToolTip(btModel, "F2");
            toolTip1.SetToolTip(btSetting, "F12");
        }

        #endregion


        #region " Device Event Handler"
        private void barcode_ReceiveData(object sender, Device.Barcode.ReceiveDataEventArgs e)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the same handler on the UI thread without blocking the
                // caller, and the return stops the off-thread pass from running on.
                this.BeginInvoke(new EventHandler<Device.Barcode.ReceiveDataEventArgs>(barcode_ReceiveData), sender, e);
                return;
            }
            Pub.log.Add("BCD", "Rx:" + e.StrValue,true);
            // A scan outside IDLE is only logged, never judged.
            if (Pub.Step == Pub.eSystemStep.IDLE) CheckQR(e.StrValue);
        }
        /// <summary>
        /// A QR code of exactly one model row is OK, any other NG. The result is written to the
        /// day file at once and counted; tmDisplay shows it.
        /// </summary>
        private void CheckQR(string code)
        {
            // Pub.Result is shared with tmDisplay; both run on the UI thread, so the display never
            // sees a half-filled result.
            Pub.Result.Clear();
            Pub.Result.JobStart = DateTime.Now;
            Pub.Result.ModelInfo = Pub.mdm.GetModelInfo(code);
            // The scanned code is kept for QR DATA, also when no model has it.
            Pub.Result.ModelInfo.QRCode = code;
            Pub.Result.Judg = Pub.mdm.GetModel(code) != null ? CResult.eResult.OK : CResult.eResult.NG;
            // Only an NG result gets a message; an OK result keeps the message that Clear left.
            if (Pub.Result.Judg == CResult.eResult.NG) Pub.Result.Message = Lang.NoData;
            Pub.Result.JobEnd = DateTime.Now;

            // The string-indexed columns must exist in the ResultData schema, because a DataRow
            // looks a column name up only at run time and throws ArgumentException when it is
            // missing.
            var row = dataSet1.ResultData.NewResultDataRow();
            row.Asset = Pub.Result.ModelInfo.Asset;
            row.result = Pub.Result.Judg.ToString();
            row.JobStart = Pub.Result.JobStart;
            row["JobEnd"] = Pub.Result.JobEnd;
            row["JobTime"] = Pub.Result.JobTime;
            row.QR_Data = code;
            row["Message"] = Pub.Result.Message;
            Pub.dbm.Add(row, true);
            // These counts feed the OK, NG and ERR labels in tmDisplay_Tick.
            Pub.counter.Add(Pub.Result.Judg);
            Pub.log.Add("RESULT", string.Format("QR:{0},{1},ASSET:{2}", code, Pub.Result.Judg, Pub.Result.ModelInfo.Asset), true);
        }
        private void dio_IOErrorMessage(object sender, arDev.ADVUSB4761.MessageEventArgs e)
        {
            // Error messages go to AddE, all others to the normal log.
            if (e.IsError) Pub.log.AddE(e.Message);
            else Pub.log.Add(e.Message, true);
        }
        private void Dio_IOValueChanged(object sender, arDev.ADVUSB4761.IOValueEventArgs e)
        {
            // The same marshalling as the barcode handler, so the label colors change only on the
            // UI thread.
            if (InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<arDev.ADVUSB4761.IOValueEventArgs>(Dio_IOValueChanged), sender, e);
                return;
            }
            // With Log_IO on, each pin change is logged with its direction, index and new value.
            if (Pub.setting.Log_IO)
            {
                Pub.log.Add("DIO", string.Format("DIR:{0},IDX:{1},VAL={2}", e.Direction, e.ArrIDX, e.NewValue), true);
            }
            if (e.Direction == arDev.eIOPINDIR.INPUT)
            {
                // Lime marks an active pin, dark gray an inactive one.
                DInput[e.ArrIDX].BackColor = e.NewValue ? Color.Lime : Color.FromArgb(90, 90, 90);
            }
            else
            {
                DOutput[e.ArrIDX].BackColor = e.NewValue ? Color.Lime : Color.FromArgb(90, 90, 90);
            }
        }
        #endregion

        #region " 메뉴 Event 처리 "
        private void Menu_History()
        {
            // When the window is still open, it is shown and brought to the front instead of being
            // created a second time.
            if (frm_history == null || frm_history.IsDisposed)
            {
                frm_history = new fHistory();
                frm_history.Show();
            }
            else
            {
                frm_history.Show();
                frm_history.Activate();
            }
        }
        private void Menu_Log()
        {
            // Each call opens a new, top-most log window.
            fLog frm = new fLog() { TopMost = true };
            frm.Show();
        }
        /// <summary>
        /// The dialog is modal. Only an OK result saves and logs the settings, refreshes the
        /// controls and applies WindowSize; a maximized window keeps its state, and a normal one is
        /// resized only when its size differs.
        /// </summary>
        private void Menu_Setting()
        {
            fSetting frm = new fSetting();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Pub.setting.Save();
                Pub.log.AddI("Setting Save");
                Pub.log.Add(Pub.setting.ToString(), true);

                UpdateControls();
                if (WindowState == FormWindowState.Normal && Size != Pub.setting.WindowSize)
                {
                    Size = Pub.setting.WindowSize;
                    Refresh();
                }
            }
        }

        private void Menu_Model()
        {
            if (fModel == null || fModel.IsDisposed)
            {
                // ShowDialog blocks this method until the model editor closes.
                fModel frm = new fModel();
                frm.ShowDialog();
            }
            else
            {
                if (fModel.WindowState == FormWindowState.Minimized) fModel.WindowState = FormWindowState.Normal;
                fModel.Show();
                fModel.Activate();
            }
        }
        #endregion
       
      

        #region " Top Menu "
        private void arLabel6_Click(object sender, EventArgs e)
        {
            Menu_Setting();
        }

        private void btLog_Click(object sender, EventArgs e)
        {
            Menu_Log();
        }

        private void arLabel5_Click_1(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Toggles between maximized and normal; the double-click handlers below do the same.
        /// </summary>
        private void arLabel4_Click_2(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized) this.WindowState = FormWindowState.Normal;
            else this.WindowState = FormWindowState.Maximized;
        }

        private void arLabel3_Click_2(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lbTitle_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized) this.WindowState = FormWindowState.Normal;
            else this.WindowState = FormWindowState.Maximized;
        }


        #endregion

        private void btHistory_Click_1(object sender, EventArgs e)
        {
            Menu_History();
        }


        private void btModel_Click(object sender, EventArgs e)
        {
            Menu_Model();
        }

        private void arLabel2_Click(object sender, EventArgs e)
        {
            // Only the step is requested here; the RESET case in _MainLoop does the work on a
            // later tick.
            Pub.NewStep = Pub.eSystemStep.RESET;
            Pub.log.AddI("User Reset Button Click");
        }

        private void panTopMenu_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized) this.WindowState = FormWindowState.Normal;
            else this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Works only in IDLE and only enables; in any other step it returns without changing the
        /// buttons.
        /// </summary>
        private void UpdateControls()
        {
            if (Pub.Step != Pub.eSystemStep.IDLE) return;
            btSetting.Enabled2 = true;
            btModel.Enabled2 = true;
            btSetting.Enabled2 = true;
        }

        /// <summary>
        /// The state loop on tmSM: applies a requested step, resets, and runs the close sequence
        /// CLOSING, CLOSEWAIT, CLOSED.
        /// </summary>
        private void _MainLoop(object sender, EventArgs e)
        {
            // A tick must not enter again while an earlier one is still running, for example
            // inside a nested message loop.
            if (runSM) return;
            runSM = true;
            // After a change the switch below already runs for the new step in the same tick.
            if (Pub.NewStep != Pub.Step)
            {
                Pub.log.Add("STEP", string.Format("STEP CHANGED: {0} >> {1}", Pub.Step, Pub.NewStep), true);
                Pub.StepApply();
                UpdateControls();
            }
            switch (Pub.Step)
            {
                case Pub.eSystemStep.RESET:
                    // The reset clears the result, switches all outputs off and returns to IDLE on
                    // the next tick.
                    Pub.Result.Clear();
                    Pub.dio.DO_AllOFF();
                    Pub.NewStep = Pub.eSystemStep.IDLE;
                    break;
                case Pub.eSystemStep.CLOSING:
                    // Outputs are switched off only when DOAutoOff_Quit is set. The log is flushed
                    // here, before the devices are shut down in CLOSEWAIT.
                    if (Pub.setting.DOAutoOff_Quit) Pub.dio.DO_AllOFF();
                    Pub.log.Add("Program Close", true);
                    Pub.log.Flush();
                    Pub.NewStep = Pub.eSystemStep.CLOSEWAIT;
                    break;
                case Pub.eSystemStep.CLOSEWAIT:
                    // One shutdown action per tick until the I/O monitor and the scanner port both
                    // report stopped.
                    if (!Pub.dio.isRunIOMonitor && !Pub.barcode.IsOpen) Pub.NewStep = Pub.eSystemStep.CLOSED;
                    else if (!Pub.dio.isDisposed) Pub.dio.Dispose();
                    else if (Pub.barcode.IsOpen) Pub.barcode.Close(true);
                    break;
                case Pub.eSystemStep.CLOSED:
                    // The timer stops first, so no further tick runs while the form closes.
                    tmSM.Enabled = false;
                    Close();
                    break;
            }
            runSM = false;
        }

        private void tmDisplay_Tick(object sender, EventArgs e)
        {
            // The clock shows local time to the second, for example "2024-01-31 14:05:09".
            lbTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Green means the device is ready or the port is open; red means it is not.
            sbDIO.BackColor = Pub.dio.initOK ? Color.Lime : Color.Red;
            sbBCD.BackColor = Pub.barcode.IsOpen ? Color.Lime : Color.Red;
            lbQrData.Text = Pub.Result.ModelInfo.QRCode;
            // A NOTSET result shows no text; any result other than OK is colored red.
            lbResult.Text = Pub.Result.Judg == CResult.eResult.NOTSET ? string.Empty : Pub.Result.Judg.ToString();
            lbResult.ForeColor = Pub.Result.Judg == CResult.eResult.OK ? Color.Lime : Color.Red;
            lbCntOK.Text = Pub.counter.OK.ToString();
            lbCntNG.Text = Pub.counter.NG.ToString();
            lbCntLERR.Text = Pub.counter.ERR.ToString();
        }

        /// <summary>
        /// The designer container's components are freed before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
