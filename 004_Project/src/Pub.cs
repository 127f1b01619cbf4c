/*
 * Holds the station's shared objects and state in static fields, which init creates and which must
 * not be used before it runs. Login state lives in LoginNo and LoginName and changes only through
 * SetLogin and SetLogout, both of which write to log. The run step changes in two phases: code
 * sets NewStep, and StepApply copies it into Step while keeping the previous value in OldStep.
 */
using arDev;
using CMSControl;
using System;

namespace Project
{
    /// <summary>
    /// 전역 사용 클래스
    /// </summary>
    public static class Pub
    {
        public static Setting setting;
        public static SlotDesign design;
        public static ADVUSB4761 dio;
        public static Device.Barcode barcode;
        public static Manager.ModelManager mdm;
        public static Manager.DatabaseManager dbm;
        public static priteVex.Log log;
        /// <summary>
        /// The one instance that fInput reads and fills; it exists even before init runs.
        /// </summary>
        public static CResult Result = new CResult();

        public enum eRunType { IN, OUT, RE }
        public enum eSearchType : int { Lot = 1 }

        public static DateTime LastInputTime = DateTime.Now;
        public static eSystemStep NewStep = eSystemStep.Stop;
        public static eSystemStep OldStep = eSystemStep.Stop;
        private static eSystemStep _step = eSystemStep.Stop;
        /// <summary>
        /// Step is read-only. Set NewStep; the main loop makes it current with StepApply.
        /// </summary>
        public static eSystemStep Step { get { return _step; } }

        public static string LoginNo = string.Empty;
        public static string LoginName = string.Empty;

        /// <summary>
        /// Logged in means LoginNo is non-empty.
        /// </summary>
        public static bool isLogin() { return !LoginNo.isEmpty(); }

        public static void SetLogin(string no, string name)
        {
            LoginNo = no;
            LoginName = name;
            log.AddI("User Login No=" + no + ",Name=" + name);
            // A login also refreshes the last input time.
            LastInputTime = DateTime.Now;
        }

        public static void SetLogout()
        {
            // Logged before clearing, so the entry names the user who is leaving.
            log.AddAT("User Logout No=" + LoginNo + ",Name=" + LoginName);
            LoginNo = string.Empty;
            LoginName = string.Empty;
        }

        public static void StepApply()
        {
            // After one call OldStep holds the step that was current before; calling again without
            // changing NewStep makes OldStep equal to Step.
            OldStep = _step;
            _step = NewStep;
        }

        public static void init()
        {
            // Setting loads first: the language file name comes from it. log comes before mdm,
            // which logs through it.
            setting = new Setting();
            setting.Load();
            design = new SlotDesign();
            design.Load();
            log = new priteVex.Log();
            dbm = new Manager.DatabaseManager("Data", 100);
            mdm = new Manager.ModelManager();
            barcode = new Device.Barcode();
            dio = new ADVUSB4761();
            // With the default Language this loads Kor.ini.
            Lang.Loading(setting.Language + ".ini");
            LoginNo = string.Empty;
            LoginName = string.Empty;
        }
    }
}
