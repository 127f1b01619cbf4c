/*
 * Main window of a slot-based storage station. On Load it sets up settings and devices, then shows
 * each slot and its inventory items in cmsview1. Work runs through a step machine held in Pub.Step
 * and Pub.NewStep: menu handlers, keys and barcode commands request a step by writing Pub.NewStep.
 * The step timer's handler _MainLoop applies each request, refreshes the buttons, and runs the
 * login, input and save stages for input, output and re-input. Digital input changes mark slots
 * open or closed on screen, and a second timer refreshes status text, device colours and auto
 * logout. Closing is deferred: the first close request is cancelled, and the step machine shuts
 * the devices down before closing the form for real.
 */
using arCtl;
using CMSControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using static Project.Device.Barcode;
using arDev;
using Project.Dialog;
using System.Threading;

namespace Project
{
    public partial class fMain : System.Windows.Forms.Form
        
    {
        enum eSearchResult { None = 0, Exist, Deleted }
        Pub.eSearchType SearchType = Pub.eSearchType.Lot;
        
        string SearchKey = string.Empty;
        /// <summary>
        /// The one history window kept by Menu_History; a new one is created when this is null or
        /// disposed.
        /// </summary>
        fHistory frm_history = null;
        /// <summary>
        /// True between a mouse-down and a mouse-up on lbTitle; while it is set, mouse moves drag
        /// the borderless window.
        /// </summary>
        bool fMove = false;
        /// <summary>
        /// Pointer position at mouse-down, in lbTitle's own coordinates.
        /// </summary>
        Point MDownPos;
        fModel fModel = null;
        /// <summary>
        /// Re-entry guard for _MainLoop. The loop opens modal dialogs whose message pumps let the
        /// step timer tick again, and this flag makes those nested ticks return at once.
        /// </summary>
        bool runSM = false;

        public fMain()
        {
            InitializeComponent();
            // Form-level key handling, which works because KeyPreview is on. Most keys call the
            // matching menu button's PerformClick, so they run the same handlers as mouse clicks.
            KeyDown += (s1, e1) =>
            {
                if (e1.KeyCode == Keys.Escape) { Close(); }
                else if (e1.KeyCode == Keys.D && e1.Control)
                {
                    // Ctrl+D toggles the slot view's debug drawing, and Invalidate repaints it at
                    // once.
                    cmsview1.isDebug = !cmsview1.isDebug;
                    cmsview1.Invalidate();
                }
                else if (e1.KeyCode == Keys.F12) btSetting.PerformClick();
                else if (e1.KeyCode == Keys.F11) btLog.PerformClick();
                else if (e1.KeyCode == Keys.F8) btHistory.PerformClick();
                else if (e1.KeyCode == Keys.F4) btClear.PerformClick();
                else if (e1.KeyCode == Keys.F5) btI.PerformClick();
                else if (e1.KeyCode == Keys.F6) btO.PerformClick();
                else if (e1.KeyCode == Keys.F7) btRe.PerformClick();

                else if (e1.KeyCode == Keys.F9) btPrev.PerformClick();
                else if (e1.KeyCode == Keys.F10) btNext.PerformClick();





                else if (e1.KeyCode == Keys.F1 && e1.Control && e1.Shift)
                {
                    // Ctrl+Shift+F1 and Ctrl+Shift+F2 are tested before the plain F1 and F2
                    // branches; in the reverse order, the plain branches would catch them first.
                    fDebug f = new Dialog.fDebug();
                    f.Show();
                }
                else if (e1.KeyCode == Keys.F2 && e1.Control && e1.Shift)
                {
                    fLog m = new fLog();
                    m.Show();
                }
                else if (e1.KeyCode == Keys.F2) btModel.PerformClick();
                else if (e1.KeyCode == Keys.F1)
                {
                    btLogin.PerformClick();
                }
                // Every key press counts as user activity for the auto logout check in
                // tmDisplay_Tick; the comparison only ever moves LastInputTime forward.
                if (DateTime.Now > Pub.LastInputTime) Pub.LastInputTime = DateTime.Now;
            };
            MouseMove += (s1, e1) =>
              {
                  if (DateTime.Now > Pub.LastInputTime) Pub.LastInputTime = DateTime.Now;
              };
            // Close requests go through __Closing, which hands the real close to the step machine.
            this.FormClosing += new FormClosingEventHandler(__Closing);
            cmsview1.ItemClick += (cmsview1_ItemClick);
            cmsview1.Message += (cmsview1_Message);
            // The title label is the drag handle of the window, since the form has no border.
            lbTitle.MouseDown += LbTitle_MouseDown;
            lbTitle.MouseMove += LbTitle_MouseMove;
            lbTitle.MouseUp += LbTitle_MouseUp;
        }

