/*
 * Runs the main window of a two-barcode check station: a lot barcode is looked up in the model
 * data, then a tape barcode is compared against that model's list of allowed tapes, and the
 * outcome drives the digital outputs and is saved as a history row. Barcode and DIO events are
 * moved onto the UI thread, where they change the shared Pub.Result and ask for a new step through
 * Pub.NewStep. The 20 ms tmSM tick in _MainLoop applies the requested step and does that step's
 * work. The 250 ms tmDisplay tick paints Pub.Result, device status and blinking prompts. Closing
 * also goes through the step machine, so hardware shutdown happens inside the loop before the form
 * really closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Project.Dialog;
using static arDev.ADVUSB4761;
using static Project.Device.Barcode;
using arCtl;

namespace Project
{
    public partial class fMain : Form
    {
        Pub.eSearchType SearchType = Pub.eSearchType.Lot;
        string SearchKey = string.Empty;

        int[] colDataIndex;
        fHistory frm_history = null;
        fModel fModel = null;
        Button[] ButtonClear;
        Button[] ButtonRun;
        ComboBox[] InputBox;
        arLabel[] LBDI;
        arLabel[] LBDO;
        
        enum eSearchResult { None, Exist, Deleted };

        /// <summary>
        /// Builds the designer controls first, then puts the eight input and eight output labels
        /// into arrays indexed by pin number, which Dio_IOValueChanged and RefreshIOName rely on.
        /// </summary>
        public fMain()
        {
            InitializeComponent();
            LBDI = new arLabel[] { lbdi0, lbdi1, lbdi2, lbdi3, lbdi4, lbdi5, lbdi6, lbdi7 };
            LBDO = new arLabel[] { lbdo0, lbdo1, lbdo2, lbdo3, lbdo4, lbdo5, lbdo6, lbdo7 };

            // KeyPreview is set in the designer, so these shortcuts fire whichever control has
            // focus. The Ctrl+Shift checks for F1 and F2 come before the plain F1 and F2 checks;
            // in the other order the plain branches would catch the combinations first.
            KeyDown += (s1, e1) =>
            {
                if (e1.KeyCode == Keys.Escape)
                    Close();
                else if (e1.KeyCode == Keys.F12)
                    btSetting.PerformClick();
                else if (e1.KeyCode == Keys.F11)
                    btLog.PerformClick();
                else if (e1.KeyCode == Keys.F8)
                    btHistory.PerformClick();
                else if (e1.KeyCode == Keys.F4)
                    btClear.PerformClick();
                else if (e1.KeyCode == Keys.F1 && e1.Control && e1.Shift)
                {
                    fDebug f = new fDebug();
                    f.Show();
                }
                else if (e1.KeyCode == Keys.F2 && e1.Control && e1.Shift)
                {
                    fLog f = new fLog();
                    f.Show();
                }
                else if (e1.KeyCode == Keys.F2)
                    btModel.PerformClick();
                else if (e1.KeyCode == Keys.F1)
                    btLogin.PerformClick();

                // Any key counts as user activity for the auto-logout check in tmDisplay_Tick, and
                // the stored time only ever moves forward.
                if (DateTime.Now > Pub.LastInputTime)
                    Pub.LastInputTime = DateTime.Now;
            };

            this.MouseMove += (s1, e1) =>
            {
                if (DateTime.Now > Pub.LastInputTime)
                    Pub.LastInputTime = DateTime.Now;
            };

            FormClosing += __Closing;
        }

        /// <summary>
        /// Every close request, including Escape, is cancelled while Pub.Step is below CLOSING in
        /// the enum's order. A Yes answer only requests CLOSING; _MainLoop then shuts the hardware
        /// down and calls Close again once the step has moved on.
        /// </summary>
        private void __Closing(object sender, FormClosingEventArgs e)
        {
            MessageWindow.CloseAll();
            
            if (Pub.Step < Pub.eSystemStep.CLOSING)
            {
                DialogResult r = Util.MsgQ(Lang.종료하시겠습니까);
                e.Cancel = true;
                if (r == DialogResult.Yes)
                    Pub.NewStep = Pub.eSystemStep.CLOSING;
            }
        }

        /// <summary>
        /// Shows the window before Pub.init so it is on screen during device setup, and DoEvents
        /// lets it paint before the DIO device and barcode port are opened.
        /// </summary>
        private void __Load(object sender, EventArgs e)
        {
            Text = Application.ProductName + "ver" + Application.ProductVersion;
            Show(); 

            Pub.init();
            
            if (Pub.setting.FullScreen)
                WindowState = FormWindowState.Maximized;

            // Subscribed before the devices are opened, so messages logged during their setup can
            // reach the on-screen log box.
            Pub.log.RaiseMsg += (t1, type1, msg1) =>
            {
                logTextBox1.AddMsg(type1, msg1);
            };

            Application.DoEvents();

            _SetLang();
            if (Pub.setting.IODeviceName.isEmpty())
                Pub.dio.Init("");
            else
                Pub.dio.Init(Pub.setting.IODeviceName);

            // The handler is attached even when init fails. The IO monitor is started, and outputs
            // are optionally switched off, only after a good init.
            Pub.dio.IOValueChanged += Dio_IOValueChanged;
            if (!Pub.dio.initOK)
                Pub.log.AddE("dio init error : " + Pub.dio.deviceDescription);
            else
            {
                Pub.log.Add("dio init ok: " + Pub.dio.deviceDescription,true);
                Pub.dio.RunMonitor();
                if (Pub.setting.DOAutoOff_Start)
                    Pub.dio.DO_AllOFF();
            }
            
            Pub.mdm.Load();

            // The barcode handler is attached in every case. The port is opened only when a port
            // name is set, and a failed open is logged without stopping start-up.
            Pub.barcode.ReceiveData += barcode_ReceiveData;
            if (!Pub.setting.Barcode.isEmpty())
            {
                Pub.barcode.PortName = Pub.setting.Barcode;
                if (!Pub.barcode.Open(true))
                    Pub.log.AddE("Barcode Open Error: " + Pub.setting.Barcode);
            }
            sbBcd.Text = Pub.setting.Barcode;
            // ClearBarcode resets the result and requests IDLE before the timers start, so the
            // first _MainLoop pass begins from a clean state.
            ClearBarcode();
            UpdateControls();
            RefreshIOName();
            RefreshTodayList();
            if (Pub.setting.UserLogin)
                btLogin.PerformClick();


            tmSM.Start();
            tmDisplay.Start();
            Pub.log.Add("Program Start", true);
        }

        void _SetLang()
        {
            btLogin.Text = Lang.메뉴_로그인 + "(F1)";
            btClear.Text = Lang.메뉴_초기화+ "(F4)";
            btModel.Text = Lang.메뉴_모델편집+ "(F2)";
            btSetting.Text = Lang.메뉴_설정+ "(F12)";

            ttResult.Text = Lang.Result;
            ttLog.Text = Lang.Log;
            ttHistory.Text = Lang.History;
        }
        
        /// <summary>
        /// Copies the configured names onto the pin labels by index, so DIName and DOName need at
        /// least eight entries each.
        /// </summary>
        void RefreshIOName()
        {
            for(int i = 0; i < LBDI.Length; i++)
            {
                LBDI[i].Text = Pub.setting.DIName[i];
            }
            for(int i=0;i<LBDO.Length; i++)
            {
                LBDO[i].Text = Pub.setting.DOName[i];
            }
        }

        /// <summary>
        /// When raised on another thread, the call is re-posted with BeginInvoke so the label only
        /// changes on the UI thread. ArrIDX picks the label from LBDI or LBDO and must lie in 0 to
        /// 7. A pin that is on shows lime, and an off pin goes back to the grey 90,90,90.
        /// </summary>
        void Dio_IOValueChanged(object sender, IOValueEventArgs e)
        {
            if(InvokeRequired)
            {
                BeginInvoke(new EventHandler<IOValueEventArgs>(Dio_IOValueChanged), sender, e);
                return;
            }

            if (Pub.setting.Log_IO)
            {
                Pub.log.Add("DIO", string.Format("DIR:{0},IDX:{1},VAL={2}", e.Direction, e.ArrIDX, e.NewValue),true);
            }

            if (e.Direction == arDev.eIOPINDIR.INPUT)
            {
                LBDI[e.ArrIDX].BackColor = e.NewValue ? Color.Lime : Color.FromArgb(90, 90, 90);
            }
            else
            {
                LBDO[e.ArrIDX].BackColor = e.NewValue ? Color.Lime : Color.FromArgb(90, 90, 90);
            }
        }



        /// <summary>
        /// Handles each scanned code by step: in IDLE it is taken as the lot, in WAITTAPE as the
        /// tape, and in any other step it is only logged. Scans are dropped entirely in TEACH, and
        /// that test runs before the thread switch.
        /// </summary>
        private void barcode_ReceiveData(object sender, ReceiveDataEventArgs e)
        {
            if (Pub.Step == Pub.eSystemStep.TEACH)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ReceiveDataEventArgs>(barcode_ReceiveData), sender, e);
                return;
            }

            MessageWindow.CloseAll();
            // Codes are upper-cased and trimmed here, so the later comparisons with the lot are
            // case-insensitive. A scanned "clear" resets the station in every step except TEACH.
            string bc = e.StrValue.ToUpper().Trim();

            Pub.log.Add("BARCODE", "Recv:" + bc, true);

            if(bc=="CLEAR")                
            {
                ClearBarcode();
                MessageWindow.CloseAll();
                return;
            }

            if (Pub.Step == Pub.eSystemStep.IDLE)
            {
                // The previous result is wiped first. When DICondReady is above zero, each pin
                // flagged by GetDIReady must be on. The first pin that is off stops the scan with
                // an error message, and the step stays IDLE.
                Pub.Result.Clear();
                if (Pub.setting.DICondReady > 0)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        if(Pub.setting.GetDIReady(i))
                        {
                            if(!Pub.dio.INPUT(i, false))
                            {
                                Pub.Result.Msg1 = Lang.작업시작조건이충족되지않았습니다;
                                Pub.Result.Msg1Error = true;
                                Pub.log.Add("ERR-INPUT", "COND-READY:" + Pub.Result.Msg1, true);
                                return;
                            }
                        }
                    }
                }
                

                // The lot and start time are stored before the model lookup. An unknown lot is
                // therefore still shown on screen, while the step stays IDLE and the next scan is
                // read as a lot again.
                Pub.Result.Lot = bc;
                Pub.Result.startTime = DateTime.Now;

                toolTip1.SetToolTip(lbBCD1, bc);
                DataSet1.ModelRow m = Pub.mdm.GetModelData(bc);
                if (m == null)
                {
                    Pub.Result.Msg1Error = true;
                    Pub.Result.Msg1 = Lang.등록된LOT가아닙니다 + "(" + bc + ")";
                    return;
                }
                Pub.Result.Msg1Error = false;
                Pub.Result.Msg1 = "BARCODE OK";
                Pub.Result.Msg2 = Lang.바코드를입력하세요;
                Pub.Result.Msg2Error = false;
                // Only a known lot requests WAITTAPE, and _MainLoop applies it on its next pass.
                Pub.NewStep = Pub.eSystemStep.WAITTAPE;
            }
            else if (Pub.Step == Pub.eSystemStep.WAITTAPE)
            {
                // A tape equal to the lot is refused and the step stays WAITTAPE.
                if(bc == Pub.Result.Lot)
                {
                    Pub.Result.Msg2 = Lang.동일한바코드가입력되었습니다;
                    Pub.Result.Msg2Error = true;
                    return;
                }
              
                // Storing the tape and requesting RUN passes the check to _SM_Run through
                // _MainLoop.
                toolTip1.SetToolTip(lbBCD2, bc);
                Pub.Result.Tape = bc;
                Pub.Result.Msg2 = Lang.입력완료;
                Pub.Result.Msg2Error = false;
                Pub.NewStep = Pub.eSystemStep.RUN;
            }
            else
            {
                Pub.log.AddAT("Pass barcode step=" + Pub.Step.ToString());
            }
        }


        /// <summary>
        /// An empty LoginNo means nobody is logged in, so the login dialog opens; otherwise the
        /// user is asked to confirm logout. The controls are refreshed on both paths, except when
        /// the login dialog is cancelled.
        /// </summary>
        private void btLogin_Click(object sender, EventArgs e)
        {
            if(Pub.LoginNo.isEmpty())
            {
                fLogin f = new fLogin();
                if (f.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;
                UpdateControls();
            }
            else
            {
                string m = "로그아웃을 하시겠습니까?\n\n";
                m += "No : {0}\n";
                m += "Name : {1}";
                m = string.Format(m, Pub.LoginNo, Pub.LoginName);
                DialogResult r = Util.MsgQ(m);

                if(r == System.Windows.Forms.DialogResult.Yes)
                    Pub.SetLogout();
                UpdateControls();
            }
        }

        /// <summary>
        /// Keeps a single history window. A new one is made only when none exists or the last one
        /// has been disposed.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            if(frm_history == null || frm_history.IsDisposed)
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

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            fLog f = new fLog();
            f.TopMost = true;
            f.Show();

        }

        /// <summary>
        /// Settings are saved and applied only on OK. The barcode port is opened if it is closed,
        /// or closed and reopened if the configured name differs from the open port. An empty port
        /// name leaves the current port as it is.
        /// </summary>
        private void btSetting_Click(object sender, EventArgs e)
        {
            fSetting f = new fSetting();
            if(f.ShowDialog() == DialogResult.OK)
            {                
                Pub.setting.Save();
                Pub.log.AddI("Setting Save");
                Pub.log.Add(Pub.setting.ToString(), true);
                sbBcd.Text = Pub.setting.Barcode;
                if (!Pub.setting.Barcode.isEmpty())
                {
                    if (!Pub.barcode.IsOpen)
                    {
                        Pub.barcode.PortName = Pub.setting.Barcode;
                        if (!Pub.barcode.Open(true))
                            Pub.log.AddE("BAROCDE OPEN ERROR");
                        else
                            Pub.log.Add("BARCODE", "OPEN:" + Pub.setting.Barcode, true);

                    }
                    else if (Pub.barcode.PortName != Pub.setting.Barcode)
                    {
                        Pub.barcode.Close(true);
                        Pub.barcode.PortName = Pub.setting.Barcode;
                        if (!Pub.barcode.Open(true))
                            Pub.log.AddE("BARCODE OPEN ERROR");
                        else
                            Pub.log.Add("BARCODE", "PORT CHANGE RE OPEN : " + Pub.setting.Barcode, true);
                    }
                }

                RefreshIOName();
            }
        }

        /// <summary>
        /// Repaints from shared state every 250 ms and changes no step. Its only state change is
        /// auto-logout. Blinking works by swapping colours on each tick, so an error line
        /// alternates red and grey, each shown for 250 ms.
        /// </summary>
        private void tmDisplay_Tick(object sender, EventArgs e)
        {
            lbTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // 로그인 확인
            if(Pub.isLogin() && Pub.setting.AutoLogout > 0)
            {

                // Logs out once no key or mouse input has been seen for AutoLogout seconds. With
                // 300 and a last input at 10:00:00, the first tick after 10:05:00 logs out. A
                // value of zero turns this off.
                if(DateTime.Now > Pub.LastInputTime.AddSeconds(Pub.setting.AutoLogout))
                {

                    Pub.log.AddI("Auto Logout (Timeout:" + Pub.setting.AutoLogout.ToString() + "s)");
                    Pub.SetLogout();
                    UpdateControls();
                }


            }

            // A start time in a year after 1982 counts as a run in progress. An earlier value,
            // such as DateTime's default year 1, blanks both barcode labels.
            if(Pub.Result.startTime.Year >1982)
            {
                lbBCD1.Text = Pub.Result.Lot;
                lbBCD2.Text = Pub.Result.Tape;
            }
            else
            {
                lbBCD1.Text = string.Empty;
                lbBCD2.Text = string.Empty;
            }
            lbM1.Text = Pub.Result.Msg1;
            lbM2.Text = Pub.Result.Msg2;

            if (Pub.Result.Msg1Error)
            {
                if (lbM1.ForeColor == Color.Gray)
                    lbM1.ForeColor = Color.Red;
                else
                    lbM1.ForeColor = Color.Gray;
            }
            else if(lbM1.ForeColor != Color.Gray)
                lbM1.ForeColor = Color.Gray;

            if (Pub.Result.Msg2Error)
            {
                if (lbM2.ForeColor == Color.Gray)
                    lbM2.ForeColor = Color.Red;
                else
                    lbM2.ForeColor = Color.Gray;
            }
            else if (lbM2.ForeColor != Color.Gray)
                lbM2.ForeColor = Color.Gray;

            // While the station waits for the tape, the tape caption blinks between white and
            // yellow to prompt the next scan.
            if (Pub.Step == Pub.eSystemStep.WAITTAPE)
            {
                if (arLabel22.ForeColor == Color.White)
                    arLabel22.ForeColor = Color.Yellow;
                else
                    arLabel22.ForeColor = Color.White;
            }
            else
            {
                if (arLabel22.ForeColor != Color.White)
                    arLabel22.ForeColor = Color.White;
            }

            if (Pub.barcode.IsOpen) sbBcd.BackColor = Color.Lime; else sbBcd.BackColor = Color.Red;
            if (Pub.dio.initOK) sbDIO.BackColor = Color.Lime; else sbDIO.BackColor = Color.Red;

            lbSM.Text = Pub.Step.ToString();
            // NOTSET shows as "--". NG and OK also change the result panel's gradient, and any
            // other value returns it to the designer's grey.
            if(Pub.Result.result == CResult.eResult.NOTSET)
                lbResult.Text = "--";
            else
                lbResult.Text = Pub.Result.result.ToString();
            

            if (Pub.Result.result == CResult.eResult.NG)
            {
                lbResult.BackColor = Color.Yellow;
                lbResult.BackColor2 = Color.Tomato;

            }
            else if (Pub.Result.result == CResult.eResult.OK)
            {
                lbResult.BackColor = Color.Green;
                lbResult.BackColor2 = Color.Lime;
            }
            else
            {
                lbResult.BackColor = Color.Gray;
                lbResult.BackColor2 = Color.FromArgb(60, 64, 81);
            }
        }


        /// <summary>
        /// The login button is visible only when UserLogin is on. With UserLogin off the text reads
        /// Logout, but the button stays hidden.
        /// </summary>
        private void UpdateControls()
        {
            btLogin.Visible = Pub.setting.UserLogin;

            if (!Pub.setting.UserLogin || Pub.isLogin())
            {                
                btLogin.Text = "Logout(F1)";
            }
            else
            {                
                btLogin.Text = "Login(F1)";
            }
        }

        private void toolStripButton2_Click_1(object sender, EventArgs e)
        {
            ClearBarcode();
            MessageWindow.CloseAll();
        }

        /// <summary>
        /// Can be called from any thread, because it re-posts itself to the UI thread. It wipes the
        /// result, requests IDLE and turns every output off, which also clears an OK or NG output
        /// left by the last run.
        /// </summary>
        void ClearBarcode()
        {
            if(InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ClearBarcode),new object[] { });
                return;
            }
            Pub.Result.Clear();
            Pub.log.AddI("Clear Barcode");
            Pub.NewStep = Pub.eSystemStep.IDLE;
            Pub.dio.DO_AllOFF();
        }

        /// <summary>
        /// Reuses one model window, restoring it from minimised before bringing it to the front.
        /// </summary>
        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            if (fModel == null || fModel.IsDisposed)
            {
                fModel = new fModel();
                fModel.Show();
            }
            else
            {
                if (fModel.WindowState == FormWindowState.Minimized)
                    fModel.WindowState = FormWindowState.Normal;
                fModel.Show();
                fModel.Activate();
            }
        }

        /// <summary>
        /// Loads the result files from today's midnight up to now and replaces the grid's
        /// ResultData with their rows. If GetDatas returns null, the current rows are kept. The
        /// grid then scrolls to its first row, which is the newest under the binding's StartTime
        /// Desc sort.
        /// </summary>
        void RefreshTodayList()
        {
            // 오늘 파일찾기
            List<System.IO.FileInfo> flist = Pub.dbm.Getfiles(DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd 00:00:00")), DateTime.Now);

            // 리스트 불러오기
            DataSet1.ResultDataDataTable tb = Pub.dbm.GetDatas(flist);
            if(tb != null)
            {
                dataSet1.ResultData.Clear();
                dataSet1.Merge(tb);
                dataSet1.AcceptChanges();
                Pub.log.AddI("Refresh DataList");
            }

            if (dv.RowCount > 0)
                dv.FirstDisplayedScrollingRowIndex = 0;
        }

        private void exportCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dv.ExportData("todaylist.csv", false);
        }

        private void arLabel26_Click(object sender, EventArgs e)
        {
            RefreshTodayList();
        }

        /// <summary>
        /// Runs every 20 ms on the UI thread. runSM stops a tick from running the body again before
        /// an earlier pass has reached its end. A step requested through Pub.NewStep is logged and
        /// applied at the top of the next pass, and the switch then works on Pub.Step as it stands
        /// after StepApply.
        /// </summary>
        private void _MainLoop(object sender, EventArgs e)
        {
            if (runSM) return;
            runSM = true;
            
            _SPS();

            if(Pub.NewStep != Pub.Step)
            {
                Pub.log.Add("STEP", string.Format("STEP CHANGED: {0} >> {1}",Pub.Step,Pub.NewStep),true);
                Pub.StepApply();
                UpdateControls();
            }

            switch(Pub.Step)
            {
                case Pub.eSystemStep.IDLE:
                    
                    break;

                // _SM_Run completes in one call, and FINISH is requested whether the result came
                // out OK or NG.
                case Pub.eSystemStep.RUN:
                    // 검사                        
                    _SM_Run();                        
                    Pub.NewStep = Pub.eSystemStep.FINISH;
                    break;

                case Pub.eSystemStep.FINISH:
                    
                    if (Pub.Result.result == CResult.eResult.OK)
                        Pub.log.Add("BARCODE Validate OK:" + Pub.Result.Lot + "/" + Pub.Result.Tape, true);
                    else
                        Pub.log.Add("BARCODE Validate Fail:" + Pub.Result.Memo, true);

                    // Records the finished run. The time is taken now, not from Result.startTime.
                    // Input is the byte read at index 0, and Output is the configured OK or NG
                    // byte, which is also written at index 0 so the outputs show the result.
                    DataSet1.ResultDataRow row = dataSet1.ResultData.NewResultDataRow();
                    row.UserName = Pub.LoginName;
                    row.UserNo = Pub.LoginNo;
                    row.StartTime = DateTime.Now;
                    row.Lot = Pub.Result.Lot;
                    row.Tape = Pub.Result.Tape;
                    row.Input = Pub.dio.InputValue(0);
                    row.Memo = Pub.Result.Memo;
                    row.Result = Pub.Result.result.ToString();

                    if (Pub.Result.result == CResult.eResult.OK)
                    {
                        row.Output = Pub.setting.DOOutputOK;
                        Pub.dio.SetOutput(0, Pub.setting.DOOutputOK);
                    }
                    else
                    {
                        row.Output = Pub.setting.DOOutputNG;
                        Pub.dio.SetOutput(0, Pub.setting.DOOutputNG);
                    }

                    // The row goes to the grid's table and to the database manager. bs.Position 0
                    // selects the top row, the newest one under the StartTime Desc sort.
                    dataSet1.ResultData.AddResultDataRow(row);
                    Pub.dbm.Add(row, true);
                    dv.AutoResizeColumns();
                    bs.Position = 0;

                    Pub.NewStep = Pub.eSystemStep.RESULT;
                    break;

                // RESULT lasts one pass and then returns to IDLE. The result stays on screen and
                // the outputs stay set; the next lot scan clears Pub.Result, and ClearBarcode
                // turns the outputs off.
                case Pub.eSystemStep.RESULT:
                    Pub.NewStep = Pub.eSystemStep.IDLE;
                    break;

                case Pub.eSystemStep.TEACH:
                    break;

                // Shutdown takes several passes. CLOSING optionally turns the outputs off and
                // flushes the log. CLOSEWAIT disposes the DIO device on each pass until its
                // monitor reports stopped. CLOSED stops this timer and calls Close, which
                // __Closing now lets through.
                case Pub.eSystemStep.CLOSING:
                    if (Pub.setting.DOAutoOff_Quit)
                        Pub.dio.DO_AllOFF();
                    Pub.log.Add("Program Close",true);
                    Pub.log.Flush();
                    Pub.NewStep = Pub.eSystemStep.CLOSEWAIT;
                    break;

                case Pub.eSystemStep.CLOSEWAIT:
                    if (!Pub.dio.isRunIOMonitor)
                        Pub.NewStep = Pub.eSystemStep.CLOSED;
                    else
                    {
                        if (!Pub.dio.isDisposed)
                            Pub.dio.Dispose();
                    }
                    break;

                case Pub.eSystemStep.CLOSED:
                    tmSM.Enabled = false;
                    Close();
                    break;
            }

            runSM = false;
        }

        bool runSM = false;
        //-----------------------------------------------------------------------------------------
        // 검사 시작
        public void _SM_Run()
        {
            // 모델검색
            DataSet1.ModelRow m = Pub.mdm.GetModelData(Pub.Result.Lot);
            // _SM_Run decides OK or NG for the stored lot and tape. The lot is looked up again
            // here, so a model that has gone since the scan gives NG at once, with the message on
            // the lot line.
            if (m == null)
            {
                Pub.Result.result = CResult.eResult.NG;
                Pub.Result.Memo = Lang.등록된LOT가아닙니다 + " (" + Pub.Result.Lot + ")";
                Pub.Result.Msg1Error = true;
                Pub.Result.Msg1 = Pub.Result.Memo;
                lbM1.Text = Pub.Result.Memo;
                lbM1.ForeColor = Color.Red;
                return;
            }
            
            // TapeBarcode holds the accepted tapes separated by '/', and the match ignores case.
            // With "A1/B2" and a tape of "b2", the split gives A1 and B2, B2 matches, and the
            // result is OK.
            string[] rlst = m.TapeBarcode.Split('/');

            bool flag = false;
            foreach(string s in rlst)
            {
                if(s.ToUpper()==Pub.Result.Tape.ToUpper())
                {
                    flag = true;
                    break;
                }
            }

            if (!flag)
            {
                Pub.Result.result = CResult.eResult.NG;
                Pub.Result.Memo = Lang.바코드가일치하지않습니다 + " Tape=" + Pub.Result.Tape + ",Ref=" + m.TapeBarcode;
                Pub.Result.Msg2Error = true;
                Pub.Result.Msg2 = Pub.Result.Memo;
            }
            else
            {
                Pub.Result.result = CResult.eResult.OK;
                Pub.Result.Memo = string.Empty;
                Pub.Result.Msg2Error = false;
                Pub.Result.Msg2 = Lang.바코드가일치합니다;
            }

            
            // Only an OK barcode match goes on to the input checks. Each of the three condition
            // slots is tested by its type: type 1 needs every selected pin on, and type 2 needs at
            // least one. Other types are skipped. The first slot that fails sets NG and ends the
            // loop.
            if (Pub.Result.result == CResult.eResult.OK)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (Pub.setting.DIConditiontype[i] == 1)
                    {
                        bool ok = true;
                        // An AND slot with no selected pins passes, because ok starts true.
                        for (int p = 0; p < 8; p++)
                        {
                            if (Pub.setting.GetDICondition(i, p))
                            {
                                if (!Pub.dio.INPUT(p, false))
                                {
                                    ok = false;
                                    break;
                                }
                            }
                        }

                        if (!ok)
                        {
                            Pub.Result.result = CResult.eResult.NG;
                            // The memo shows the current input byte and the slot's condition byte
                            // in two hex digits each, for example Cur:05,Ref:07.
                            Pub.Result.Memo = string.Format(Lang.입력접점오류 + "(AND) Cur:" + Pub.dio.InputValue(0).ToString("X2") + ",Ref:" + Pub.setting.DICondition[i].ToString("X2"));
                            break;
                        }
                    }
                    else if (Pub.setting.DIConditiontype[i] == 2)
                    {
                        // An OR slot with no selected pins fails, because ok starts false and
                        // nothing sets it.
                        bool ok = false;
                        for (int p = 0; p < 8; p++)
                        {
                            if (Pub.setting.GetDICondition(i, p))
                            {
                                if (Pub.dio.INPUT(p, false))
                                {
                                    ok = true;
                                    break;
                                }
                            }
                        }

                        if (!ok)
                        {
                            Pub.Result.result = CResult.eResult.NG;
                            Pub.Result.Memo = string.Format(Lang.입력접점오류 + "(OR) Cur:" + Pub.dio.InputValue(0).ToString("X2") + ",Ref:" + Pub.setting.DICondition[i].ToString("X2"));
                            break;
                        }
                    }
                }
            }
        }
        #region SPS

        void _SPS()
        {



        }
        #endregion

        
    }
}
