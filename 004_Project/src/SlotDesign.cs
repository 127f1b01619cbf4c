using System;
using System.ComponentModel;
using System.Drawing;

namespace Project
{
    /// <summary>
    /// Fonts and colours of the slot view, kept in SlotDesign.xml. priteVex.Setting stores no fonts,
    /// so the fonts always start from these defaults.
    /// </summary>
    public class SlotDesign : priteVex.Setting
    {
        public SlotDesign()
        {
            filename = AppDomain.CurrentDomain.BaseDirectory + "SlotDesign.xml";
        }

        [Category("Font")]
        public Font Font_No { get; set; } = new Font("Tahoma", 9f);
        [Category("Font")]
        public Font Font_Top { get; set; } = new Font("Tahoma", 9f);
        [Category("Font")]
        public Font Font_Middle { get; set; } = new Font("Tahoma", 11.25f);
        [Category("Font")]
        public Font Font_Bottom { get; set; } = new Font("Tahoma", 9f);

        [Category("Color")]
        public Color Color_Disable { get; set; } = Color.DimGray;
        [Category("Color")]
        public Color Color_UnUsed { get; set; } = Color.WhiteSmoke;
        [Category("Color")]
        public Color Color_Selected { get; set; } = Color.Gold;

        public override void AfterLoad() { }

        public override void AfterSave() { }
    }
}
