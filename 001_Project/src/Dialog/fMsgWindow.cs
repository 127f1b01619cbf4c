using System;
using System.Drawing;
using System.Windows.Forms;

namespace Project.Dialog
{
    /// <summary>
    /// A borderless message window kept by MessageWindow under its ID. The form's BackColor shows as
    /// a frame around label1; a click closes it unless EnableUserClose is false.
    /// </summary>
    public class fMsgWindow : Form
    {
        public MessageWindow.eMsgNo ID;
        public Label label1;
        public bool EnableUserClose = true;

        public fMsgWindow(string m)
        {
            label1 = new Label() { Dock = DockStyle.Fill, BackColor = Color.Black, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Tahoma", 20f, FontStyle.Bold) };
            label1.Click += (s1, e1) => { if (EnableUserClose) Close(); };
            Controls.Add(label1);
            Padding = new Padding(10);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            SetText(m);
        }

        public void SetText(string m)
        {
            label1.Text = m;
        }
    }
}
