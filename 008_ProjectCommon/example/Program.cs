using System;
using System.Windows.Forms;

namespace ProjectCommonExample
{
    static class Program
    {
        /// <summary>
        /// ProjectCommonExample.exe LOGIN_ID: shows the user information dialog of that user.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            FCOMMON.info.Login.no = args.Length > 0 ? args[0] : null;
            new Project._Common.fUserInfo().ShowDialog();
        }
    }
}
