/*
 * Runs the QR station program through the Station base class, one job per test: starting, input
 * switches, judging and recording scans, history, the log window, the model editor, settings,
 * reset, exit, the title bar, the debug window and the UI thread fault handler. Each test calls
 * Start, optionally with setting lines, then works the main window by keys, label clicks and forms
 * reached through Open and OnModal. Message boxes are answered ahead of time with Answer. Results
 * are read from labels, the log text, files under Dir and the shared Pub state.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using arCtl;
using Project;
using Xunit;

namespace Tests.QrStation
{
    /// <summary>One test per job of the QR station, as a user does it.</summary>
    public class JobTests : Station
    {
        /// <summary>
        /// Finds main window labels by control name.
        /// </summary>
        arLabel Label(string name) => Get<arLabel>(Main, name);

        [Fact]
        public void Start_OpensTheWindowAndWritesSettingAndLanguageFiles()
        {
            // Removing the language folder makes the start write Kor.ini afresh.
            if (Directory.Exists(Dir + "Language")) Directory.Delete(Dir + "Language", true);
            Answer(DialogResult.OK); // priteVex's box for the WindowSize a new Setting.xml lacks
            // No setting lines are passed, so the program runs on its defaults.
            Start(null);
            Assert.True(Main.Visible);
            Assert.Contains(" v", Get<arPanel>(Main, "panTopMenu").Text);
            Assert.Equal(new[] { "MOD", "SET", "EXIT" }, new[] { "btModel", "btSetting", "btExit" }.Select(n => Label(n).Text));
            // Input labels are named from 0 but show numbers from 1, so lbpi7 reads 8.
            Assert.Equal("8", Label("lbpi7").Text);
            Assert.Contains("Program Start", Log);
            Assert.Equal(new Size(1024, 768), Main.Size);
            // The default window size is what goes into the new Setting.xml.
            Assert.Contains("<WindowSize>1024,768</WindowSize>", File.ReadAllText(SettingXml));
            Assert.Contains("MSG0029=EXIT", File.ReadAllText(Dir + "Language/Kor.ini"));
        }

        [Fact]
        public void InputSwitch_PaintsItsLabelAndLogsWithLogIO()
        {
            Start("Log_IO=1");
            // One character per input, with the first character being input 0: here only input 0
            // is on.
            SetInputs("10000000");
            Assert.True(Wait(() => Label("lbpi0").BackColor == Color.Lime));
            Assert.Contains("DIR:INPUT,IDX:0,VAL=True", Log);
            SetInputs("00000000");
            // Grey (90,90,90) is the off colour and Lime the on colour.
            Assert.True(Wait(() => Label("lbpi0").BackColor == Color.FromArgb(90, 90, 90)));
        }

        [Fact]
        public void Scan_IsJudgedShownRecordedAndCounted()
        {
            string dir = Path.Combine(Path.GetTempPath(), "qrscan-" + Guid.NewGuid().ToString("N"));
            // The same scanner script the Barcode tests use, reached from Dir by climbing to the
            // repository root.
            var scanner = Process.Start(new ProcessStartInfo("bash", $"\"{Dir}../../../../../stubs/scanner/scanner.sh\" \"{dir}\"") { UseShellExecute = false });
            try
            {
                Wait(() => File.Exists(dir + "/port") && File.Exists(dir + "/gun"));
                // Model fields are in the order Model.csv uses: an empty first field, group G1,
                // asset A-07, an empty memo, code QR777, then x and y.
                Models(",G1,A-07,,QR777,0,0");
                // The Barcode setting points the program at the script's port file.
                Start("Barcode=" + dir + "/port");
                foreach (var code in new[] { "QR777", "QR000" })
                    using (var gun = new FileStream(dir + "/gun", FileMode.Open, FileAccess.Write)) gun.Write(Encoding.ASCII.GetBytes(code + "\r\n"), 0, code.Length + 2);
                // NG reaching 1 means the unknown code has been judged.
                Assert.True(Wait(() => Pub.counter.NG == 1));
                // Both scans are stored: the known one as OK with its asset, the unknown one as NG
                // with no asset and the message Not Data.
                Assert.Equal(new[] { "QR777,OK,A-07,", "QR000,NG,,Not Data" }, Pub.dbm.GetDatas(Pub.dbm.Getfiles(DateTime.Now, DateTime.Now)).Select(r => $"{r.QR_Data},{r.result},{r.Asset},{r["Message"]}"));
                Assert.True(Wait(() => Label("lbResult").Text == "NG"));
                // The last scan shown is the NG one, in red.
                Assert.Equal(("QR000", Color.Red), (Label("lbQrData").Text, Label("lbResult").ForeColor));
                Assert.Equal(new[] { "1", "1", "0" }, new[] { "lbCntOK", "lbCntNG", "lbCntLERR" }.Select(n => Label(n).Text));
                Assert.Contains("QR:QR777,OK,ASSET:A-07", Log);
                var counter = new CounterSetting();
                counter.Load();
                // A fresh CounterSetting loads the same counts, so they were saved too.
                Assert.Equal((1, 1), (counter.OK, counter.NG));
            }
            finally
            {
                // The program is shut down before the script is killed and its folder deleted.
                Dispose();
                scanner.Kill();
                scanner.WaitForExit();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void History_ListsSearchesExportsAndFilters()
        {
            Models(",G1,B-02,,QR2,0,0");
            Start();
            // Stores an NG result from yesterday with a non-ASCII message; the scan of QR2 is fed
            // in through RaiseRecvData rather than a port.
            AddResult("A-01", "NG", "QR1", "über", DateTime.Now.AddDays(-1));
            Pub.barcode.RaiseRecvData("QR2");
            Key(Keys.F8);
            var h = Open<fHistory>();
            var rows = Get<DataSet1>(h, "dataSet1").ResultData;
            var sd = Get<DateTimePicker>(h, "dtSD");
            var ed = Get<DateTimePicker>(h, "dtED");
            var search = Get<Button>(h, "btSearch");
            // Starting the range yesterday takes in both records, listed oldest first.
            sd.Value = DateTime.Now.AddDays(-1);
            search.PerformClick();
            Assert.Equal(new[] { "A-01", "B-02" }, rows.Select(r => r.Asset));
            Assert.Equal("über", rows.First()["Message"]);
            // Lower-case ng still matches NG, so the search ignores case.
            Get<ComboBox>(h, "tbSearch").Text = "ng";
            search.PerformClick();
            Assert.Equal("A-01", rows.Single().Asset);

            Environment.CurrentDirectory = Dir;
            // Answers the box that the export shows with No.
            Answer(DialogResult.No);
            Get<Button>(h, "btExport").PerformClick();
            // The export file is named after the date range and written to the current directory
            // set above.
            Assert.Contains(",A-01,AUTO,NG,", File.ReadAllText($"export_{sd.Value:yyyyMMdd}~{ed.Value:yyyyMMdd}.csv"));

            Get<ComboBox>(h, "tbSearch").Text = "";
            search.PerformClick();
            var filter = Get<TextBox>(h, "tbiSearch");
            filter.Text = "QR2";
            // Calls the private key handler with Enter to filter the listed rows.
            Call(h, "tbiSearch_KeyDown", filter, new KeyEventArgs(Keys.Return));
            Assert.Equal("B-02", ((DataRowView)Get<BindingSource>(h, "bsResult").Cast<object>().Single())["Asset"]);

            Form box = null;
            // An end date before the start date brings up a box; once it is closed with OK, the
            // end date is set to the start date.
            OnModal(f => { box = f; f.DialogResult = DialogResult.OK; });
            ed.Value = sd.Value.AddDays(-2);
            search.PerformClick();
            Assert.NotNull(box);
            Assert.Equal(ed.Value, sd.Value);
        }

        static void AddResult(string asset, string result, string qr, string message, DateTime start)
        {
            var r = new DataSet1.ResultDataDataTable().NewResultDataRow();
            r["Asset"] = asset; r["runType"] = "AUTO"; r["result"] = result; r["QR_Data"] = qr; r["Message"] = message;
            r["JobStart"] = start; r["JobEnd"] = start.AddSeconds(5);
            Pub.dbm.Add(r, true);
        }

        [Fact]
        public void LogWindow_OpensByKeyShowsNewLinesAndReadsTheFile()
        {
            Start();
            Key(Keys.F11);
            var f = Open<fLog>();
            var box = Get<LogTextBox>(f, "logTextBox1");
            // A line only added to the log reaches the window without a flush.
            Pub.log.Add("hello log window");
            Assert.True(Wait(() => box.Text.Contains("hello log window")));
            Pub.log.Flush();
            // After the flush, button1 fills the box from the log file, which holds the start
            // line.
            Get<Button>(f, "button1").PerformClick();
            Assert.Contains("Program Start", box.Text);
            f.Dispose();
            bool model = false;
            OnModal(m => { model = m is fModel; m.Close(); });
            // Ctrl+Shift+F2 opens the log window, not the model editor; only plain F2 opens
            // fModel.
            Key(Keys.F2 | Keys.Control | Keys.Shift);
            Assert.NotNull(Open<fLog>());
            Assert.False(model);
            Key(Keys.F2);
            Assert.True(model);
        }

        [Fact]
        public void ModelEditor_SavesUsersAndModelsThatAreThereAfterARestart()
        {
            // Removing the Model folder makes the editor write both CSV files from scratch.
            if (Directory.Exists(Dir + "Model")) Directory.Delete(Dir + "Model", true);
            Start();
            OnModal(f =>
            {
                ModelEditor.AddRow(f, "Users", "No=U1", "Name=Kim");
                ModelEditor.AddRow(f, "Model", "Group=G1", "QRCode=QR9", "QRx=10", "QRy=20", "Asset=A-09", "Memo=left, right");
                ModelEditor.Save(f);
            });
            Key(Keys.F2);
            Assert.Contains(",U1,Kim,", File.ReadAllText(Dir + "Model/Users.csv"));
            // A memo containing a comma is quoted in the CSV.
            Assert.Contains(",G1,A-09,\"left, right\",QR9,10,20", File.ReadAllText(Dir + "Model/Model.csv"));
            Dispose();
            // Restarting reloads users and models from the saved files.
            Start();
            Assert.Equal("U1", Pub.mdm.GetUser("U1").No);
            var info = Pub.mdm.GetModelInfo("QR9");
            Assert.Equal(("A-09", 10, 20, "left, right"), (info.Asset, info.QRx, info.QRy, info.Memo));
        }

        [Fact]
        public void Settings_SavesAChangedValueAndResizesTheWindow()
        {
            Start();
            OnModal(f =>
            {
                // The settings dialog edits Pub.setting itself in a PropertyGrid.
                Assert.Same(Pub.setting, f.Controls.OfType<PropertyGrid>().Single().SelectedObject);
                Pub.setting.WindowSize = new Size(800, 600);
                f.DialogResult = DialogResult.OK;
            });
            Key(Keys.F12);
            Assert.Contains("<WindowSize>800,600</WindowSize>", File.ReadAllText(SettingXml));
            Assert.Equal(new Size(800, 600), Main.Size);
        }

        [Fact]
        public void Reset_GoesThroughResetToIdleWithOutputsOff()
        {
            Start();
            Pub.Result.Message = "last job";
            // 0x81 sets bits 0 and 7, so outputs 0 and 7 turn on and lbpo7 goes Lime.
            Pub.dio.SetOutput(0, 0x81);
            Assert.True(Wait(() => Label("lbpo7").BackColor == Color.Lime));
            Label("btReset").PerformClick();
            // The step goes from IDLE to RESET and back to IDLE, turning all outputs off and
            // clearing the last message.
            Assert.True(Wait(() => Log.Contains("RESET >> IDLE")));
            Assert.Contains("IDLE >> RESET", Log);
            Assert.Equal("00000000", OutputsNow);
            Assert.Equal("", Pub.Result.Message);
            Assert.Equal(Pub.eSystemStep.IDLE, Pub.Step);
        }

        [Fact]
        public void Exit_NoKeepsTheProgram_YesClosesItWithTheLogFlushed()
        {
            Start();
            Answer(DialogResult.No);
            Key(Keys.Escape);
            // Waits a fixed 300 ms, since the condition never holds.
            Wait(() => false, 300);
            Assert.True(Main.Visible);
            Assert.Equal(Pub.eSystemStep.IDLE, Pub.Step);
            Answer(DialogResult.Yes);
            Label("btExit").PerformClick();
            Assert.True(Wait(() => Main.IsDisposed));
            Assert.Equal(Pub.eSystemStep.CLOSED, Pub.Step);
            Assert.True(Pub.dio.isDisposed);
            Assert.False(Pub.barcode.IsOpen);
            string log = File.ReadAllText(Pub.log.FileName);
            // The step change to CLOSING is logged before the close line, and both reached the
            // file.
            Assert.True(log.IndexOf("IDLE >> CLOSING") < log.IndexOf("Program Close"));
        }

        [Fact]
        public void TitleBar_DragsTheWindowAndChangesItsState()
        {
            Start();
            var bar = Get<arPanel>(Main, "panTopMenu");
            var at = Main.Location;
            Call(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0));
            Call(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 14, 8, 0));
            Call(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 14, 8, 0));
            // The press at (10,5) and move to (14,8) shift the window by (4,3); this later move,
            // with no button held, must not shift it further.
            Call(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 40, 40, 0));
            Assert.Equal(new Point(at.X + 4, at.Y + 3), Main.Location);
            // The state is read back from a window not yet shown: without a window manager (Xvfb)
            // a shown window's state never changes.
            using (var f = new fMain())
            {
                // A double-click maximizes, arLabel4 restores and arLabel5 minimizes.
                Call(Get<arPanel>(f, "panTopMenu"), "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(FormWindowState.Maximized, f.WindowState);
                Get<arLabel>(f, "arLabel4").PerformClick();
                Assert.Equal(FormWindowState.Normal, f.WindowState);
                Get<arLabel>(f, "arLabel5").PerformClick();
                Assert.Equal(FormWindowState.Minimized, f.WindowState);
            }
        }

        [Fact]
        public void DebugWindow_ShowsTheStepAndInputs()
        {
            Start();
            // Inputs 1 and 7 are on; the debug window shows the same eight-character string.
            SetInputs("01000001");
            Assert.True(Wait(() => Label("lbpi7").BackColor == Color.Lime));
            Key(Keys.F1 | Keys.Control | Keys.Shift);
            var texts = Open<Project.Dialog.fDebug>().Controls.Cast<Control>().Select(c => c.Text).ToList();
            Assert.Contains("STEP : IDLE", texts);
            Assert.Contains("DI : 01000001", texts);
        }

        [Fact]
        public void UIThreadFault_ShowsTheErrorWindowAndWritesABugReport()
        {
            Start();
            // Cleared so that exactly one bug report exists afterwards.
            if (Directory.Exists(Dir + "BugReport")) Directory.Delete(Dir + "BugReport", true);
            Form shown = null;
            OnModal(f => { shown = f; f.Close(); });
            // The private static handler is called by reflection with a null sender, as if the UI
            // thread had thrown.
            typeof(fMain).Assembly.GetType("Project.Program").GetMethod("Application_ThreadException", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, new object[] { null, new System.Threading.ThreadExceptionEventArgs(new InvalidOperationException("boom")) });
            Assert.IsType<fErrorException>(shown);
            // The report file holds the exception message.
            Assert.Contains("boom", File.ReadAllText(Directory.GetFiles(Dir + "BugReport").Single()));
        }
    }
}
