/*
 * Keeps at most one modeless message form per eMsgNo in msgBuffer and shows, updates, hides and
 * closes them. ShowMsg builds the form on the first call for an id, then styles it, places it,
 * registers it and shows it. Later calls for that id only change its text and bring it back into
 * view. A form's Disposed event calls CloseMsg, so a window closed by any path leaves the buffer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Project
{
    public static class MessageWindow
    {
        public enum eMsgNo : byte
        {
            Normal,
            RunMsg,
            DemoMsg,
            ErrorMsg,
            EmgButton,
            RobotStop,
            RetryMsg,
            RemoteMsg,
        }
        public enum eWindowType
        {
            information,
            error,
            attention
        }
        public delegate void VisibleHandler(bool value);
        public enum eWindowPosition
        {
            center,
            top,
            bottom
        }
        /// <summary>
        /// Open forms by id. An entry is added only in ShowMsg and removed by CloseMsg or CloseAll.
        /// </summary>
        static Dictionary<eMsgNo, Dialog.fMsgWindow> msgBuffer = new Dictionary<eMsgNo, Dialog.fMsgWindow>();

        public static void ShowMsg(string m, eMsgNo id, int width = 1200, int height = 300, eWindowType msgtype = eWindowType.information, bool useClose = true, eWindowPosition position = eWindowPosition.center)
        {
            // Size, colour, close button and position apply only when the form is created; a form
            // that already exists for the id keeps its settings.
            var frm = findForm(id);
            if (frm == null)
            {
                frm = new Dialog.fMsgWindow(m)
                {
                    TopMost = true,
                    ID = id
                };
                frm.Disposed += (s1, e1) =>
                {
                    CloseMsg(id);
                };
                frm.Width = width;
                frm.Height = height;
                if (msgtype == eWindowType.attention)
                {
                    frm.BackColor = Color.Orange;
                    frm.label1.ForeColor = Color.Orange;
                }
                else if (msgtype == eWindowType.error)
                {
                    frm.BackColor = Color.Red;
                    frm.label1.ForeColor = Color.Red;
                }
                else
                {
                    frm.BackColor = Color.Blue;
                    frm.label1.ForeColor = Color.DeepSkyBlue;
                }
                if (useClose == false)
                    frm.EnableUserClose = false;
                if (position == eWindowPosition.center)
                    frm.StartPosition = FormStartPosition.CenterScreen;
                else if (position == eWindowPosition.top)
                {
                    frm.StartPosition = FormStartPosition.Manual;
                    // Centred across the primary screen: a form 1200 wide on a screen 1920 wide
                    // gets Left = 360.
                    frm.Left = (Screen.PrimaryScreen.Bounds.Width - frm.Width) / 2;
                    frm.Top = 0;
                }
                else if (position == eWindowPosition.bottom)
                {
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.Left = (Screen.PrimaryScreen.Bounds.Width - frm.Width) / 2;
                    // The form's bottom edge meets the screen's: with a screen 1080 high and a
                    // form 300 high, Top is 780.
                    frm.Top = Screen.PrimaryScreen.Bounds.Height - frm.Height;
                }
                msgBuffer.Add(id, frm);
                frm.Show();
            }
            else
            {
                frm.SetText(m);
                if (frm.WindowState == FormWindowState.Minimized)
                    frm.WindowState = FormWindowState.Normal;
                if (!frm.Visible)
                    frm.Visible = true;
            }
        }
        private static Dialog.fMsgWindow findForm(eMsgNo id)
        {
            // Linear search; returns null when the id has no form.
            var srt = msgBuffer.Where(t => t.Key == id);
            if (srt.Count() < 1) return null;
            return srt.First().Value;
        }
        public static bool ExistForm(eMsgNo id)
        {
            var srt = msgBuffer.Where(t => t.Key == id);
            if (srt.Count() < 1) return false;
            return true;
        }
        public static void VisibleAll(bool value)
        {
            if (msgBuffer.Count < 1) return;
            // The first form's thread stands for all of the forms. A call from another thread is
            // re-posted with BeginInvoke and runs later on that thread.
            if (msgBuffer.ElementAt(0).Value.InvokeRequired)
            {
                msgBuffer.ElementAt(0).Value.BeginInvoke(new VisibleHandler(VisibleAll), value);

            }
            else
            {
                foreach (var msg in msgBuffer)
                {
                    msg.Value.Visible = value;
                }
            }
        }
        public static void CloseAll()
        {
            // Counts down from the last index. Close disposes a shown modeless form, and its
            // Disposed handler removes the entry through CloseMsg, so counting down keeps the
            // lower indices valid. Clear then drops any entries left.
            for (int n = msgBuffer.Count; n > 0; n--)
            {
                msgBuffer.ElementAt(n - 1).Value.Close();
            }
            msgBuffer.Clear();
        }
        public static void CloseMsg(eMsgNo id)
        {
            var frm = findForm(id);
            if (frm != null)
            {
                frm.Close();
                msgBuffer.Remove(id);
            }
        }
    }
}