        /// <summary>
        /// Forwards slot view messages to the program log with a CTL prefix; errors become error
        /// entries.
        /// </summary>
        private void cmsview1_Message(object sender, cmsview.MessageEvent e)
        {
            if (e.isError) Pub.log.AddE("CTL:" + e.Message);
            else Pub.log.Add("CTL:" + e.Message, true);
        }
        /// <summary>
        /// Handles left clicks only. In Stop, clicking the slot that is already the single
        /// selection opens its detail dialog; during WaitIn, a click picks the target slot once.
        /// </summary>
        private void cmsview1_ItemClick(object sender, cmsview.ItemClickEvent e)
        {
            string msg = "button = " + e.Button.ToString() + "\n";
            msg += "Index = " + e.Index.ToString() + "\n";
            msg += "Point = " + e.Point.ToString() + "\n";
            msg += "Area = " + e.Area.ToString() + "\n";
            msg += "ID = " + cmsview1.Slots[e.Index].Name;

            if (e.Button == MouseButtons.Left)
            {
                if (Pub.Step == eSystemStep.Stop)
                {

                    Slot s = cmsview1.Slots[e.Index];

                    // The dialog opens only when preSelectedIndex holds exactly one entry and it
                    // equals the clicked index.
                    if (cmsview1.preSelectedIndex.Count == 1 && cmsview1.preSelectedIndex[0] == e.Index)
                    {


                        int idx = e.Index;
                        fItemInfo frm = new fItemInfo(idx);
                        frm.ShowDialog();

                        cmsview1.Invalidate();

                    }
                }
                else if (Pub.Step == eSystemStep.WaitIn)
                {
                    // -1 is the no-slot value, the same one tested in tmDisplay_Tick; once a slot
                    // is set, later clicks do not change it.
                    if (Pub.Result.SlotIndex == -1)
                    {
                        if (cmsview1.preSelectedIndex.Count == 1 && cmsview1.preSelectedIndex[0] == e.Index)
                            Pub.Result.SlotIndex = cmsview1.preSelectedIndex[0];
                    }
                }
            }
        }
        /// <summary>
        /// The close is cancelled while Step is below Closing, and a Yes answer only requests the
        /// Closing step. _MainLoop then shuts the devices down and, at Closed, calls Close again.
        /// By then Step is past Closing, so this check lets it through; this depends on the enum
        /// order of eSystemStep.
        /// </summary>
        private void __Closing(object sender, FormClosingEventArgs e)
        {
            MessageWindow.CloseAll();
            if (Pub.Step < eSystemStep.Closing)
            {
                DialogResult dr = Util.MsgQ(Lang.종료하시겠습니까);
                e.Cancel = true;
                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    Pub.NewStep = eSystemStep.Closing;
                }
            }
        }
        /// <summary>
        /// Order matters here. Pub.init runs before any setting is read, and the log hook is
        /// attached before the devices start so their messages reach the on-screen log. The timers
        /// start last, so the step machine never runs against half-built state.
        /// </summary>
        private void __Load(object sender, EventArgs e)
        {
            lbTitle.Text = Application.ProductName + " ver " + Application.ProductVersion;

            Pub.init();
            if (Pub.setting.FullScreen) WindowState = FormWindowState.Maximized;
            else Size = Pub.setting.WindowSize;

            // Centres the window on the primary screen by hand; for example, a 1024-wide window on
            // a 1920-wide screen gets Left = (1920 - 1024) / 2 = 448.
            Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            Top = (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;
            Show();
            // Mirrors every log entry into the on-screen log box.
            Pub.log.RaiseMsg += new priteVex.Log.RaiseMsgEventHandler((t1, type1, msg1) =>
            {
                logTextBox1.AddMsg(type1, msg1);
            });
            // Lets the window paint before the slower device setup below.
            Application.DoEvents();
            _SetLang();

            Lanravel.RestfulService.isLocalTEST = false;

            if (Pub.setting.IODeviceName.isEmpty()) Pub.dio.Init("");
            else Pub.dio.Init(Pub.setting.IODeviceName);
            Pub.dio.IOValueChanged += new EventHandler<arDev.ADVUSB4761.IOValueEventArgs>(Dio_IOValueChanged);
            Pub.dio.IOMessage += (s1, e1) => { if (e1.IsError) Pub.log.AddE(e1.Message); else Pub.log.Add(e1.Message, true); };
            // The I/O monitor starts only after a successful init; on failure, tmDisplay_Tick
            // keeps sbDIO blinking.
            if (!Pub.dio.initOK)
            {
                Pub.log.AddE("dio init error : " + Pub.dio.deviceDescription);
            }
            else
            {
                Pub.log.Add("dio init ok: " + Pub.dio.deviceDescription, true);
                Pub.dio.RunMonitor();
                if (Pub.setting.DOAutoOff_Start) Pub.dio.DO_AllOFF();
            }

            // Model data must be loaded before the slot view is filled from it below.
            Pub.mdm.Load();

            // The handler is attached even when no port is set, so opening the port later from the
            // settings dialog needs no new subscription.
            Pub.barcode.ReceiveData += new EventHandler<ReceiveDataEventArgs>(barcode_ReceiveData);
            if (!Pub.setting.Barcode.isEmpty())
            {
                Pub.barcode.PortName = Pub.setting.Barcode;
                if (!Pub.barcode.Open(true)) Pub.log.AddE("Barcode Open Error: " + Pub.setting.Barcode);
            }
            sbBcd.Text = "DEVICE - BARCODE : " + Pub.setting.Barcode;
            // Resets Pub.Result and turns all outputs off, so work starts from a clean state.
            ClearBarcode();

            cmsview1.GridCount = Pub.setting.GridCount;
            cmsview1.ItemMargin = 5;
            // Fonts and colours are applied first, then slots and items are built, then the view
            // is repainted once.
            _Refresh_CMSView_SlotDesign();
            _Refresh_CMSView_SlotItem();
            cmsview1.Invalidate();
            UpdateControls();
            tmSM.Start();
            tmDisplay.Start();

            Pub.log.Add("Program Start", true);
        }
        /// <summary>
        /// Moves the window by the pointer's offset from the mouse-down point. For example, down at
        /// (10,5) and now at (15,7) shifts the window by (5,2), which puts the pointer back at
        /// (10,5) in the label, so the drag follows the mouse without drift.
        /// </summary>
        private void LbTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (fMove)
            {
                Point p = new Point(e.X - MDownPos.X, e.Y - MDownPos.Y);
                this.Left += p.X;
                this.Top += p.Y;
                p = new System.Drawing.Point(0, 0);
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
        /// <summary>
        /// Copies fonts and colours from Pub.design onto the slot view; it is called at Load and
        /// after the slot design dialog.
        /// </summary>
        private void _Refresh_CMSView_SlotDesign()
        {
            cmsview1.Font_No = Pub.design.Font_No;
            cmsview1.Font_Top = Pub.design.Font_Top;
            cmsview1.Font = Pub.design.Font_Middle;
            cmsview1.Font_Bottom = Pub.design.Font_Bottom;
            cmsview1.slotColorDisable = Pub.design.Color_Disable;
            cmsview1.slotColorUnUsed = Pub.design.Color_UnUsed;
            cmsview1.slotColorSelect = Pub.design.Color_Selected;
        }
        /// <summary>
        /// Rebuilds the whole slot view: one Slot per configured slot and one Item per inventory
        /// row. Slot indexes start at zero in the view but at one in the inventory lookup, so slot
        /// 0 reads the inventory for slot 1.
        /// </summary>
        private void _Refresh_CMSView_SlotItem()
        {
            cmsview1.Items.Clear();
            cmsview1.Slots.Clear();
            for (byte i = 0; i < Pub.setting.SlotCount; i++)
            {
                DataSet1.SlotRow sr = Pub.mdm.GetSlotData(i);
                Slot slot = new Slot();
                slot.Index = i;

                // A slot without a data row is shown grey, nameless and disabled.
                if (sr != null)
                {
                    slot.Name = sr.Name;
                    slot.BackColor = Color.FromArgb(sr.BackColor);
                    slot.Enable = sr.Enable;
                }
                else
                {
                    slot.Name = "--";

                    slot.Name = string.Empty;
                    slot.BackColor = Color.Gray;
                    slot.Enable = false;
                }
                cmsview1.Slots.Add(slot);


                DataSet1.InventoryRow[] ir = Pub.mdm.GetInventory(i + 1);
                if (ir != null)
                {
                    foreach (var iItem in ir)
                    {

                        Item item = new Item();
                        item.SlotIDX = i;
                        item.SID = iItem.UID;
                        item.VLOT = iItem.VLot;

                        // A missing vendor row or item row leaves the matching text empty.
                        DataSet1.VenderRow vr = Pub.mdm.GetVender(iItem.VLot);
                        if (vr == null) item.VNAME = string.Empty;
                        else item.VNAME = vr.Name;

                        DataSet1.ItemRow itr = Pub.mdm.GetItem(iItem.UID, iItem.VLot);
                        if (itr != null)
                        {
                            item.Name = itr.ItemName;
                            item.Model = itr.Model;
                            item.Serial = itr.Serial;
                        }
                        else
                        {
                            item.Name = string.Empty;
                            item.Model = string.Empty;
                            item.Serial = string.Empty;
                        }

                        item.Qty = iItem.Qty;

                        cmsview1.Items.Add(item);
                    }
                }
            }
            // Set after every rebuild, as Menu_Setting also does when the grid count changes.
            cmsview1.bRePaint = true;
        }
        private void _SetLang()
        {
            btClear.Text = "[F4] " + Lang.메뉴_초기화;
            btModel.Text = Lang.메뉴_모델편집;
            toolTip1.SetToolTip(btModel, "F2");
            btSetting.Text = Lang.메뉴_설정;
            toolTip1.SetToolTip(btSetting, "F12");
            ttLog.Text = Lang.Log;
        }
        // Under Mono InvokeRequired is false on other threads while Load runs, and the monitor
        // starts there, so the handler compares the thread too.
        readonly Thread uiThread = Thread.CurrentThread;
        /// <summary>
        /// Runs on the UI thread. An input pin change sets the Opend flag of the slot with the same
        /// index as the pin; for example, input 3 going true marks slot 3 open. Output changes are
        /// only logged.
        /// </summary>
        private void Dio_IOValueChanged(object sender, arDev.ADVUSB4761.IOValueEventArgs e)
        {
            //invoke 필요
            if (this.InvokeRequired || Thread.CurrentThread != uiThread)
            {
                // Re-posts the same event to the UI thread and returns; the posted call then
                // passes this check.
                this.BeginInvoke(new EventHandler<arDev.ADVUSB4761.IOValueEventArgs>(Dio_IOValueChanged), new object[] { sender, e });
                return;
            }
            if (Pub.setting.Log_IO)
            {
                Pub.log.Add("DIO", string.Format("DIR:{0},IDX:{1},VAL={2}", e.Direction, e.ArrIDX, e.NewValue), true);
            }
            if (e.Direction == eIOPINDIR.INPUT)
            {
                cmsview1.Slots[e.ArrIDX].Opend = e.NewValue;
                cmsview1.Invalidate();
            }




        }
        /// <summary>
        /// Scanned text is upper-cased and trimmed, then compared with the configured command
        /// codes. A match acts like the matching button; any other text is only logged, and only
        /// when the step is not Stop.
        /// </summary>
        private void barcode_ReceiveData(object sender, ReceiveDataEventArgs e)
        {

            //invoke 필요
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<ReceiveDataEventArgs>(barcode_ReceiveData), new object[] { sender, e });
                return;
            }
            MessageWindow.CloseAll();
            string SerialData = e.StrValue.ToUpper().Trim();
            Pub.log.Add("BARCODE", "Recv:" + SerialData, true);

            // The reset code returns to Stop from any step and clears the current result.
            if (SerialData == Pub.setting.bcdcmd_reset)
            {
                ClearBarcode();
                MessageWindow.CloseAll();
                Pub.NewStep = eSystemStep.Stop;
            }
            else if (SerialData == Pub.setting.bcdcmd_input) btI.PerformClick();
            else if (SerialData == Pub.setting.bcdcmd_output) btO.PerformClick();
            else if (SerialData == Pub.setting.bcdcmd_reinput) btRe.PerformClick();

            else
            {
                if (Pub.Step == eSystemStep.Stop)
                {

                }
                else
                {
                    Pub.log.AddAT("Pass barcode step=" + Pub.Step.ToString());
                }
            }

        }

