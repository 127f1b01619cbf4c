using System;
using System.IO;
using System.Windows.Forms;

namespace priteVex
{
    /// <summary>
    /// Message boxes, the application folder and bug reports, shared by the station programs.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// The application folder, ending with a directory separator.
        /// </summary>
        public static string CurrentPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static void MsgE(string msg)
        {
            MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void MsgI(string msg)
        {
            MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult MsgQ(string msg)
        {
            return MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Opens the file or folder with the system's viewer.
        /// </summary>
        public static void RunExplorer(string path)
        {
            System.Diagnostics.Process.Start(path);
        }

        /// <summary>
        /// Writes the message at once to CurrentPath\folder\yyyyMMdd_HHmmss_fff.txt; errors are
        /// swallowed, as it runs inside the fatal-error handlers.
        /// </summary>
        public static void SaveBugReport(string message, string folder)
        {
            try
            {
                string dir = Path.Combine(CurrentPath, folder);
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".txt"), message);
            }
            catch { }
        }

        /// <summary>
        /// True for null or "".
        /// </summary>
        public static bool isEmpty(this string s)
        {
            return string.IsNullOrEmpty(s);
        }
    }
}
