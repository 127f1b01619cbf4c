/*
 * Keeps at most one message window per eMsgNo in a static dictionary. ShowMsg creates, colours and
 * places a window the first time an ID is used; later calls only replace the text and bring the
 * window back. A window removes its own entry when it is disposed, so a closed ID can be shown
 * anew. The other methods test for, hide or show, and close these windows.
 */
using Project.Dialog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Project
{
    public static class MessageWindow
    {
        public enum eMsgNo : byte
        {
            Normal = 0,
            RunMsg = 1,
            DemoMsg = 2,
            ErrorMsg = 3,
            EmgButton = 4,
            RobotStop = 5,
            RetryMsg = 6,
            RemoteMsg = 7,
        }
        public enum eWindowType
        {
            information,
            error,
            attention,
        }

        public enum eWindowPosition
        {
            center,
            top,
            bottom
        }

        /// <summary>
        /// Keyed by message ID; an entry is added in ShowMsg and removed in CloseMsg, CloseAll or
        /// the window's Disposed handler.
        /// </summary>
        static Dictionary<eMsgNo, fMsgWindow> msgBuffer = new Dictionary<eMsgNo, fMsgWindow>();
        public static void ShowMsg(String m, eMsgNo id, int width = 1200, int height = 300, eWindowType msgtype = eWindowType.information
            , bool useClose = true, eWindowPosition position = eWindowPosition.center)
        {
            fMsgWindow f = findForm(id);
            if (f == null)
            {
                f = new fMsgWindow(m);
                f.TopMost = true;
                f.ID = id;
                f.Disposed += new EventHandler((s1, e1) =>
                {
                    MessageWindow.CloseMsg(id);     //윈도우가 닫힐때 리스트에서 삭제한다.
                });

                f.Width = width; f.Height = height;
                if (msgtype == eWindowType.attention)
                {
                    f.BackColor = Color.Orange; f.label1.ForeColor = Color.Orange;
                }
                else if (msgtype == eWindowType.error)
                {
                    f.BackColor = Color.Red; f.label1.ForeColor = Color.Red;
                }
                else
                {
                    f.BackColor = Color.Blue; f.label1.ForeColor = Color.DeepSkyBlue;
                }

                if (!useClose) f.EnableUserClose = false;

                if (position == eWindowPosition.center) f.StartPosition = FormStartPosition.CenterScreen;
                else if (position == eWindowPosition.top)
                {
                    f.StartPosition = FormStartPosition.Manual;
                    // Centres horizontally on the primary screen: a 1200-wide window on a
                    // 1920-wide screen gets Left 360.
                    f.Left = (Screen.PrimaryScreen.Bounds.Width - f.Width) / 2;
                    f.Top = 0;
                }
                else if (position == eWindowPosition.bottom)
                {
                    f.StartPosition = FormStartPosition.Manual;
                    f.Left = (Screen.PrimaryScreen.Bounds.Width - f.Width) / 2;
                    // Puts the window's bottom edge on the bottom of the primary screen's bounds.
                    f.Top = Screen.PrimaryScreen.Bounds.Height - f.Height;
                }
                msgBuffer.Add(id, f);
                f.Show();
            }
            else
            {
                // An existing window keeps its first size, colour and position; only the text
                // changes, and the window is restored and shown.
                f.SetText(m);
                if (f.WindowState == FormWindowState.Minimized) f.WindowState = FormWindowState.Normal;
                if (!f.Visible) f.Visible = true;
            }
        }
        private static fMsgWindow findForm(eMsgNo id)
        {
            var items = from p in msgBuffer where p.Key == id select p;
            if (items.Count() < 1) return null;
            return items.First().Value;
        }

        /// <summary>
        /// 메시지 윈도우의 존재를 검사한다.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool ExistForm(eMsgNo id)
        {
            var items = from p in msgBuffer where p.Key == id select p;
            if (items.Count() < 1) return false;
            return true;
        }

        public delegate void VisibleHandler(bool value);
        /// <summary>
        /// 메시지 윈도우의 가시화를 Off 하거나 On 한다.
        /// </summary>
        /// <param name="value"></param>
        public static void VisibleAll(bool value)
        {
            if (msgBuffer.Count < 1) return;
            // Called off the UI thread, the call is queued to the first window's thread and runs
            // again there; BeginInvoke returns before the windows change.
            if (msgBuffer.ElementAt(0).Value.InvokeRequired)
            {
                msgBuffer.ElementAt(0).Value.BeginInvoke(new VisibleHandler(VisibleAll), value);
            }
            else
            {
                foreach (var item in msgBuffer)
                {
                    item.Value.Visible = value;
                }
            }

        }

        public static void CloseAll()
        {
            // Counts down by position, then clears the dictionary so no entry remains even if
            // closing already removed some.
            for (int i = msgBuffer.Count; i > 0; i--)
            {
                msgBuffer.ElementAt(i - 1).Value.Close();
            }
            msgBuffer.Clear();
        }

        public static void CloseMsg(eMsgNo id)
        {
            // Does nothing for an ID that has no window.
            fMsgWindow f = findForm(id);
            if (f != null)
            {
                f.Close();
                msgBuffer.Remove(id);
            }
        }
    }
}
