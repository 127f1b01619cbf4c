/*
 * Builds a fresh station for each test: clears old data and models, writes the setting, model and
 * user files, points the board at input and output files, resets the step to IDLE and shows a new
 * main form, then waits until the board reports the input bits. The helpers feed scans and input
 * changes and wait for the station to settle.
 */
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
    public abstract class Station : StationBase
    {
        protected static readonly string Today = Path.Combine(Dir, "Data", DateTime.Now.ToString("yyyy"), DateTime.Now.ToString("MM"), DateTime.Now.ToString("dd") + ".txt");

        /// <summary>settings: "Key=Value" entries of Setting.xml.</summary>
        protected void Start(string models = "LOT1,TA/TB", string inputs = "00000000", string users = "", string today = null, params string[] settings)
        {
            // Wiping Data and Model keeps the records and models of an earlier test out of this
            // one.
            foreach (var d in new[] { "Data", "Model" }.Select(d => Path.Combine(Dir, d)).Where(Directory.Exists)) Directory.Delete(d, true);
            if (today != null) Directory.CreateDirectory(Path.GetDirectoryName(Today));
            if (today != null) File.WriteAllText(Today, "StartTime,Lot,Tape,Input,Output,Result,Memo,UserNo,UserName\n" + today + "\n");
            Directory.CreateDirectory(Path.Combine(Dir, "Model"));
            File.WriteAllText(Path.Combine(Dir, "Model", "model.csv"), "ver,:1\nTagBarcode,TapeBarcode\n" + models + "\n");
            // Each setting becomes an element under userdata; only the text between the first and
            // second = becomes the value.
            File.WriteAllText(Path.Combine(Dir, "Setting.xml"), "<settings><userdata>" + string.Concat(settings.Select(s => s.Split('=')).Select(s => $"<{s[0]}>{s[1]}</{s[0]}>")) + "</userdata></settings>");
            File.WriteAllText(Path.Combine(Dir, "users.xml"), "<DocumentElement>" + users + "</DocumentElement>");
            SetInputs(inputs);
            Environment.SetEnvironmentVariable("ARDEV_INPUTS", Inputs);
            Environment.SetEnvironmentVariable("ARDEV_OUTPUTS", Outputs);
            // The step is static and would otherwise carry over from the previous test.
            Pub.NewStep = Pub.eSystemStep.IDLE;
            Pub.StepApply();
            Main = new fMain();
            Main.Show();
            Wait(() => Pub.dio.InputValue(0) == Bits(inputs));
        }

        /// <summary>
        /// Character i is bit i, so "10100000" is 1 + 4 = 5.
        /// </summary>
        protected static byte Bits(string s) => (byte)Enumerable.Range(0, 8).Sum(i => s[i] == '1' ? 1 << i : 0);

        protected static void SetInputs(string bits)
        {
            File.WriteAllText(Inputs, bits + "\n");
            if (Pub.dio != null) Wait(() => Pub.dio.InputValue(0) == Bits(bits));
        }

        /// <summary>
        /// Waits on a condition that never holds, so it just lets the form run for ms.
        /// </summary>
        protected static void Pump(int ms) => Wait(() => false, ms);

        protected static void Scan(string code)
        {
            Pub.barcode.RaiseRecvData(code);
            // Returns once the step the scan asked for has been applied.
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

        protected T Get<T>(string field) => Get<T>(Main, field);
    }
}
