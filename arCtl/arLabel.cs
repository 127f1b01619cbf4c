/*
 * Draws a Label like a button face. When gradients are on, the background is painted with a linear
 * gradient; border strips are drawn over it and the label's own text last. Each drawing setting
 * repaints through Invalidate when it changes. Click is gated by Enabled2 for both mouse clicks
 * and PerformClick, because both pass through OnClick.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace arCtl
{
    /// <summary>
    /// Label drawn as a button face: gradient from BackColor to BackColor2, a border per side, then the text.
    /// Enabled does not disable the control; Enabled2 is the switch that lets Click (mouse or PerformClick) through.
    /// </summary>
    public class arLabel : Label
    {
        public enum eColorTheme { None, Custom }

        private Color backColor2 = Color.White;
        private Color borderColor = Color.Black;
        private Padding borderSize = new Padding(0);
        private bool gradientEnable;
        private LinearGradientMode gradientMode = LinearGradientMode.Vertical;
        private bool textVisible = true;

        /// <summary>
        /// Double buffering avoids flicker, and ResizeRedraw repaints the whole face on resize so
        /// the gradient and borders stretch to the new size.
        /// </summary>
        public arLabel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Each setter invalidates, so a change appears on the next paint without the caller
        /// refreshing.
        /// </summary>
        public Color BackColor2 { get => backColor2; set { backColor2 = value; Invalidate(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; Invalidate(); } }
        public Padding BorderSize { get => borderSize; set { borderSize = value; Invalidate(); } }
        public bool GradientEnable { get => gradientEnable; set { gradientEnable = value; Invalidate(); } }
        public LinearGradientMode GradientMode { get => gradientMode; set { gradientMode = value; Invalidate(); } }
        public bool TextVisible { get => textVisible; set { textVisible = value; Invalidate(); } }

        public Color BorderColorOver { get; set; }
        public Color MouseDownColor { get; set; }
        public Color MouseOverColor { get; set; }
        public Color ProgressColor1 { get; set; }
        public Color ProgressColor2 { get; set; }
        public Color ProgressForeColor { get; set; }
        public Color ShadowColor { get; set; }
        public Color SignColor { get; set; }
        public Padding BackgroundImagePadding { get; set; }
        public Padding ProgressPadding { get; set; }
        public eColorTheme ColorTheme { get; set; }
        public bool GradientRepeatBG { get; set; }
        public bool isButton { get; set; }
        public bool ProgressEnable { get; set; }
        public bool TextShadow { get; set; }
        public string msg { get; set; }
        public string ProgressText { get; set; }
        public string Sign { get; set; }
        public Font ProgressFont { get; set; }
        public Font SignFont { get; set; }
        public float ProgressMax { get; set; } = 100F;
        public float ProgressMin { get; set; }
        public float ProgressValue { get; set; }
        public ContentAlignment SignAlign { get; set; }

        /// <summary>Kept as set; does not disable the control (Enabled2 does).</summary>
        public new bool Enabled { get; set; } = true;

        /// <summary>When false, neither a mouse click nor PerformClick raises Click.</summary>
        public bool Enabled2 { get; set; } = true;

        /// <summary>
        /// This goes through OnClick, not straight to the Click event, so the Enabled2 gate applies
        /// here too.
        /// </summary>
        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }

        /// <summary>
        /// base.OnClick is what raises Click, so skipping it when Enabled2 is false swallows the
        /// click.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (Enabled2) base.OnClick(e);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // A LinearGradientBrush cannot be built on an empty rectangle, so zero-size labels and
            // disabled gradients use the plain BackColor background instead.
            if (!gradientEnable || Width < 1 || Height < 1) { base.OnPaintBackground(pevent); return; }
            using (var br = new LinearGradientBrush(ClientRectangle, BackColor, backColor2, gradientMode))
                pevent.Graphics.FillRectangle(br, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Border strips are drawn before the text, and overlapping sides share corners. For
            // example, Left 2 on a 100x30 label fills columns 0 and 1 for the full height.
            var b = borderSize;
            using (var br = new SolidBrush(borderColor))
            {
                if (b.Left > 0) e.Graphics.FillRectangle(br, 0, 0, b.Left, Height);
                if (b.Top > 0) e.Graphics.FillRectangle(br, 0, 0, Width, b.Top);
                if (b.Right > 0) e.Graphics.FillRectangle(br, Width - b.Right, 0, b.Right, Height);
                if (b.Bottom > 0) e.Graphics.FillRectangle(br, 0, Height - b.Bottom, Width, b.Bottom);
            }
            // With TextVisible false the base paint is skipped, so the background and borders
            // still show but the text and image do not.
            if (textVisible) base.OnPaint(e);
        }
    }
}
