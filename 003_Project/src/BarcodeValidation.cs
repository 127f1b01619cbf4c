/*
 * Supplies the shared groundwork for a barcode-checking desktop station: translated UI strings
 * read from a per-language INI file, pop-up message windows tracked one per message id, the
 * program entry point with last-chance error handling, and global state plus persisted settings.
 * Pub.init must run before the rest because it loads Setting first, then passes its Language value
 * to Lang.Loading, and creates the log that the login methods and error handlers write to. Message
 * windows live in a static dictionary, so a repeated ShowMsg for the same id updates the open
 * window instead of stacking a new one.
 */
using arDev;
using priteVex;
using Project.Device;
using Project.Manager;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Project
{
    /// <summary>
    /// Static table of UI strings, filled from section "lang" of the selected INI file with keys
    /// MSG0001, MSG0002 and so on.
    /// </summary>
    public static class Lang
    {
        /// <summary>
        /// Created on the first Loading call and repointed at the new file on later calls, so
        /// CreateFile and SetINIValue only work after Loading has run once.
        /// </summary>
        private static INIHelper iniHelper;

        /// <summary>
        /// Keys follow the order of assignments in Loading, not the order of these declarations:
        /// 종료하시겠습니까 is MSG0001 and 확인 is MSG0002, and CreateFile writes in that same order.
        /// </summary>
        public static string 확인 { get; set; }
        public static string 종료하시겠습니까 { get; set; }
        public static string 오류 { get; set; }
        public static string 아니오 { get; set; }
        public static string 예 { get; set; }
        public static string 등록된LOT가아닙니다 { get; set; }
        public static string 바코드가일치하지않습니다 { get; set; }
        public static string 바코드가일치합니다 { get; set; }
        public static string 입력접점오류 { get; set; }
        public static string 등록되지않은사원번호입니다 { get; set; }
        public static string 검색종료일자가시작일보다작습니다 { get; set; }
        public static string 파일을확인하시겠습니까 { get; set; }
        public static string 바코드를입력하세요 { get; set; }
        public static string 동일한바코드가입력되었습니다 { get; set; }
        public static string 입력완료 { get; set; }
        public static string 메뉴_초기화 { get; set; }
        public static string 메뉴_로그인 { get; set; }
        public static string 메뉴_로그아웃 { get; set; }
        public static string 메뉴_결과보기 { get; set; }
        public static string 메뉴_모델편집 { get; set; }
        public static string 메뉴_설정 { get; set; }
        public static string Result { get; set; }
        public static string Log { get; set; }
        public static string History { get; set; }
        public static string 작업시작조건이충족되지않았습니다 { get; set; }

        /// <summary>
        /// Writes every current string back under the same numbered keys Loading reads, so a fresh
        /// file holds the defaults just loaded; the two sequences must stay in step or texts land
        /// under the wrong keys.
        /// </summary>
        public static void CreateFile()
        {
            iniHelper.CreateFile();
            // Post-increment inside the format gives MSG0001 for the first call and MSG0025 for
            // the last of the 25 entries.
            var cnt = 1;
            SetINIValue($"MSG{cnt++:0000}", Lang.종료하시겠습니까);
            SetINIValue($"MSG{cnt++:0000}", Lang.확인);
            SetINIValue($"MSG{cnt++:0000}", Lang.오류);
            SetINIValue($"MSG{cnt++:0000}", Lang.아니오);
            SetINIValue($"MSG{cnt++:0000}", Lang.예);
            SetINIValue($"MSG{cnt++:0000}", Lang.등록된LOT가아닙니다);
            SetINIValue($"MSG{cnt++:0000}", Lang.바코드가일치하지않습니다);
            SetINIValue($"MSG{cnt++:0000}", Lang.바코드가일치합니다);
            SetINIValue($"MSG{cnt++:0000}", Lang.입력접점오류);
            SetINIValue($"MSG{cnt++:0000}", Lang.등록되지않은사원번호입니다);
            SetINIValue($"MSG{cnt++:0000}", Lang.검색종료일자가시작일보다작습니다);
            SetINIValue($"MSG{cnt++:0000}", Lang.파일을확인하시겠습니까);
            SetINIValue($"MSG{cnt++:0000}", Lang.바코드를입력하세요);
            SetINIValue($"MSG{cnt++:0000}", Lang.동일한바코드가입력되었습니다);
            SetINIValue($"MSG{cnt++:0000}", Lang.입력완료);
            SetINIValue($"MSG{cnt++:0000}", Lang.메뉴_결과보기);
            SetINIValue($"MSG{cnt++:0000}", Lang.메뉴_로그아웃);
            SetINIValue($"MSG{cnt++:0000}", Lang.메뉴_로그인);
            SetINIValue($"MSG{cnt++:0000}", Lang.메뉴_모델편집);
            SetINIValue($"MSG{cnt++:0000}", Lang.메뉴_설정);
            SetINIValue($"MSG{cnt++:0000}", Lang.메뉴_초기화);
            SetINIValue($"MSG{cnt++:0000}", Lang.Result);
            SetINIValue($"MSG{cnt++:0000}", Lang.Log);
            SetINIValue($"MSG{cnt++:0000}", Lang.History);
            SetINIValue($"MSG{cnt++:0000}", Lang.작업시작조건이충족되지않았습니다);

            // Values set through SetINIValue are only committed to disk by this call.
            iniHelper.Flush();
        }

        /// <summary>
        /// Points the helper at the file for langName, reads every string with a built-in fallback,
        /// and creates the file from those fallbacks when it is missing; it always returns true.
        /// </summary>
        public static bool Loading(string langName)
        {
            SelectedLang = langName;
            // FileName is derived from SelectedLang, so the assignment above must come first.
            if (iniHelper == null) iniHelper = new INIHelper(FileName);
            else iniHelper.SetFileName(FileName);
            var cnt = 1;
            // When the file does not exist GetINIValue returns the fallback text directly, so a
            // missing language still yields usable strings.
            종료하시겠습니까 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "종료하시겠습니까?");
            확인 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "확인");
            오류 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "오류");
            아니오 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "아니오");
            예 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "예");
            등록된LOT가아닙니다 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "This is not the registered LOT.");
            바코드가일치하지않습니다 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "Barcode mismatch.");
            바코드가일치합니다 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "Barcode OK");
            입력접점오류 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "Input Relay State Error");
            등록되지않은사원번호입니다 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "This User number is not registered.");
            검색종료일자가시작일보다작습니다 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "The end date is smaller than the start date");
            파일을확인하시겠습니까 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "Do you want to check the file?");
            바코드를입력하세요 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "Please enter a barcode.");
            동일한바코드가입력되었습니다 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "The same barcode has been entered");
            입력완료 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "Input complete");
            메뉴_결과보기 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "History");
            메뉴_로그아웃 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "Logout");
            메뉴_로그인 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "Login");
            메뉴_모델편집 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "Model Editor");
            메뉴_설정 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "Setting");
            메뉴_초기화 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "Clear");
            Result = GetINIValue(string.Format("MSG{0:0000}", cnt++), "Result");
            Log = GetINIValue(string.Format("MSG{0:0000}", cnt++), "Log");
            History = GetINIValue(string.Format("MSG{0:0000}", cnt++), "History");
            작업시작조건이충족되지않았습니다 = GetINIValue(string.Format("MSG{0:0000}", cnt++), "Input sensor condition not completed.");
            // Runs after all reads, so the new file is seeded with the fallback texts rather than
            // empty values.
            if (!isExist()) CreateFile();

            return true;
        }

        /// <summary>
        /// Re-reads the current language; with nothing selected SelectedLang yields "kor".
        /// </summary>
        public static bool ReLoad() { return Loading(SelectedLang); }

        private static string GetINIValue(string key, string def = "")
        {
            // Checked per key so reading never depends on the helper's behaviour with an absent
            // file.
            if (!System.IO.File.Exists(FileName)) return def;
            var val = iniHelper.GetData("lang", key, def);
            return val;
        }

        private static void SetINIValue(string key, string value)
        {
            iniHelper.SetData("lang", key, value);
        }

        public static bool isExist() { return System.IO.File.Exists(FileName); }

        #region Properties

        private static string _path = "";
        private static string _selectedLang = "";

        /// <summary>
        /// Empty or whitespace falls back to "kor"; otherwise the stored name is returned as given,
        /// with or without an ".ini" extension.
        /// </summary>
        public static string SelectedLang
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_selectedLang)) { return "kor"; }
                else
                {
                    var fname = $@"{Path}\{_selectedLang}.ini";
                    return _selectedLang;
                }
            }
            set { _selectedLang = value; }
        }

        public static string Path
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_path))
                {
                    // Resolved lazily on first access and the folder is created if absent, so
                    // later file reads and listings find an existing directory.
                    _path = AppDomain.CurrentDomain.BaseDirectory + @"\Language";
                    if (!System.IO.Directory.Exists(_path)) System.IO.Directory.CreateDirectory(_path);
                }
                return _path;
            }
            set
            {
                _path = value;
            }
        }

        /// <summary>
        /// Lists the INI files in the language folder by bare file name with extension, e.g.
        /// "Kor.ini"; an absent folder gives an empty list.
        /// </summary>
        public static System.Collections.Generic.List<string> LangList
        {
            get
            {
                var lst = new System.Collections.Generic.List<string>();
                if (System.IO.Directory.Exists(Path))
                {
                    var str = System.IO.Directory.GetFiles(Path, "*.ini");
                    foreach (var s in str)
                    {
                        // Keeps only the text after the last backslash, dropping the folder part.
                        lst.Add(s.Substring(s.LastIndexOf(@"\") + 1));
                    }
                }
                return lst;
            }
        }

        /// <summary>
        /// Combines the folder and selected language into a full path, e.g. Language "Kor" passed
        /// as "Kor.ini" gives Path\Kor.ini.
        /// </summary>
        public static string FileName
        {
            get
            {
                var str = Path + @"\" + SelectedLang;
                // Any ".ini" anywhere in the lowercase path counts as having the extension, so
                // "Kor.ini" is not turned into "Kor.ini.ini".
                if (str.ToLower().LastIndexOf(".ini") == -1) str += ".ini";
                // Collapses doubled backslashes, which arise when the base directory already ends
                // with one before "\Language" is appended.
                return str.Replace(@"\\", @"\");
            }
        }

        #endregion Properties
    }

    /// <summary>
    /// Keeps at most one fMsgWindow per eMsgNo, shown modeless and topmost, so code can raise,
    /// update, hide and close messages by id.
    /// </summary>
    public static class MessageWindow
    {
        public enum eWindowType : int { information = 0, error, attention };

        public enum eMsgNo : byte
        {
            Normal = 0,
            RunMsg,
            DemoMsg,
            ErrorMsg,
            EmgButton,
            RobotStop,
            RetryMsg,
            RemoteMsg,
        }

        public delegate void VisibleHandler(bool value);

        /// <summary>
        /// Shared by every method here; an entry is removed when its window closes or is disposed,
        /// which lets the next ShowMsg for that id build a fresh window.
        /// </summary>
        private static System.Collections.Generic.Dictionary<eMsgNo, Dialog.fMsgWindow> msgBuffer = new System.Collections.Generic.Dictionary<eMsgNo, Dialog.fMsgWindow>();

        public enum eWindowPosition : int { center = 0, top, bottom }

        /// <summary>
        /// Creates and shows a window for a new id, or for an existing one only replaces its text
        /// and restores it if minimized or hidden; size, colour, close option and position apply
        /// only at creation.
        /// </summary>
        public static void ShowMsg(string m, eMsgNo id, int width = 1200, int height = 300, eWindowType msgtype = eWindowType.information, bool useClose = true, eWindowPosition position = eWindowPosition.center)
        {
            var f = findForm(id);
            if (f == null)
            {
                var form = new Dialog.fMsgWindow(m);
                form.TopMost = true;
                form.ID = id;
                // Ties the buffer entry to the form's lifetime so a window closed by the user does
                // not leave a dead entry behind.
                form.Disposed += new EventHandler((s1, e1) => { CloseMsg(id); });
                form.Width = width;
                form.Height = height;

                // Attention uses orange, error red, and anything else blue with a deep sky blue
                // label.
                if (msgtype == eWindowType.attention) { form.BackColor = System.Drawing.Color.Orange; form.label1.ForeColor = System.Drawing.Color.Orange; }
                else if (msgtype == eWindowType.error) { form.BackColor = System.Drawing.Color.Red; form.label1.ForeColor = System.Drawing.Color.Red; }
                else { form.BackColor = System.Drawing.Color.Blue; form.label1.ForeColor = System.Drawing.Color.DeepSkyBlue; }
                // Only disables user closing when asked; otherwise the form keeps its own default.
                if (!useClose)
                    form.EnableUserClose = false;

                if (position == eWindowPosition.center) form.StartPosition = FormStartPosition.CenterScreen;
                else if (position == eWindowPosition.top)
                {
                    form.StartPosition = FormStartPosition.Manual;
                    // Centres horizontally on the primary screen, e.g. a 1920-wide screen and
                    // 1200-wide form give Left 360.
                    form.Left = (Screen.PrimaryScreen.Bounds.Width - form.Width) / 2;
                    form.Top = 0;
                }
                else if (position == eWindowPosition.bottom)
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Left = (Screen.PrimaryScreen.Bounds.Width - form.Width) / 2;
                    // Aligns the bottom edge with the screen, e.g. 1080 high minus a 300 high form
                    // gives Top 780.
                    form.Top = Screen.PrimaryScreen.Bounds.Height - form.Height;
                }

                // Added before Show so an immediate second call with the same id finds this
                // window.
                msgBuffer.Add(id, form);

                form.Show();
            }
            else
            {
                // Reuse path: the existing window keeps its original size, colour and position.
                f.SetText(m);
                if (f.WindowState == FormWindowState.Minimized) f.WindowState = FormWindowState.Normal;
                if (f.Visible == false) f.Visible = true;
            }
        }

        private static Dialog.fMsgWindow findForm(eMsgNo id)
        {
            // Linear search over the buffer; returns null when the id has no window.
            var q = msgBuffer.Where(t => t.Key == id);
            if (q.Count() < 1) return null;
            return q.First().Value;
        }

        /// <summary>
        /// True when a window for the id is currently tracked.
        /// </summary>
        public static bool ExistForm(eMsgNo id)
        {
            var q = msgBuffer.Where(t => t.Key == id);
            if (q.Count() < 1) return false;
            return true;
        }

        /// <summary>
        /// Shows or hides every tracked window; returns at once when none exist.
        /// </summary>
        public static void VisibleAll(bool value)
        {
            if (msgBuffer.Count < 1) return;
            // When called off the UI thread, queues the same call on the first window's thread and
            // returns without waiting.
            if (msgBuffer.ElementAt(0).Value.InvokeRequired)
            {
                msgBuffer.ElementAt(0).Value.BeginInvoke(new VisibleHandler(VisibleAll), value);
            }
            else
            {
                foreach (var t in msgBuffer)
                {
                    t.Value.Visible = value;
                }
            }
        }

        /// <summary>
        /// Closes windows from the last buffer position to the first, then empties the buffer.
        /// </summary>
        public static void CloseAll()
        {
            for (int i = msgBuffer.Count; i > 0; i--)
            {
                msgBuffer.ElementAt(i - 1).Value.Close();
            }
            msgBuffer.Clear();
        }

        /// <summary>
        /// Closes and forgets the window for one id; an unknown id does nothing.
        /// </summary>
        public static void CloseMsg(eMsgNo id)
        {
            var form = findForm(id);
            if (form != null)
            {
                form.Close();
                msgBuffer.Remove(id);
            }
        }
    }

    /// <summary>
    /// Entry point that hooks both global exception events before starting the main form's message
    /// loop.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Registered before Application.Run so exceptions from the UI thread and from other
            // threads both reach a handler.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            Application.Run(new fMain());
        }

        /// <summary>
        /// Logs the exception, forces the log to disk, saves a bug report, shows it in a modal
        /// form, then ends the message loop of the current thread.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string msg = $"Fatal Error(UHE)\n\n{e.ExceptionObject.ToString()}";
            Pub.log.AddE(msg);
            Pub.log.Flush();
            Util.SaveBugReport(msg, "BugReport");

            fErrorException f = new fErrorException(msg);
            f.ShowDialog();
            // Runs only after the user dismisses the error form.
            Application.ExitThread();

        }

        /// <summary>
        /// Same handling as the handler above for exceptions raised on the UI thread; the "ATE" tag
        /// in the message tells the two apart.
        /// </summary>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            string msg = $"Fatal Error(ATE)\n\n{e.Exception.ToString()}";
            Pub.log.AddE(msg);
            Pub.log.Flush();
            Util.SaveBugReport(msg, "BugReport");

            fErrorException f = new fErrorException(msg);
            f.ShowDialog();
            Application.ExitThread();
        }
    }

    /// <summary>
    /// Global shared state: devices, managers, settings, log, user table, login data and the system
    /// step.
    /// </summary>
    public static class Pub
    {
        public static ADVUSB4761 dio;
        public static Barcode barcode;
        public static DatabaseManager dbm;
        public static ModelManager mdm;

        public static UserSetting uSetting;
        public static Setting setting;
        public static Log log;
        
        public static DataSet1.UsersDataTable userList;

        /// <summary>
        /// Last time input was seen; login and logout push it 10 seconds into the future.
        /// </summary>
        public static DateTime LastInputTime = DateTime.Now;
        public enum eSystemStep : byte { IDLE, WAITTAPE, RUN, FINISH, RESULT, TEACH, CLOSING, CLOSEWAIT, CLOSED }
        /// <summary>
        /// Requested next step; it does not take effect until StepApply runs.
        /// </summary>
        public static eSystemStep NewStep = eSystemStep.IDLE;
        public static eSystemStep OldStep = eSystemStep.IDLE;
        private static eSystemStep _step=eSystemStep.IDLE;
        /// <summary>
        /// Read-only outside this class; only StepApply changes it.
        /// </summary>
        public static eSystemStep Step { get { return _step; } }

        public static CResult Result = new CResult();

        public enum eSearchType : int { Lot = 1, StripID, StripMarking, MagazineID }

        public static DateTime LoginTime;
        public static string LoginNo;
        public static string LoginName;

        /// <summary>
        /// Login is tracked by LoginNo alone; init and SetLogout clear it to an empty string.
        /// </summary>
        public static bool isLogin() { return !LoginNo.isEmpty(); }

        public static void SetLogin(DateTime dt, string id, string name)
        {
            LoginTime = dt;
            LoginNo = id;
            LoginName = name;
            log.AddI($"User Login No={id},Name={name}");
            // Set 10 seconds ahead, e.g. a login at 12:00:00 records 12:00:10.
            LastInputTime = DateTime.Now.AddSeconds(10);
        }

        public static void SetLogout()
        {
            // Logged before clearing so the entry still names the user who logged out.
            log.AddAT($"User Login No={LoginNo},Name={LoginName}");
            LoginNo = string.Empty;
            LoginName = string.Empty;
            LastInputTime = DateTime.Now.AddSeconds(10);
        }

        /// <summary>
        /// Commits NewStep and keeps the previous step in OldStep, so a change can be detected by
        /// comparing the two.
        /// </summary>
        public static void StepApply()
        {
            OldStep = _step;
            _step = NewStep;
        }


        /// <summary>
        /// Must run once before the rest of the program uses Pub, Lang or the login methods.
        /// </summary>
        public static void init()
        {
            setting = new Setting();
            setting.Load();
            uSetting = new UserSetting();
            uSetting.Load();
            log = new Log();
            dbm = new DatabaseManager("Data", 100);
            mdm = new ModelManager(Util.CurrentPath + @"Model\model.csv");

            barcode = new Barcode();
            dio = new ADVUSB4761();
            // Needs setting loaded above; e.g. Language "Kor" becomes "Kor.ini", which FileName
            // keeps without adding a second extension.
            Lang.Loading(setting.Language + ".ini");
            LoginTime = DateTime.Parse("1982-11-23");
            LoginNo = string.Empty;
            LoginName = string.Empty;
            userList = new DataSet1.UsersDataTable();
            // Loads existing users, or on first run writes the empty table out so the file exists
            // next time.
            var userFile = AppDomain.CurrentDomain.BaseDirectory + @"users.xml";
            if (System.IO.File.Exists(userFile))
                userList.ReadXml(userFile);
            else
                userList.WriteXml(userFile, true);
        }
    }

    /// <summary>
    /// Persisted station settings; AfterLoad fills in defaults for empty values after each load.
    /// </summary>
    public class Setting : priteVex.Setting
    {
        [Browsable(false)]
        public bool Log_IO { get; set; }

        [Description("Password for Setting")]
        [Browsable(false)]
        public string Password_Setup { get; set; }

        [Description("Password for UserSetting")]
        [Browsable(false)]
        public string Password_User { get; set; }

        [Description("Display Language")]
        [DisplayName("Language")]
        public string Language { get; set; }

        [Description("Full Screen Window")]
        public bool FullScreen { get; set; }

        [Category("User Login")]
        [Description("Enable User Login Function")]
        [Browsable(false)]
        public bool UserLogin { get; set; }

        [Category("User Login")]
        [Description("Auto Logout Time(sec)")]
        [DefaultValue(-1)]
        [Browsable(false)]
        public int AutoLogout { get; set; }

        [Category("Barcode")]
        [DisplayName("Port Name")]
        public string Barcode { get; set; }

        [Category("I/O")]
        [DisplayName("Device Name")]
        public string IODeviceName { get; set; }

        [Category("I/O")]
        public bool DOAutoOff_Quit{ get; set; }

        
        [Category("I/O")]
        public bool DOAutoOff_Start { get; set; }


        [Browsable(false)]
        public int DICondition1type { get; set; }
        [Browsable(false)]
        public int DICondition2type { get; set; }
        [Browsable(false)]
        public int DICondition3type { get; set; }
        [Browsable(false)]
        public byte DICondition1 { get; set; }
        [Browsable(false)]
        public byte DICondition2 { get; set; }
        [Browsable(false)]
        public byte DICondition3 { get; set; }
        /// <summary>
        /// A new array on each read, so writing into it does not change the stored values; the same
        /// holds for DICondition, DIName and DOName.
        /// </summary>
        [Browsable(false)]
        public int[] DIConditiontype { get { return new int[] { DICondition1type, DICondition2type, DICondition3type }; } }

        [Browsable(false)]
        public byte[] DICondition { get { return new byte[] { DICondition1, DICondition2, DICondition3 }; } }

        /// <summary>
        /// Sets or clears bit idx of one byte; e.g. DICondition1 0x01 with idx 3 set gives 0x09,
        /// and clearing idx 3 again gives 0x01.
        /// </summary>
        public void SetDICondition1(int idx, bool value) { if (value) DICondition1 |= (byte)(1 << idx); else DICondition1 &= (byte)~(1 << idx); }
        public void SetDICondition2(int idx, bool value) { if (value) DICondition2 |= (byte)(1 << idx); else DICondition2 &= (byte)~(1 << idx); }
        public void SetDICondition3(int idx, bool value) { if (value) DICondition3 |= (byte)(1 << idx); else DICondition3 &= (byte)~(1 << idx); }
        /// <summary>
        /// Bit test on DOOutputNG; idx 0 to 7 covers the byte.
        /// </summary>
        public bool GetDOOutputNG(int idx) { int val = DOOutputNG & (1 << idx); return val > 0; }
        public void SetDOOutputNG(int idx, bool value) { if (value) DOOutputNG |= (byte)(1 << idx); else DOOutputNG &= (byte)~(1 << idx); }
        public bool GetDOOutputOK(int idx) { int val = DOOutputOK & (1 << idx); return val > 0; }
        public void SetDOOutputOK(int idx, bool value) { if (value) DOOutputOK |= (byte)(1 << idx); else DOOutputOK &= (byte)~(1 << idx); }
        public bool GetDIReady(int idx) { int val = DICondReady & (1 << idx); return val > 0; }
        public void SetDIReady(int idx, bool value) { if (value) DICondReady |= (byte)(1 << idx); else DICondReady &= (byte)~(1 << idx); }



        //pos 0~2
        //idx 0~7
        public bool GetDICondition(int pos, int idx) { var ad = DICondition[pos]; int val = ad & (1 << idx); return val > 0; }


        /// <summary>
        /// Bit mask of input lines, read and written one bit at a time by GetDIReady and
        /// SetDIReady.
        /// </summary>
        [Browsable(false)]
        public byte DICondReady { get; set; }

        [Browsable(false)]
        public byte DOOutputOK { get; set; }
        [Browsable(false)]
        public byte DOOutputNG { get; set; }
        /// <summary>
        /// Eight names indexed 0 to 7, one per input line.
        /// </summary>
        [Browsable(false)]
        public string[] DIName { get { return new string[] { DIName0, DIName1, DIName2, DIName3, DIName4, DIName5, DIName6, DIName7 }; } }
        [Browsable(false)]
        public string DIName0 { get; set; }
        [Browsable(false)]
        public string DIName1 { get; set; }
        [Browsable(false)]
        public string DIName2 { get; set; }
        [Browsable(false)]
        public string DIName3 { get; set; }
        [Browsable(false)]
        public string DIName4 { get; set; }
        [Browsable(false)]
        public string DIName5 { get; set; }
        [Browsable(false)]
        public string DIName6 { get; set; }
        [Browsable(false)]
        public string DIName7 { get; set; }
        [Browsable(false)]
        public string[] DOName { get { return new string[] { DOName0, DOName1, DOName2, DOName3, DOName4, DOName5, DOName6, DOName7 }; } }
        [Browsable(false)]
        public string DOName0 { get; set; }
        [Browsable(false)]
        public string DOName1 { get; set; }
        [Browsable(false)]
        public string DOName2 { get; set; }
        [Browsable(false)]
        public string DOName3 { get; set; }
        [Browsable(false)]
        public string DOName4 { get; set; }
        [Browsable(false)]
        public string DOName5 { get; set; }
        [Browsable(false)]
        public string DOName6 { get; set; }
        [Browsable(false)]
        public string DOName7 { get; set; }

        //--------------------------------------------------

        public override void AfterLoad()
        {
            // Empty values get a language, both passwords and, further down, a device name, so a
            // new settings file starts usable.
            if (Language.isEmpty()) Language = "Kor";
            if (Password_Setup.isEmpty()) Password_Setup = "0000";
            if (Password_User.isEmpty()) Password_User = "9999";
            // Default names are applied only when the first three loaded entries all equal
            // string.Empty, so custom names are kept.
            if (DIName[0] == string.Empty && DIName[1] == string.Empty && DIName[2] == string.Empty)
            {
                DIName0 = "DI0";
                DIName1 = "DI1";
                DIName2 = "DI2";
                DIName3 = "DI3";
                DIName4 = "DI4";
                DIName5 = "DI5";
                DIName6 = "DI6";
                DIName7 = "DI7";
            }
            if (DOName[0] == string.Empty && DOName[1] == string.Empty && DOName[2] == string.Empty)
            {
                DOName0 = "DO0";
                DOName1 = "DO1";
                DOName2 = "DO2";
                DOName3 = "DO3";
                DOName4 = "DO4";
                DOName5 = "DO5";
                DOName6 = "DO6";
                DOName7 = "DO7";
            }
            // Default I/O device identifier used when none has been saved.
            if (this.IODeviceName.isEmpty()) IODeviceName = "USB-4761,BID#0";
        }

        public override void AfterSave() { }
    }

    /// <summary>
    /// Separate settings stored in UserSet.xml in the application folder, with no post-load or
    /// post-save steps.
    /// </summary>
    public class UserSetting : priteVex.Setting
    {
        public UserSetting()
        {
            // Sets the base-class file name so loading and saving target this file.
            filename = AppDomain.CurrentDomain.BaseDirectory+"UserSet.xml";
        }

        public override void AfterLoad() { }

        public override void AfterSave() { }
    }
}
