/*
 * Starts the main form after routing unhandled exceptions, from the UI thread and from other
 * threads, to the same handling steps.
 */
using Project;
using System;
using System.Windows.Forms;
namespace Project
{
    static class Program
    {
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Both handlers are attached before Application.Run, so exceptions are caught from the
            // first form onward.
            Application.ThreadException +=new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException +=new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.Run(new fMain());
        }
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Each handler logs the exception, flushes the log, saves a bug report, shows the text
            // in a modal dialog and then ends the UI thread's message loop. The text starts with
            // UHE or ATE, which tells which handler ran.
            string message = "Fatal Error(UHE)\n\n" + e.ExceptionObject.ToString();
            Pub.log.AddE(message);
            Pub.log.Flush();
            priteVex.Util.SaveBugReport(message, "BugReport");
            fErrorException f = new fErrorException(message);
            f.ShowDialog();
            Application.ExitThread();
        }
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            string message = "Fatal Error(ATE)\n\n" + e.Exception.ToString();
            Pub.log.AddE(message);
            Pub.log.Flush();
            priteVex.Util.SaveBugReport(message, "BugReport");
            fErrorException f = new fErrorException(message);
            f.ShowDialog();
            Application.ExitThread();
        }
    }
}
