using System;
using System.ComponentModel;
using System.Drawing;

namespace Project
{
    /// <summary>
    /// Station settings in Setting.xml. Values missing from the file get the defaults in AfterLoad,
    /// and a missing file is written at once.
    /// </summary>
    public class Setting : priteVex.Setting
    {
        [Description("Display Language")]
        public string Language { get; set; }

        [Category("Window")]
        [Description("Full Screen Window")]
        public bool FullScreen { get; set; }

        [Category("Window")]
        public Size WindowSize { get; set; }

        [Category("Barcode")]
        [DisplayName("Port Name")]
        public string Barcode { get; set; }

        [Category("I/O")]
        [DisplayName("Device Name")]
        public string ADVDeviceName { get; set; }

        [Category("I/O")]
        public bool DOAutoOff_Start { get; set; }

        [Category("I/O")]
        public bool DOAutoOff_Quit { get; set; }

        [Category("I/O")]
        public bool Log_IO { get; set; }

        public override void AfterLoad()
        {
            if (Language.isEmpty()) Language = "Kor";
            if (WindowSize.Width < 1 || WindowSize.Height < 1) WindowSize = new Size(1024, 768);
            if (ADVDeviceName.isEmpty()) ADVDeviceName = "USB-4761,BID#0";
            if (!Xml.Exist()) Save();
        }

        public override void AfterSave() { }
    }

    /// <summary>
    /// User settings in UserSet.xml.
    /// </summary>
    public class UserSetting : priteVex.Setting
    {
        public UserSetting()
        {
            filename = AppDomain.CurrentDomain.BaseDirectory + "UserSet.xml";
        }

        public override void AfterLoad() { }

        public override void AfterSave() { }
    }

    /// <summary>
    /// Job counters in Counter.xml.
    /// </summary>
    public class CounterSetting : priteVex.Setting
    {
        public int OK { get; set; }
        public int NG { get; set; }
        public int ERR { get; set; }

        public CounterSetting()
        {
            filename = AppDomain.CurrentDomain.BaseDirectory + "Counter.xml";
        }

        /// <summary>Counts one OK or NG result and saves the file.</summary>
        public void Add(CResult.eResult judg)
        {
            if (judg == CResult.eResult.OK) OK++;
            else if (judg == CResult.eResult.NG) NG++;
            Save();
        }

        public override void AfterLoad() { }

        public override void AfterSave() { }
    }
}
