/*
 * Holds the application's shared objects and the step state of the run sequence as static members,
 * which init sets up.
 */
using arDev;
using System;

namespace Project
{
    /// <summary>
    /// 전역 사용 클래스
    /// </summary>
    public static class Pub 
    {
        public enum eSystemStep:byte
        {
            IDLE = 0,
            START = 10,
            READYSW = 11,
            READYHW = 12,
            PIOCHECK = 13,
            READYUR10 = 14,
            RUNNING = 15,
            FINISH = 16,
            RESET = 80,
            CLOSING = 90,
            CLOSEWAIT = 91,
            CLOSED = 92
        }
        public static bool Enable_BW = false;
        public static DateTime LastInputTime = DateTime.Now;
        public static ADVUSB4761 dio;
        public static Device.Barcode barcode;
        public static Manager.DatabaseManager dbm;
        public static Manager.ModelManager mdm;
        public static UserSetting uSetting;
        public static Setting setting;
        public static CounterSetting counter;
        public static priteVex.Log log;
        public static CResult Result = new CResult();
        private static eSystemStep _step;
        /// <summary>
        /// Step changes only through StepApply. Before the first call it is IDLE, the enum's zero
        /// value.
        /// </summary>
        public static eSystemStep Step { get { return _step; } }
        public static eSystemStep NewStep = eSystemStep.IDLE;
        public static eSystemStep OldStep = eSystemStep.IDLE;
        private static DateTime _stepStartTime = DateTime.Now; //스탭 실행 시간
        /// <summary>
        /// Callers set NewStep and then call StepApply, which keeps the previous step in OldStep
        /// and restarts the timer that StepRunTime reads.
        /// </summary>
        public static void StepApply()
        {
            OldStep = _step;
            _step = NewStep;
            _stepStartTime = DateTime.Now;
        }
        public static TimeSpan StepRunTime { get { return DateTime.Now - _stepStartTime; } }
        /// <summary>
        /// setting is loaded first because Lang.Loading at the end uses setting.Language. mdm is
        /// only constructed here, so its tables stay empty until its Load runs.
        /// </summary>
        public static void init()
        {
            setting = new Setting();
            setting.Load();
            uSetting = new UserSetting();
            uSetting.Load();
            //counter
            counter = new CounterSetting();
            counter.Load();
            //Log
            log = new priteVex.Log();
            dbm = new Manager.DatabaseManager("Data", 100);
            mdm = new Manager.ModelManager();
            dio = new ADVUSB4761();
            Lang.Loading(setting.Language + ".ini");
        }
    }
}