        private void btLogin_Click(object sender, EventArgs e)
        {
            Menu_Login();
        }
        /// <summary>
        /// Toggles login. With no LoginNo it shows the login dialog; otherwise it asks the user to
        /// confirm logout. The buttons are refreshed in both branches.
        /// </summary>
        private void Menu_Login()
        {
            if (Pub.LoginNo.isEmpty())
            {
                Dialog.fLogin f = new Dialog.fLogin();
                if (f.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
                UpdateControls();
            }
            else
            {

                string msg = "로그아웃을 하시겠습니까?\n\n";
                msg += "No : {0}\n";
                msg += "Name : {1}";
                msg = string.Format(msg, Pub.LoginNo, Pub.LoginName);
                DialogResult dr = Util.MsgQ(msg);
                if (dr == System.Windows.Forms.DialogResult.Yes) Pub.SetLogout();
                UpdateControls();
            }
        }

        private void Menu_History()
        {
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
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
        }
        private void Menu_Log()
        {
            fLog frm = new fLog(); frm.TopMost = true;
            frm.Show();
        }
        private void btSetting_Click(object sender, EventArgs e)
        {
            Menu_Setting();
        }
        /// <summary>
        /// Saves settings only on OK, then applies what can change while running. The barcode port
        /// is opened if it is closed, or closed and reopened if the port name changed; an open port
        /// with the same name is left alone.
        /// </summary>
        private void Menu_Setting()
        {
            fSetting frm = new fSetting();
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Pub.setting.Save();
                Pub.log.AddI("Setting Save");
                Pub.log.Add(Pub.setting.ToString(), true);
                if (!Pub.setting.Barcode.isEmpty())
                {
                    if (!Pub.barcode.IsOpen)
                    {
                        Pub.barcode.PortName = Pub.setting.Barcode;
                        if (!Pub.barcode.Open(true)) Pub.log.AddE("BAROCDE OPEN ERROR");
                        else Pub.log.Add("BARCODE", "OPEN:" + Pub.setting.Barcode, true);
                    }
                    else if (Pub.barcode.PortName != Pub.setting.Barcode)
                    {
                        Pub.barcode.Close(true);
                        Pub.barcode.PortName = Pub.setting.Barcode;
                        if (!Pub.barcode.Open(true)) Pub.log.AddE("BARCODE OPEN ERROR");
                        else Pub.log.Add("BARCODE", "PORT CHANGE RE OPEN : " + Pub.setting.Barcode, true);
                    }
                }

                // A change in grid count sets the full repaint flag before the new value is
                // assigned.
                if (cmsview1.GridCount != Pub.setting.GridCount) cmsview1.bRePaint = true;
                cmsview1.GridCount = Pub.setting.GridCount;
                cmsview1.Invalidate();
                UpdateControls();
            }
        }

