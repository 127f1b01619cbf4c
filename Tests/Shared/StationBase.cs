using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Project;

namespace Tests
{
    /// <summary>
    /// What the QR and barcode validation stations' fixtures share (compiled into both test
    /// projects): the test folder, the board's files, pumping the message loop, keys, modal answers.
    /// </summary>
    public abstract class StationBase : IDisposable
    {
        protected static string Dir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>The test runner gives the folder without the closing separator the station's paths expect.</summary>
        static StationBase()
        {
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            if (!Dir.EndsWith("/")) setup.ApplicationBase = Dir += "/";
        }
        protected static readonly string Inputs = Path.Combine(Dir, "inputs.txt"), Outputs = Path.Combine(Dir, "outputs.txt");
        protected fMain Main;

        protected static string OutputsNow => File.Exists(Outputs) ? File.ReadAllText(Outputs).Trim() : "";

        protected static bool Wait(Func<bool> done, int ms = 5000)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            return done();
        }

        protected void Key(Keys key) => Call(Main, "OnKeyDown", new KeyEventArgs(key));

        protected static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        protected static void Call(object o, string method, params object[] args) =>
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);

        /// <summary>Runs act on the next modal window (a message box or a dialog) once it is open.</summary>
        protected static void OnModal(Action<Form> act)
        {
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                var f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal);
                if (f == null) return;
                t.Stop();
                act(f);
            };
            t.Start();
        }

        protected static void Answer(DialogResult r) => OnModal(f => f.DialogResult = r);

        protected static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault();

        public void Dispose()
        {
            foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != Main).ToList()) f.Dispose();
            Main?.Dispose();
            Pub.dio?.Dispose();
            if (Pub.barcode != null && Pub.barcode.IsOpen) Pub.barcode.Close(true);
        }
    }
}
