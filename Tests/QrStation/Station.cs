using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Project;

namespace Tests.QrStation
{
    /// <summary>
    /// Starts the QR station as Program does (fMain, whose Load runs Pub.init) in the test folder,
    /// with the board's inputs and outputs in files; keys go through fMain's KeyDown.
    /// </summary>
    public abstract class Station : IDisposable
    {
        protected static string Dir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>The test runner gives the folder without the closing separator the station's paths expect.</summary>
        static Station()
        {
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            if (!Dir.EndsWith("/")) setup.ApplicationBase = Dir += "/";
        }
        protected static readonly string Inputs = Path.Combine(Dir, "inputs.txt"), Outputs = Path.Combine(Dir, "outputs.txt"), SettingXml = Path.Combine(Dir, "Setting.xml");
        protected fMain Main;

        /// <summary>settings: "Key=Value" entries of Setting.xml; null starts without the file, as a new user does.</summary>
        protected void Start(params string[] settings)
        {
            if (settings == null) File.Delete(SettingXml);
            else File.WriteAllText(SettingXml, "<settings><userdata><WindowSize>1024,768</WindowSize>" + string.Concat(settings.Select(s => s.Split('=')).Select(s => $"<{s[0]}>{s[1]}</{s[0]}>")) + "</userdata></settings>");
            SetInputs("00000000");
            Environment.SetEnvironmentVariable("ARDEV_INPUTS", Inputs);
            Environment.SetEnvironmentVariable("ARDEV_OUTPUTS", Outputs);
            Pub.NewStep = Pub.eSystemStep.IDLE;
            Pub.StepApply();
            Main = new fMain();
            Main.Show();
            Wait(() => Log.Contains("Program Start"));
        }

        protected static void SetInputs(string bits) => File.WriteAllText(Inputs, bits + "\n");

        protected static string OutputsNow => File.Exists(Outputs) ? File.ReadAllText(Outputs).Trim() : "";

        protected string Log => Get<arCtl.LogTextBox>(Main, "rtLog").Text;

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
