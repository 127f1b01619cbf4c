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
    /// with the board's inputs and outputs in files and no results or counts yet; keys go through fMain's KeyDown.
    /// </summary>
    public abstract class Station : StationBase
    {
        protected static readonly string SettingXml = Path.Combine(Dir, "Setting.xml");

        /// <summary>settings: "Key=Value" entries of Setting.xml; null starts without the file, as a new user does.</summary>
        protected void Start(params string[] settings)
        {
            if (settings == null) File.Delete(SettingXml);
            else File.WriteAllText(SettingXml, "<settings><userdata><WindowSize>1024,768</WindowSize>" + string.Concat(settings.Select(s => s.Split('=')).Select(s => $"<{s[0]}>{s[1]}</{s[0]}>")) + "</userdata></settings>");
            if (Directory.Exists(Dir + "Data")) Directory.Delete(Dir + "Data", true);
            File.Delete(Dir + "Counter.xml");
            SetInputs("00000000");
            Environment.SetEnvironmentVariable("ARDEV_INPUTS", Inputs);
            Environment.SetEnvironmentVariable("ARDEV_OUTPUTS", Outputs);
            Pub.NewStep = Pub.eSystemStep.IDLE;
            Pub.StepApply();
            Main = new fMain();
            Main.Show();
            Wait(() => Log.Contains("Program Start"));
        }

        /// <summary>Model/Model.csv with these lines (",Group,Asset,Memo,QRCode,QRx,QRy").</summary>
        protected static void Models(params string[] lines)
        {
            Directory.CreateDirectory(Dir + "Model");
            File.WriteAllText(Dir + "Model/Model.csv", "ver,:Model\n,Group,Asset,Memo,QRCode,QRx,QRy\n" + string.Concat(lines.Select(l => l + "\n")));
        }

        protected static void SetInputs(string bits) => File.WriteAllText(Inputs, bits + "\n");

        protected string Log => Get<arCtl.LogTextBox>(Main, "rtLog").Text;
    }
}