        /// <summary>
        /// Runs on the display timer. Besides status text, it handles auto logout and blinks the
        /// device status colours.
        /// </summary>
        private void tmDisplay_Tick(object sender, EventArgs e)
        {
            lbTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (Pub.isLogin() && Pub.setting.AutoLogout > 0)
            {
                // AutoLogout is in seconds. For example, with 60 and the last input at 10:00:00,
                // the user is logged out on the first tick after 10:01:00; zero turns the check
                // off.
                if (DateTime.Now > Pub.LastInputTime.AddSeconds(Pub.setting.AutoLogout))
                {
                    Pub.log.AddI("Auto Logout (Timeout:" + Pub.setting.AutoLogout.ToString() + "s)");
                    Pub.SetLogout();
                    UpdateControls();
                }
            }
            // Only Stop and WaitIn have guidance text; other steps keep the last text shown.
            switch (Pub.Step)
            {
                case eSystemStep.Stop:
                    if (lbMsg.ForeColor != Color.DeepSkyBlue) lbMsg.ForeColor = Color.DeepSkyBlue;
                    lbMsg.Text = "좌측메뉴를 이용하여 입고/출고/재입고를 선택하세요";
                    break;
                case eSystemStep.WaitIn:
                    if (!Pub.isLogin()) lbMsg.Text = "로그인이 필요합니다";
                    else if (Pub.Result.SID.isEmpty()) lbMsg.Text = "RFID 바코드를 이용하여 품명을 검색하거나 SID/VENDER를 입력해주세요.";
                    else if (Pub.Result.SlotIndex == -1) lbMsg.Text = "입고할 슬롯을 선택하세요. 빈 슬롯도 선택 가능 합니다";
                    else lbMsg.Text = "";
                    break;
            }

            lbSID.Text = "SID : " + Pub.Result.SID;
            lbVLot.Text = "Vender Lot : " + Pub.Result.VLot + "\nVender : " + Pub.Result.VName;


            if (Pub.isLogin()) lbUserNo.Text = string.Format("[{0}] {1}", Pub.LoginNo, Pub.LoginName);
            else lbUserNo.Text = "No Login";
            // When the port is closed or the DIO init failed, that status cell swaps between
            // Tomato and White on each tick, so it blinks at the display timer rate.
            if (Pub.barcode.IsOpen) sbBcd.BackColor = Color.Lime;
            else
            {
                if (sbBcd.BackColor == Color.Tomato) sbBcd.BackColor = Color.White;
                else sbBcd.BackColor = Color.Tomato;
            }
            if (Pub.dio.initOK) sbDIO.BackColor = Color.Lime;
            else
            {
                if (sbDIO.BackColor == Color.Tomato) sbDIO.BackColor = Color.White;
                else sbDIO.BackColor = Color.Tomato;

            }
            lbSM.Text = Pub.Step.ToString();


        }
        /// <summary>
        /// Enables menu buttons by step: all of them in Stop, and only btI during any wait step.
        /// Other steps leave the buttons as they were.
        /// </summary>
        private void UpdateControls()
        {
            sbBcd.Text = "DEVICE-BARCODE : " + Pub.setting.Barcode;

            switch (Pub.Step)
            {
                case eSystemStep.Stop:
                    btI.Enabled2 = true;
                    btO.Enabled2 = true;
                    btRe.Enabled2 = true;
                    btModel.Enabled2 = true;
                    btSetting.Enabled2 = true;
                    break;
                case eSystemStep.WaitIn:
                case eSystemStep.WaitOut:
                case eSystemStep.WaitReturn:
                    btI.Enabled2 = true;
                    btO.Enabled2 = false;
                    btRe.Enabled2 = false;
                    btModel.Enabled2 = false;
                    btSetting.Enabled2 = false;
                    break;
            }
        }
        private void toolStripButton2_Click_1(object sender, EventArgs e)
        {
            Menu_Clear();
        }
        /// <summary>
        /// Abandons the current work. It clears the result and outputs, logs out unless KeepLogin
        /// is set, closes messages and the selection, and requests Stop.
        /// </summary>
        private void Menu_Clear()
        {
            ClearBarcode();

            if (!Pub.setting.KeepLogin) Pub.SetLogout();
            MessageWindow.CloseAll();
            UpdateControls();


            cmsview1.ClearSelectItem();
            cmsview1.Invalidate();

            Pub.NewStep = eSystemStep.Stop;
        }
        /// <summary>
        /// Can be called from any thread, because it re-posts itself to the UI thread. Besides
        /// clearing Pub.Result, it turns every digital output off.
        /// </summary>
        private void ClearBarcode()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(ClearBarcode));
                return;
            }
            Pub.Result.Clear();
            
            Pub.log.AddI("Clear Barcode");
            Pub.dio.DO_AllOFF();

            
        }

        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            Menu_Model();
        }
        /// <summary>
        /// Opens fModel modally and, once it closes, rebuilds the slot items from Pub.mdm so edits
        /// show at once.
        /// </summary>
        private void Menu_Model()
        {
            if (fModel == null || fModel.IsDisposed)
            {
                fModel f = new fModel();
                f.ShowDialog();
                _Refresh_CMSView_SlotItem();
                cmsview1.Invalidate();

            }
            else
            {
                if (fModel.WindowState == FormWindowState.Minimized)
                    fModel.WindowState = FormWindowState.Normal;
                fModel.Show();
                fModel.Activate();
            }
        }
        private void arLabel26_Click(object sender, EventArgs e)
        {
        }
        private void exportCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void toolStripButton1_Click_2(object sender, EventArgs e)
        {
            Menu_Input();
        }
        /// <summary>
        /// Starts input only from Stop, with a cleared result, and _MainLoop picks up WaitIn on its
        /// next tick. A second request during WaitIn shows an error; in other steps the request
        /// does nothing.
        /// </summary>
        private void Menu_Input()
        {
            if (Pub.Step == eSystemStep.Stop)
            {
                Pub.log.Add("input process start :  " + Pub.Step.ToString(), true);

                Pub.Result.Clear();
                Pub.NewStep = eSystemStep.WaitIn;
            }
            else if (Pub.Step == eSystemStep.WaitIn)
            {
                Util.MsgE("입고작업이 진행 중 입니다");
            }

        }

       

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            cmsview1.Page--;
            Pub.log.Add("Page Prev", true);
        }
        private void toolStripButton2_Click_2(object sender, EventArgs e)
        {
            cmsview1.Page++;
            Pub.log.Add("Page Next", true);
        }
        private void toolStripButton2_Click_3(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Same pattern as Menu_Input, for re-input; the target step is WaitReturn.
        /// </summary>
        private void Menu_ReInput()
        {
            if (Pub.Step == eSystemStep.Stop)
            {
                Pub.log.Add("REINPUT process start :  " + Pub.Step.ToString(), true);

                Pub.Result.Clear();
                Pub.NewStep = eSystemStep.WaitReturn;
            }
            else if (Pub.Step == eSystemStep.WaitReturn)
            {
                Util.MsgE("재 입고 작업이 진행 중 입니다");
            }

        }
        private void toolStripButton3_Click_1(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Same pattern as Menu_Input, for output; the target step is WaitOut.
        /// </summary>
        private void Menu_Output()
        {
            if (Pub.Step == eSystemStep.Stop)
            {
                Pub.log.Add("OUTPUT process start :  " + Pub.Step.ToString(), true);

                Pub.Result.Clear();
                Pub.NewStep = eSystemStep.WaitOut;
            }
            else if (Pub.Step == eSystemStep.WaitOut)
            {
                Util.MsgE("출고작업이 진행 중 입니다");
            }

        }
        private void toolStripButton1_Click_3(object sender, EventArgs e)
        {
            Pub.log.AddE("sd");
        }

        /// <summary>
        /// Logs only when Page actually changed, so nothing is logged if the control leaves Page as
        /// it was.
        /// </summary>
        private void arLabel2_Click(object sender, EventArgs e)
        {
            ushort o = cmsview1.Page;
            cmsview1.Page--;
            if (o != cmsview1.Page) Pub.log.Add("Page Prev : " + cmsview1.Page.ToString(), true);
        }

        private void arLabel3_Click(object sender, EventArgs e)
        {
            ushort o = cmsview1.Page;
            cmsview1.Page++;
            if (o != cmsview1.Page) Pub.log.Add("Page Next : " + cmsview1.Page.ToString(), true);
        }

        private void arLabel2_Click_1(object sender, EventArgs e)
        {
            Menu_Setting();
        }

        private void arLabel3_Click_1(object sender, EventArgs e)
        {
            Menu_Model();
        }

        private void ttUser_Click(object sender, EventArgs e)
        {
            Menu_Login();
        }

        private void arLabel4_Click(object sender, EventArgs e)
        {
            Menu_Input();
        }

        private void arLabel5_Click(object sender, EventArgs e)
        {
            Menu_Output();
        }

        private void arLabel6_Click(object sender, EventArgs e)
        {
            Menu_ReInput();
        }

        private void arLabel4_Click_1(object sender, EventArgs e)
        {
            Menu_Clear();
        }

        private void btHistory_Click(object sender, EventArgs e)
        {
            Menu_History();
        }

        private void btLog_Click(object sender, EventArgs e)
        {
            Menu_Log();
        }

        private void arLabel5_Click_1(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void arLabel4_Click_2(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
                WindowState = FormWindowState.Normal;
            else WindowState = FormWindowState.Maximized;
        }

        private void arLabel3_Click_2(object sender, EventArgs e)
        {
            Close();
        }

        private void lbTitle_DoubleClick(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
                WindowState = FormWindowState.Normal;
            else WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Needs at least one selected slot, and design changes apply only on OK.
        /// </summary>
        private void designToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (cmsview1.preSelectedIndex.Count < 1) return;

            fSlotDesign frm = new fSlotDesign();
            if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            _Refresh_CMSView_SlotDesign();
            cmsview1.Invalidate();


        }

        /// <summary>
        /// Step machine tick. A pending NewStep is applied first, along with the button and view
        /// updates; then the current step's work runs. Wait steps block on modal dialogs, which is
        /// why the runSM guard matters here.
        /// </summary>
        private void _MainLoop(object sender, EventArgs e)
        {
            if (runSM) return;
            runSM = true;
            _SPS();
            if (Pub.NewStep != Pub.Step)
            {
                Pub.StepApply();
                UpdateControls();
                cmsview1.step = Pub.Step;
                cmsview1.Invalidate();
            }
            switch (Pub.Step)
            {
                case eSystemStep.Stop:
                    break;
                case eSystemStep.WaitIn:
                case eSystemStep.WaitOut:
                case eSystemStep.WaitReturn:
                    // Every wait step needs a login; cancelling the login dialog returns to Stop.
                    if (!Pub.isLogin())
                    {
                        Dialog.fLogin f = new Dialog.fLogin();
                        if (f.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                            Pub.NewStep = eSystemStep.Stop;
                    }
                    else if (Pub.Result.SID.isEmpty())
                    {
                        // The run type sets the dialog mode: IN for WaitIn, OUT for WaitOut and RE
                        // for WaitReturn.
                        Pub.eRunType runType = Pub.eRunType.IN;
                        if (Pub.Step == eSystemStep.WaitOut) runType = Pub.eRunType.OUT;
                        else if (Pub.Step == eSystemStep.WaitReturn) runType = Pub.eRunType.RE;
                        Dialog.fInput fi = new Dialog.fInput(runType);
                        if (fi.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            Pub.NewStep = eSystemStep.Stop;
                            Pub.log.Add(runType.ToString() + " Canceled", true);
                            break;
                        }

                        // The query is deferred, so each Count and ElementAt re-runs it on the
                        // shrinking list, and removing from the end keeps index cnt-1 valid. For
                        // example, with 3 items it removes ElementAt(2), then ElementAt(1), then
                        // ElementAt(0).
                        var slotItems = cmsview1.Items.Where(t => t.SlotIDX == Pub.Result.SlotIndex);
                        for (int cnt = slotItems.Count(); cnt > 0; cnt--)
                            cmsview1.Items.Remove(slotItems.ElementAt(cnt - 1));

                        // Reloads only the chosen slot from inventory, using the same one-based
                        // slot number as _Refresh_CMSView_SlotItem.
                        DataSet1.InventoryRow[] ir = Pub.mdm.GetInventory(Pub.Result.SlotIndex + 1);
                        if (ir != null)
                        {
                            foreach (var iItem in ir)
                            {
                                Item item = new Item();
                                item.SlotIDX = Pub.Result.SlotIndex;
                                item.SID = iItem.UID;
                                item.VLOT = iItem.VLot;

                                DataSet1.VenderRow vr = Pub.mdm.GetVender(iItem.VLot);
                                // Unlike the full rebuild, a missing vendor here leaves VNAME at
                                // the Item's default value.
                                if (vr != null) item.VNAME = vr.Name;

                                DataSet1.ItemRow itr = Pub.mdm.GetItem(iItem.UID, iItem.VLot);
                                if (itr != null)
                                {
                                    item.Name = itr.ItemName;
                                    item.Model = itr.Model;
                                    item.Serial = itr.Serial;
                                }
                                else
                                {
                                    item.Name = string.Empty;
                                    item.Model = string.Empty;
                                    item.Serial = string.Empty;
                                }

                                item.Qty = iItem.Qty;
                                cmsview1.Items.Add(item);
                            }
                        }
                        cmsview1.Invalidate();
                        // Saving is left to the Complete step, which runs on the next tick.
                        Pub.NewStep = eSystemStep.Complete;
                    }
                    break;
                case eSystemStep.Complete:
                    // Writes one history record for the finished run. It then logs out unless
                    // KeepLogin is set, and clears the result and outputs before returning to
                    // Stop.
                    Pub.dbm.Add(Pub.Result.runType, Pub.Result.SlotIndex, Pub.Result.SID, Pub.Result.VLot, Pub.Result.VName, Pub.Result.ITName, Pub.Result.Qty, Pub.LoginName, Pub.LoginNo, true);
                    Pub.log.Add("Data Saved", true);
                    if (!Pub.setting.KeepLogin) Pub.SetLogout();
                    ClearBarcode();
                    Pub.NewStep = eSystemStep.Stop;
                    break;
                case eSystemStep.Closing:
                    // Closing runs once: it turns outputs off if configured and flushes the log,
                    // then moves to CloseWait.
                    _Close_Start();
                    Pub.NewStep = eSystemStep.CloseWait;
                    break;
                case eSystemStep.CloseWait:
                    _Close_Wait();
                    break;
                case eSystemStep.Closed:
                    // The timer stops before Close so no further tick runs; Step is now past
                    // Closing, so __Closing lets the form close.
                    tmSM.Enabled = false;
                    Close();
                    break;
            }
            runSM = false;
        }
        private void _Close_Start()
        {
            Pub.log.Add("Program Close", true);
            if (Pub.setting.DOAutoOff_Quit) Pub.dio.DO_AllOFF();
            Pub.log.Flush();
        }
        /// <summary>
        /// Does one shutdown action per tick and rechecks on the next: first dispose the DIO
        /// device, then close the barcode port. Closed is requested only once the monitor has
        /// stopped and the port is closed.
        /// </summary>
        private void _Close_Wait()
        {
            if (!Pub.dio.isRunIOMonitor && !Pub.barcode.IsOpen) Pub.NewStep = eSystemStep.Closed;
            else if (!Pub.dio.isDisposed) Pub.dio.Dispose();
            else if (Pub.barcode.IsOpen) Pub.barcode.Close(true);
        }
        private void _SPS()
        {
        }
    }
}
