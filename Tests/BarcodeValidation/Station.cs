using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Project;

namespace Tests.BarcodeValidation
{
    /// <summary>
    /// Starts the station as Program does (fMain, whose Load runs Pub.init) in the test folder,
    /// with Setting.xml, Model/model.csv and users.xml written first and the board's inputs in a
    /// file; scans go through Pub.barcode.RaiseRecvData, keys through fMain's KeyDown.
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
        protected static readonly string Inputs = Path.Combine(Dir, "inputs.txt"), Outputs = Path.Combine(Dir, "outputs.txt");
        protected static readonly string Today = Path.Combine(Dir, "Data", DateTime.Now.ToString("yyyy"), DateTime.Now.ToString("MM"), DateTime.Now.ToString("dd") + ".txt");
        protected fMain Main;

        /// <summary>settings: "Key=Value" entries of Setting.xml.</summary>
        protected void Start(string models = "LOT1,TA/TB", string inputs = "00000000", string users = "", string today = null, params string[] settings)
        {
            foreach (var d in new[] { "Data", "Model" }.Select(d => Path.Combine(Dir, d)).Where(Directory.Exists)) Directory.Delete(d, true);
            if (today != null) Directory.CreateDirectory(Path.GetDirectoryName(Today));
            if (today != null) File.WriteAllText(Today, "StartTime,Lot,Tape,Input,Output,Result,Memo,UserNo,UserName\n" + today + "\n");
            Directory.CreateDirectory(Path.Combine(Dir, "Model"));
            File.WriteAllText(Path.Combine(Dir, "Model", "model.csv"), "ver,:1\nTagBarcode,TapeBarcode\n" + models + "\n");
            File.WriteAllText(Path.Combine(Dir, "Setting.xml"), "<settings><userdata>" + string.Concat(settings.Select(s => s.Split('=')).Select(s => $"<{s[0]}>{s[1]}</{s[0]}>")) + "</userdata></settings>");
            File.WriteAllText(Path.Combine(Dir, "users.xml"), "<DocumentElement>" + users + "</DocumentElement>");
            SetInputs(inputs);
            Environment.SetEnvironmentVariable("ARDEV_INPUTS", Inputs);
            Environment.SetEnvironmentVariable("ARDEV_OUTPUTS", Outputs);
            Pub.NewStep = Pub.eSystemStep.IDLE;
            Pub.StepApply();
            Main = new fMain();
            Main.Show();
            Wait(() => Pub.dio.InputValue(0) == Bits(inputs));
        }

        protected static byte Bits(string s) => (byte)Enumerable.Range(0, 8).Sum(i => s[i] == '1' ? 1 << i : 0);

        protected static void SetInputs(string bits)
        {
            File.WriteAllText(Inputs, bits + "\n");
            if (Pub.dio != null) Wait(() => Pub.dio.InputValue(0) == Bits(bits));
        }

        protected static string OutputsNow => File.Exists(Outputs) ? File.ReadAllText(Outputs).Trim() : "";

        protected static bool Wait(Func<bool> done, int ms = 5000)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            return done();
        }

        protected static void Pump(int ms) => Wait(() => false, ms);

        protected static void Scan(string code)
        {
            Pub.barcode.RaiseRecvData(code);
            Wait(() => Pub.Step == Pub.NewStep);
        }

        /// <summary>Scans lot and tape and waits until the result is recorded (back in IDLE).</summary>
        protected static void ScanPair(string lot, string tape)
        {
            Scan(lot);
            Scan(tape);
            WaitResult();
        }

        protected static void WaitResult() => Wait(() => Pub.Step == Pub.eSystemStep.IDLE && Pub.Result.result != CResult.eResult.NOTSET);

        protected void Key(Keys key) => Call(Main, "OnKeyDown", new KeyEventArgs(key));

        protected T Get<T>(string field) => (T)Main.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main);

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
