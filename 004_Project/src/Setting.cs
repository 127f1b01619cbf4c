/*
 * Settings object whose public properties are the stored values; the System.ComponentModel
 * attributes give the category, display name and description a PropertyGrid shows. AfterLoad
 * repairs blank or out-of-range values, so once it has run there is a language name, a grid of at
 * least 1 by 1, a slot count from 1 to 255 (0 or 300 becomes 50), a window size above zero and
 * four non-empty barcode command strings.
 */
using System.ComponentModel;
using System.Drawing;

namespace Project
{
    /// <summary>
    /// Station settings in Setting.xml. Values missing from the file get the defaults in AfterLoad.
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

        [Category("Slot")]
        [Description("Columns and rows of slots on one page")]
        public Point GridCount { get; set; }

        [Category("Slot")]
        [Description("Number of slots (1~255), applied at the next start")]
        public int SlotCount { get; set; }

        [Category("Slot")]
        [Description("Show the OPEN button in the slot window")]
        public bool Enable_UserOpen { get; set; }

        [Category("User Login")]
        [Description("Stay logged in after each operation")]
        public bool KeepLogin { get; set; }

        [Category("User Login")]
        [Description("Auto Logout Time(sec), 0 = off")]
        public int AutoLogout { get; set; }

        [Category("Barcode")]
        [DisplayName("Port Name")]
        public string Barcode { get; set; }

        [Category("Barcode")]
        public string bcdcmd_reset { get; set; }
        [Category("Barcode")]
        public string bcdcmd_input { get; set; }
        [Category("Barcode")]
        public string bcdcmd_output { get; set; }
        [Category("Barcode")]
        public string bcdcmd_reinput { get; set; }

        [Category("I/O")]
        [DisplayName("Device Name")]
        public string IODeviceName { get; set; }

        [Category("I/O")]
        public bool DOAutoOff_Start { get; set; }

        [Category("I/O")]
        public bool DOAutoOff_Quit { get; set; }

        [Category("I/O")]
        public bool Log_IO { get; set; }

        public override void AfterLoad()
        {
            if (Language.isEmpty()) Language = "Kor";
            // Either axis below 1 resets both; for example, (0,4) becomes (5,10).
            if (GridCount.X < 1 || GridCount.Y < 1) GridCount = new Point(5, 10);
            // fMain counts the slots with a byte.
            if (SlotCount < 1 || SlotCount > byte.MaxValue) SlotCount = 50;
            // A zero width or height resets the whole size to 1366x768.
            if (WindowSize.Width < 1 || WindowSize.Height < 1) WindowSize = new Size(1366, 768);
            // Each command string gets its default on its own, so a file can set some and keep the
            // defaults for the rest.
            if (bcdcmd_reset.isEmpty()) bcdcmd_reset = "RESET";
            if (bcdcmd_input.isEmpty()) bcdcmd_input = "INPUT";
            if (bcdcmd_output.isEmpty()) bcdcmd_output = "OUTPUT";
            if (bcdcmd_reinput.isEmpty()) bcdcmd_reinput = "REINPUT";
        }

        public override void AfterSave() { }
    }
}
