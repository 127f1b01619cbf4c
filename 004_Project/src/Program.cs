/*
 * Starts the application with fMain as the main form. Before that, it routes unhandled UI-thread
 * exceptions and unhandled exceptions on any thread to handlers that log the error, flush the log,
 * save a bug report, show it in a modal dialog and end the current thread's message loop.
 */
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

            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            Application.Run(new fMain());

        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // UHE in the text marks an exception reported through the AppDomain from any thread;
            // ATE below marks one caught on a UI thread.
            String msg = "Fatal Error(UHE)\n\n" + e.ExceptionObject.ToString();
            Pub.log.AddE(msg);
            Pub.log.Flush();
            Util.SaveBugReport(msg, "BugReport");

            fErrorException f = new fErrorException(msg);
            f.ShowDialog();
            Application.ExitThread();
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            String msg = "Fatal Error(ATE)\n\n" + e.Exception.ToString();
            Pub.log.AddE(msg);
            Pub.log.Flush();
            Util.SaveBugReport(msg, "BugReport");

            fErrorException f = new fErrorException(msg);
            f.ShowDialog();

            Application.ExitThread();
        }
    }
}
