/*
 * Shows a topmost window that displays each message raised by Pub.log in a LogTextBox as it
 * arrives, and on READ replaces the view with the plain-text log file. The constructor subscribes
 * to RaiseMsg and FormClosed unsubscribes, so live updates last only while the form is open;
 * KeyPreview lets Escape close it from any control.
 */
namespace Project
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class fLog : Form
    {
        private IContainer components;
        private Button button1;
        private arCtl.LogTextBox logTextBox1;

        public fLog()
        {
            this.components = null;
            KeyEventHandler escapeHandler = null;
            this.InitializeComponent();
            Pub.log.RaiseMsg += new priteVex.Log.RaiseMsgEventHandler(this.Log_RaiseMsg);
            base.FormClosed += new FormClosedEventHandler(this.FLog_FormClosed);
            if (escapeHandler == null) escapeHandler = (s1, e1) => { if (e1.KeyCode == Keys.Escape) this.Close(); };
            this.KeyDown += escapeHandler;
        }
 
        private void FLog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing a fresh delegate works because delegates compare equal by target and
            // method.
            Pub.log.RaiseMsg -= new priteVex.Log.RaiseMsgEventHandler(this.Log_RaiseMsg);
        }

        private void __Load(object sender, EventArgs e)
        {
        }

        private void Log_RaiseMsg(DateTime LogTime, string TypeStr, string Message)
        {
            this.logTextBox1.AddMsg(TypeStr, Message);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Loading the file discards the live messages already shown; the text colour is then
            // set to white.
            this.logTextBox1.LoadFile(Pub.log.FileName, RichTextBoxStreamType.PlainText);
            this.logTextBox1.ForeColor = Color.White;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fLog));
            this.logTextBox1 = new arCtl.LogTextBox();
            this.button1 = new Button();
            base.SuspendLayout();
            this.logTextBox1.BackColor = Color.FromArgb(0x18, 0x18, 0x18);
            this.logTextBox1.ColorList = new arCtl.sLogMessageColor[0];
            this.logTextBox1.DateFormat = "HH:mm:ss.fff";
            this.logTextBox1.DefaultColor = Color.LightGray;
            this.logTextBox1.Dock = DockStyle.Fill;
            this.logTextBox1.EnableDisplayTimer = false;
            this.logTextBox1.EnableGubunColor = true;
            this.logTextBox1.Font = new Font("Consolas", 9f);
            this.logTextBox1.ListFormat = "[{0}] {1}";
            this.logTextBox1.Location = new Point(0, 0);
            this.logTextBox1.MaxListCount = 200;
            this.logTextBox1.MaxTextLength = 0xfa0;
            this.logTextBox1.MessageInterval = 50;
            this.logTextBox1.Name = "logTextBox1";
            this.logTextBox1.Size = new Size(0x214, 0x1ed);
            this.logTextBox1.TabIndex = 0;
            this.logTextBox1.Text = "";
            button1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            button1.Location = new Point(0x1B3, 0x1C2);
            button1.Name = "button1";
            button1.Size = new Size(0x55, 0x1F);
            button1.TabIndex = 1;
            button1.Text = "READ";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(this.button1_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x214, 0x1ed);
            base.Controls.Add(button1);
            base.Controls.Add(this.logTextBox1);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.KeyPreview = true;
            base.Name = "fLog";
            this.Text = "System Log";
            base.TopMost = true;
            base.Load += new EventHandler(this.__Load);
            base.ResumeLayout(false);
        }
    }
}
