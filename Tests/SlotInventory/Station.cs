/*
 * Base fixture for the slot inventory tests. The constructor clears Data, Log, Model and
 * SlotDesign.xml, writes a default Setting.xml with four slots and one user, and starts a 40 ms
 * timer that answers dialogs. On enqueues a form type name and an action; Drive peeks at the head,
 * finds a visible form of that type, dequeues the entry and posts the action to the form, so a
 * form waits until it reaches the head. WinForms timers tick inside modal loops, so ShowDialog
 * calls get answered. Dispose undoes the shared state, such as Pub's step, result, board and
 * scanner port, for the next test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CMSControl;
using Project;
using Xunit;

namespace Tests.SlotInventory
{
    /// <summary>
    /// Starts the station as Program does (a shown fMain, whose Load runs Pub.init) on model files
    /// written to the test folder, and answers its modal dialogs from a timer.
    /// </summary>
    public abstract class Station : IDisposable
    {
        /// <summary>
        /// TrimEnd and then "/" leave exactly one closing separator.
        /// </summary>
        protected static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";

        /// <summary>The test runner gives the folder without the closing separator the station's paths expect.</summary>
        static Station()
        {
            // ApplicationBase is set through AppDomain's non-public setup object, so that the
            // station resolves its files under Dir.
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            setup.ApplicationBase = Dir;
        }
        protected fMain main;
        readonly Timer driver = new Timer { Interval = 40 };
        readonly Queue<KeyValuePair<string, Action<Form>>> answers = new Queue<KeyValuePair<string, Action<Form>>>();
        /// <summary>
        /// After 40 seconds from construction, Drive cancels every visible window instead of
        /// answering it.
        /// </summary>
        readonly DateTime deadline = DateTime.Now.AddSeconds(40);
        readonly List<Process> scanners = new List<Process>();
        readonly List<string> scanDirs = new List<string>();

        protected Station()
        {
            // Each test starts with no data, logs or models from an earlier one.
            foreach (var d in new[] { "Data", "Log", "Model" }) if (Directory.Exists(Dir + d)) Directory.Delete(Dir + d, true);
            File.Delete(Dir + "SlotDesign.xml");
            Directory.CreateDirectory(Dir + "Model");
            Settings("");
            // Four slots with colours; slot 4 is disabled.
            Model("Slot", "Slot,Name,Enable,BackColor,Memo", "1,A-01,True,-16711936,", "2,A-02,True,-256,", "3,A-03,True,-16776961,", "4,A-04,False,-1,");
            Model("User", "No,Name,Memo", "100,Kim,");
            // The timer runs from construction, so answers queued before Start are served.
            driver.Tick += Drive;
            driver.Start();
        }

        /// <summary>Setting.xml with the test defaults; extra elements come first and so win.</summary>
        protected static void Settings(string extra)
        {
            File.WriteAllText(Dir + "Setting.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><settings xmlns=\"http://settings.example\"><userdata xmlns=\"\">" + extra
                + "<GridCount>5,10</GridCount><WindowSize>1000,700</WindowSize><SlotCount>12</SlotCount><Enable_UserOpen>1</Enable_UserOpen></userdata></settings>");
        }

        /// <summary>A model CSV in the form ModelManager writes (every line starts with a comma).</summary>
        protected static void Model(string file, params string[] lines)
        {
            // For example, Model("User", "No,Name,Memo", "100,Kim,") writes "ver,:User", then
            // ",No,Name,Memo" and ",100,Kim,".
            File.WriteAllText(Dir + "Model/" + file + ".csv", "ver,:" + file + "\n" + string.Concat(lines.Select(l => "," + l + "\n")));
        }

        protected void Start()
        {
            main = new fMain();
            main.Show();
            // Load runs the station's initialisation, so the wait lasts until the step is Stop and
            // the slots exist.
            Until(() => Pub.Step == eSystemStep.Stop && View.Slots.Count > 0);
        }

        protected cmsview View { get { return (cmsview)main.Controls.Find("cmsview1", true)[0]; } }

        /// <summary>Pumps the message loop until cond holds.</summary>
        protected static void Until(Func<bool> cond, int ms = 8000)
        {
            var sw = Stopwatch.StartNew();
            while (!cond())
            {
                // The check runs each loop, so a stuck test fails instead of hanging.
                Assert.True(sw.ElapsedMilliseconds < ms, "timed out");
                // DoEvents lets Drive's ticks and posted actions run.
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }
        /// <summary>
        /// The limit of ms + 5000 keeps the plain wait from timing out.
        /// </summary>
        protected static void Wait(int ms) { var t = DateTime.Now.AddMilliseconds(ms); Until(() => DateTime.Now > t, ms + 5000); }

        protected void Key(Keys k)
        {
            // Control.OnKeyDown is protected, so it is invoked on main by reflection, as a key
            // press would be.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { new KeyEventArgs(k) });
        }
        protected void Press(string button) { ((arCtl.arLabel)main.Controls.Find(button, true)[0]).PerformClick(); }
        /// <summary>Starts the scanner stand-in; the program opens DIR/port, Gun scans into DIR/gun.</summary>
        protected string Scanner()
        {
            // Each scanner gets its own temporary folder.
            string dir = Path.Combine(Path.GetTempPath(), "scan004-" + Guid.NewGuid().ToString("N"));
            // The script is found five levels above the test folder and is given the folder to
            // use.
            scanners.Add(Process.Start(new ProcessStartInfo("bash", $"\"{Dir}../../../../../stubs/scanner/scanner.sh\" \"{dir}\"") { UseShellExecute = false }));
            scanDirs.Add(dir);
            // The gun file appears once the script is ready; this allows up to 20 seconds.
            Until(() => File.Exists(dir + "/gun"), 20000);
            return dir;
        }
        protected static void Gun(string dir, string code)
        {
            var b = Encoding.ASCII.GetBytes(code + "\r\n");
            // FileMode.Open writes into the gun file the script created, ending the code with CR
            // LF.
            using (var g = new FileStream(dir + "/gun", FileMode.Open, FileAccess.Write)) g.Write(b, 0, b.Length);
        }
        /// <summary>A left click on the slot, as cmsview raises it.</summary>
        protected void ClickSlot(int index)
        {
            var cells = (System.Drawing.Rectangle[])typeof(cmsview).GetMethod("GetCells", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(View, null);
            // The index is taken modulo the cell count, so with 50 cells, index 52 clicks cell 2.
            var c = cells[index % cells.Length];
            // The click lands in the cell's centre.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(View, new object[] { new MouseEventArgs(MouseButtons.Left, 1, c.X + c.Width / 2, c.Y + c.Height / 2, 0) });
        }

        /// <summary>Runs act on the next shown form of that type ("MessageBoxForm" is a message box).</summary>
        protected void On(string formType, Action<Form> act) { answers.Enqueue(new KeyValuePair<string, Action<Form>>(formType, act)); }
        /// <summary>
        /// User 100 is the only user in the default User.csv.
        /// </summary>
        protected void Login(string no = "100") { On("fLogin", f => { Text(f, "tbNo", no); Ok(f); }); }
        protected void Input(int slot, string sid, string qty)
        {
            // VLot, vendor and item name are fixed, so Stock and History can look for VL1.
            On("fInput", f => { Text(f, "tbSlot", slot.ToString()); Text(f, "tbSID", sid); Text(f, "tbVLot", "VL1"); Text(f, "tbVName", "VEND"); Text(f, "tbItemName", "Resistor"); Text(f, "tbQty", qty); Ok(f); });
        }
        protected void Answer(DialogResult r) { On("MessageBoxForm", f => f.DialogResult = r); }
        protected static void Text(Form f, string name, string text) { f.Controls.Find(name, true)[0].Text = text; }
        protected static void Ok(Form f) { ((Button)f.AcceptButton).PerformClick(); }
        /// <summary>
        /// True while a queued answer has not met its form.
        /// </summary>
        protected bool Pending { get { return answers.Count > 0; } }

        void Drive(object sender, EventArgs e)
        {
            var shown = Application.OpenForms.Cast<Form>().Where(f => f != main && f.Visible).ToList();
            // A test that went wrong must not hang on a modal window.
            if (DateTime.Now > deadline) { foreach (var f in shown) f.DialogResult = DialogResult.Cancel; return; }
            if (answers.Count == 0) return;
            var a = answers.Peek();
            // Only the head entry is matched; a form of any other type is left open until its
            // turn.
            var form = shown.FirstOrDefault(f => f.GetType().Name == a.Key);
            if (form == null) return;
            answers.Dequeue();
            // BeginInvoke returns to Drive first, so an action may pump messages itself, as the
            // RESET scan inside fLogin does.
            form.BeginInvoke(a.Value, form);
        }

        /// <summary>
        /// Flushing first makes recent entries part of the text.
        /// </summary>
        protected static string LogText() { Pub.log.Flush(); return File.ReadAllText(Pub.log.FileName); }

        protected static DataSet1.ResultDataRow[] History(int slotNo)
        {
            // Only today's files are read, filtered by slot number.
            return Pub.dbm.GetDatas(Pub.dbm.Getfiles(DateTime.Today, DateTime.Today), slotNo).ToArray();
        }

        protected static int Stock(int slotNo, string sid)
        {
            var r = Pub.mdm.GetInventory(slotNo, sid, "VL1");
            // -1 means there is no row, which is distinct from a row emptied to 0.
            return r == null ? -1 : r.Qty;
        }

        public virtual void Dispose()
        {
            // The timer stops first so that it answers nothing while forms are disposed.
            driver.Stop();
            foreach (var f in Application.OpenForms.Cast<Form>().ToList()) if (f != main) f.Dispose();
            main?.Dispose();
            Pub.dio?.Dispose();
            Pub.barcode?.Close(true);
            // Scanner processes are killed and awaited before their folders are deleted.
            foreach (var p in scanners) { p.Kill(); p.WaitForExit(); }
            foreach (var d in scanDirs) Directory.Delete(d, true);
            // The step and result live in static Pub state, so they are reset for the next test.
            Pub.NewStep = eSystemStep.Stop;
            Pub.StepApply();
            Pub.Result.Clear();
        }
    }
}
