/*
 * Shows a message in a read-only text box that scrolls both ways, above a Close button that
 * returns DialogResult.OK. The form stays above other windows.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Project
{
    /// <summary>
    /// Shows the message of a fatal error; the program ends after it is closed.
    /// </summary>
    public class fErrorException : Form
    {
        private TextBox tbMsg;
        private Button btClose;

        public fErrorException(string msg)
        {
            // A multiline TextBox breaks lines only at "\r\n", so bare "\n" breaks are widened to
            // that.
            tbMsg = new TextBox() { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = msg.Replace("\n", "\r\n") };
            btClose = new Button() { Text = "Close", Dock = DockStyle.Bottom, Height = 40, DialogResult = DialogResult.OK };
            Controls.Add(tbMsg);
            Controls.Add(btClose);
            // Enter presses Close, because the read-only box does not take Return.
            AcceptButton = btClose;
            Text = "Error";
            Size = new Size(700, 450);
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }
    }
}
