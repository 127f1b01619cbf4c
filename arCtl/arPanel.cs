/*
 * Draws a Panel's Text left-aligned and vertically centred over its background, repainting on
 * resize and whenever Text changes.
 */
using System.Windows.Forms;

namespace arCtl
{
    /// <summary>Panel that shows its Text as a title.</summary>
    public class arPanel : Panel
    {
        public arPanel()
        {
            ResizeRedraw = true;
        }

        public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The text is drawn after base.OnPaint, so it sits on top of whatever the panel
            // paints.
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}
