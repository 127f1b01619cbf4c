/*
 * Keeps a RichTextBox log that any thread can feed. AddMsg formats a line on the calling thread
 * and queues it under a lock. ShowPending then drains the queue on the UI thread, either on a
 * timer tick or right away through BeginInvoke. It appends the lines and trims the box to
 * MaxListCount lines. Lines added before the handle exists wait in the queue, and OnHandleCreated
 * either starts the timer or shows them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace arCtl
{
    /// <summary>Colour of the lines of one message type.</summary>
    public struct sLogMessageColor
    {
    }

    /// <summary>
    /// On-screen log. AddMsg may be called from any thread: each line is the time in DateFormat and
    /// ListFormat filled with type and message; shown every MessageInterval ms with EnableDisplayTimer,
    /// else at once. At most MaxListCount lines are kept.
    /// </summary>
    public class LogTextBox : RichTextBox
    {
        /// <summary>
        /// Shared by calling threads and the UI thread and only touched under a lock on itself; it
        /// is capped at MaxListCount because older lines would be trimmed on display anyway.
        /// </summary>
        private readonly Queue<string> pending = new Queue<string>();
        /// <summary>
        /// This is the WinForms timer, so its Tick runs on the UI thread and ShowPending needs no
        /// marshalling there.
        /// </summary>
        private readonly Timer tmDisplay = new Timer();

        public LogTextBox()
        {
            tmDisplay.Tick += (s, e) => ShowPending();
        }

        public sLogMessageColor[] ColorList { get; set; } = new sLogMessageColor[0];
        public string DateFormat { get; set; } = "HH:mm:ss";
        public Color DefaultColor { get; set; } = Color.LightGray;
        public bool EnableDisplayTimer { get; set; }
        public bool EnableGubunColor { get; set; }
        public string ListFormat { get; set; } = "[{0}] {1}";
        public ushort MaxListCount { get; set; } = 200;
        public uint MaxTextLength { get; set; } = 4000;
        public int MessageInterval { get; set; } = 50;

        public void AddMsg(string gubun, string msg)
        {
            // A MaxTextLength of 0 turns truncation off.
            if (MaxTextLength > 0 && msg != null && msg.Length > MaxTextLength) msg = msg.Substring(0, (int)MaxTextLength);
            var line = DateTime.Now.ToString(DateFormat) + " " + string.Format(ListFormat, gubun, msg);
            lock (pending)
            {
                pending.Enqueue(line);
                while (pending.Count > MaxListCount) pending.Dequeue();
            }
            // In timer mode the tick shows the line; without a handle nothing can be invoked yet,
            // and OnHandleCreated flushes the queue later.
            if (EnableDisplayTimer || !IsHandleCreated) return;
            if (InvokeRequired) BeginInvoke(new Action(ShowPending));
            else ShowPending();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Interval and mode are read only here, so later changes to MessageInterval or
            // EnableDisplayTimer take effect only when the handle is recreated; Math.Max keeps the
            // interval at least 1.
            tmDisplay.Interval = Math.Max(1, MessageInterval);
            tmDisplay.Enabled = EnableDisplayTimer;
            if (!EnableDisplayTimer) ShowPending();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tmDisplay.Dispose();
            base.Dispose(disposing);
        }

        private void ShowPending()
        {
            string[] lines;
            lock (pending)
            {
                // A queued BeginInvoke or tick can arrive after disposal, and the check stops it
                // from touching the box then.
                if (pending.Count == 0 || IsDisposed) return;
                lines = pending.ToArray();
                pending.Clear();
            }
            Select(TextLength, 0);
            SelectionColor = DefaultColor;
            // A separating newline is added only when existing text does not already end with one.
            SelectedText = (TextLength > 0 && !Text.EndsWith("\n") ? "\n" : "") + string.Join("\n", lines);
            var text = Text;
            int cut = text.Length;
            // The loop walks back over MaxListCount newlines from the end. For
            // "m1\nm2\nm3\nm4\nm5" with 3, cut goes 14, 11, 8, 5, and deleting 0..5 leaves m3 to
            // m5. With fewer lines LastIndexOf gives -1 and nothing is cut.
            for (int i = 0; i < MaxListCount && cut > 0; i++) cut = text.LastIndexOf('\n', cut - 1);
            if (cut > 0)
            {
                Select(0, cut + 1);
                SelectedText = "";
            }
            Select(TextLength, 0);
            ScrollToCaret();
        }
    }
}
