/*
 * Drives the station end to end through its user inputs: each test starts a fresh station with its
 * own models, settings, users and input bits, feeds scans, keys, button clicks and dialog answers,
 * then checks the result, the output bits, today's grid, the log and files on disk. Dialogs are
 * answered by handlers set with OnModal or Answer before the action that opens them. Input and
 * output strings list bit 0 first, as Station.Bits reads them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using arCtl;
using Project;
using Xunit;

namespace Tests.BarcodeValidation
{
    /// <summary>One test per job of the station, as a user does it.</summary>
    public class JobTests : Station
    {
        DataSet1.ResultDataDataTable Grid => Get<DataSet1>("dataSet1").ResultData;

        [Fact]
        public void Start_ShowsIONamesTodaysListAndLogsProgramStart()
        {
            Start(today: DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ",L0,T0,0,0,OK,,,", settings: "DIName0=START");
            Assert.True(Main.Visible);
            Assert.Equal("START", Get<arLabel>("lbdi0").Text);
            Assert.Equal("DO7", Get<arLabel>("lbdo7").Text);
            Assert.Equal("L0", Grid.Single().Lot);
            Assert.True(Wait(() => Get<LogTextBox>("logTextBox1").Text.Contains("Program Start")));
        }

        [Fact]
        public void MatchingTape_GivesOkWithTheOkPatternAndARow()
        {
            // OK output 5 is bits 0 and 2, which OutputsNow shows as "10100000"; NG output 2 is
            // bit 1, "01000000".
            Start(settings: new[] { "DOOutputOK=5", "DOOutputNG=2" });
            // The tape is scanned in lower case and is expected back upper-cased in the grid and
            // in today's file.
            ScanPair("LOT1", "tb");
            Assert.Equal(CResult.eResult.OK, Pub.Result.result);
            Assert.Equal("10100000", OutputsNow);
            Assert.Equal("TB", Grid.Single().Tape);
            Assert.Equal(5, Grid.Single().Output);
            Assert.Contains("LOT1,TB,", File.ReadAllText(Today));
        }

        [Fact]
        public void OtherTape_GivesNgAndTheRowReloadsWithItsMemoWhole()
        {
            Start(users: "<Users><No>7</No><Name>Lee</Name></Users>", settings: new[] { "DOOutputOK=5", "DOOutputNG=2" });
            ScanPair("LOT1", "TX");
            Assert.Equal(CResult.eResult.NG, Pub.Result.result);
            Assert.Equal("01000000", OutputsNow);
            // Reloading reads the row back from the file; the memo holds a comma and must come
            // back as one field. No one is logged in, so the user number is empty.
            Get<arLabel>("ttHistory").PerformClick();
            var row = Grid.Single();
            Assert.Equal("Barcode mismatch. Tape=TX,Ref=TA/TB", row.Memo);
            Assert.Equal("", row.UserNo);
            Assert.Equal(2, row.Output);
        }

        [Fact]
        public void UnregisteredLotStaysIdle_TapeEqualToLotIsRefused()
        {
            Start();
            // An unknown lot leaves the station in IDLE; Pump gives the label time to show the
            // message, with the code upper-cased.
            Scan("x");
            Pump(300);
            Assert.Equal("This is not the registered LOT.(X)", Get<arLabel>("lbM1").Text);
            Assert.Equal(Pub.eSystemStep.IDLE, Pub.Step);
            Scan("LOT1");
            // A tape equal to the lot is refused and the station keeps waiting for a tape.
            Scan("LOT1");
            Pump(300);
            Assert.Equal("The same barcode has been entered", Get<arLabel>("lbM2").Text);
            Assert.Equal(Pub.eSystemStep.WAITTAPE, Pub.Step);
        }

        [Fact]
        public void ReadyInputOff_RefusesTheLot()
        {
            Start(settings: "DICondReady=2");
            Scan("LOT1");
            Assert.Equal("Input sensor condition not completed.", Pub.Result.Msg1);
            Assert.Equal(Pub.eSystemStep.IDLE, Pub.Step);
            // Turning on the second input, value 2, lets the same lot through.
            SetInputs("01000000");
            Scan("LOT1");
            Assert.Equal(Pub.eSystemStep.WAITTAPE, Pub.Step);
        }

        [Fact]
        public void InputConditions_AllAndAny()
        {
            // Condition 1 (type 1, mask 03) needs all its bits, condition 2 (type 2, mask 0C) any
            // of them. Trace: 10000000 is 01, lacking bit 1 for AND; 11000000 is 03, passing AND
            // but holding neither bit of 0C; 11010000 is 0B, passing AND and holding bit 3 of 0C,
            // so only the last scan is OK.
            Start(settings: new[] { "DICondition1type=1", "DICondition1=3", "DICondition2type=2", "DICondition2=12" });
            var memos = new List<string>();
            foreach (var bits in new[] { "10000000", "11000000", "11010000" })
            {
                SetInputs(bits);
                ScanPair("LOT1", "TA");
                memos.Add(Pub.Result.result + " " + Pub.Result.Memo);
            }
            Assert.Equal(new[] { "NG Input Relay State Error(AND) Cur:01,Ref:03", "NG Input Relay State Error(OR) Cur:03,Ref:0C", "OK " }, memos);
        }

        [Fact]
        public void Clear_ByButtonF4AndScan_ReturnsToIdleWithOutputsOff()
        {
            Start(settings: "DOOutputOK=1");
            // Each of the three ways to clear is checked in turn: the toolbar button, F4, and
            // scanning the word clear.
            foreach (Action clear in new Action[] { () => Get<ToolStripButton>("btClear").PerformClick(), () => Key(Keys.F4), () => Scan("clear") })
            {
                ScanPair("LOT1", "TA");
                Scan("LOT1");
                Assert.Equal("10000000", OutputsNow);
                clear();
                Assert.True(Wait(() => Pub.Step == Pub.eSystemStep.IDLE));
                Assert.Equal("00000000", OutputsNow);
                Assert.Equal("", Pub.Result.Lot);
            }
        }

        [Fact]
        public void Login_Logout_AutoLogout()
        {
            var refused = new List<string>();
            // Set before Start because the login dialog opens during start-up when UserLogin is
            // on. Empty and unknown numbers are expected to be refused with a message and 7 to be
            // accepted, which closes the dialog.
            OnModal(f =>
            {
                foreach (var no in new[] { "", "8", "7" })
                {
                    f.Controls["lbMsg"].Text = "";
                    f.Controls["tbNo"].Text = no;
                    ((Button)f.Controls["btOK"]).PerformClick();
                    refused.Add(f.Controls["lbMsg"].Text);
                }
            });
            Start(users: "<Users><No>7</No><Name>Lee</Name></Users>", settings: new[] { "UserLogin=1", "AutoLogout=1" });
            var bt = Get<ToolStripButton>("btLogin");
            Assert.Equal(new[] { "This User number is not registered.", "This User number is not registered.", "" }, refused);
            Assert.Equal("Lee", Pub.LoginName);
            Assert.Equal("Logout(F1)", bt.Text);
            Answer(DialogResult.Yes);
            bt.PerformClick();
            Assert.False(Pub.isLogin());
            Assert.Equal("Login(F1)", bt.Text);
            Pub.SetLogin(DateTime.Now, "7", "Lee");
            // With AutoLogout=1 and the last input two seconds back, the login is expected to
            // lapse with no further action.
            Pub.LastInputTime = DateTime.Now.AddSeconds(-2);
            Assert.True(Wait(() => !Pub.isLogin()));
        }

        [Fact]
        public void TodayList_ReloadsAndExportsCsv()
        {
            Start();
            ScanPair("LOT1", "TA");
            Pub.dbm.Add("NG", "LOT2", "TZ", "memo, with comma", 0, 0, true);
            Get<arLabel>("ttHistory").PerformClick();
            Assert.Equal(new[] { "LOT1", "LOT2" }, Grid.Select(r => r.Lot).OrderBy(l => l));
            File.Delete("todaylist.csv");
            Get<ToolStripMenuItem>("exportCSVToolStripMenuItem").PerformClick();
            Assert.Contains("LOT2,TZ", File.ReadAllText("todaylist.csv"));
            File.Delete("todaylist.csv");
        }

        [Fact]
        public void HistoryWindow_SearchesDatesAndTextAndExports()
        {
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Start(today: now + ",L0,T0,0,0,OK,,,\n" + now + ",L1,T1,0,0,NG,\"a, b\",,");
            Key(Keys.F8);
            var h = Open<fHistory>();
            var dv = (DataGridView)h.Controls.Find("dv", true)[0];
            // The search for t1 is expected to find only the L1/T1 row, whose quoted memo "a, b"
            // stays one field.
            h.Controls.Find("tbSearch", true)[0].Text = "t1";
            ((Button)h.Controls.Find("btSearch", true)[0]).PerformClick();
            Assert.Equal("a, b", ((DataTable)dv.DataSource).Rows.Cast<DataRow>().Single()["Memo"]);
            var file = $"export_{DateTime.Now:yyyyMMdd}~{DateTime.Now:yyyyMMdd}.csv";
            ((Button)h.Controls.Find("btExport", true)[0]).PerformClick();
            Assert.Contains("L1,T1", File.ReadAllText(file));
            File.Delete(file);
            ((DateTimePicker)h.Controls.Find("dtED", true)[0]).Value = DateTime.Now.AddDays(-1);
            // The end date was just set before the start date; the search is expected to raise a
            // dialog, which the handler closes with OK.
            bool asked = false;
            OnModal(f => { asked = true; f.DialogResult = DialogResult.OK; });
            ((Button)h.Controls.Find("btSearch", true)[0]).PerformClick();
            Assert.True(asked);
        }

        [Fact]
        public void ModelEditor_AddedModelIsUsedByTheNextScan()
        {
            Start();
            Key(Keys.F2);
            var m = Open<fModel>();
            ModelEditor.AddRow(m, "Model", "TagBarcode=LOT9", "TapeBarcode=T9");
            ModelEditor.Save(m);
            // The leading newline checks that the new row is a line of its own after the header
            // rows.
            Assert.Contains("\nLOT9,T9", File.ReadAllText(Dir + "Model/model.csv"));
            Pub.mdm.Load();
            ScanPair("LOT9", "T9");
            Assert.Equal(CResult.eResult.OK, Pub.Result.result);
        }

        [Fact]
        public void Settings_NewScannerPortIsOpenedAndScans()
        {
            string dir = Path.Combine(Path.GetTempPath(), "scan003-" + Guid.NewGuid().ToString("N"));
            // The stub is expected to create dir/gun, and writes to it to reach the station
            // through dir/port; the station itself starts on a port that does not exist.
            var scanner = Process.Start(new ProcessStartInfo("bash", $"\"{Dir}../../../../../stubs/scanner/scanner.sh\" \"{dir}\"") { UseShellExecute = false });
            try
            {
                Assert.True(Wait(() => File.Exists(dir + "/gun")));
                Start(settings: "Barcode=" + dir + "/none");
                // The settings dialog opened by F12 is answered by pointing Barcode at the stub's
                // port and accepting; the port is expected to open on the spot.
                OnModal(f => { Pub.setting.Barcode = dir + "/port"; f.DialogResult = DialogResult.OK; });
                Key(Keys.F12);
                Assert.True(Pub.barcode.IsOpen, Pub.barcode.errorMessage);
                Gun(dir, "LOT1\r\n");
                Assert.True(Wait(() => Pub.Step == Pub.eSystemStep.WAITTAPE));
                Gun(dir, "TB\r\n");
                Assert.True(Wait(() => Pub.Result.result == CResult.eResult.OK));
            }
            finally
            {
                Pub.barcode.Close(true);
                scanner.Kill();
                scanner.WaitForExit();
                Directory.Delete(dir, true);
            }
        }

        static void Gun(string dir, string scan)
        {
            using (var gun = new FileStream(dir + "/gun", FileMode.Open, FileAccess.Write)) gun.Write(System.Text.Encoding.ASCII.GetBytes(scan), 0, scan.Length);
        }

        [Fact]
        public void LogAndDebugWindows_OpenByKey()
        {
            Start();
            Key(Keys.F11);
            Key(Keys.F1 | Keys.Control | Keys.Shift);
            Assert.NotNull(Open<fLog>());
            Assert.NotNull(Open<Project.Dialog.fDebug>());
            Open<fLog>().Dispose();
            // With the log window gone, Ctrl+Shift+F2 is expected to open it again, and not the
            // model editor that plain F2 opens.
            Key(Keys.F2 | Keys.Control | Keys.Shift);
            Assert.NotNull(Open<fLog>());
            Assert.Null(Open<fModel>());
        }

        [Fact]
        public void Exit_AsksThenClosesThroughTheClosingSteps()
        {
            var steps = new List<string>();
            // A Windows Forms timer ticks on the UI thread only once Application.Run has started
            // the message loop; it stops itself so it fires once.
            var t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                t.Stop();
                // Subscribed only now, so just the messages of the exit are collected.
                Pub.log.RaiseMsg += (time, type, msg) => steps.Add(msg);
                Answer(DialogResult.Yes);
                Key(Keys.Escape);
            };
            Start();
            t.Start();
            // Blocks until the main form closes, which the Yes answer and Escape are expected to
            // cause.
            Application.Run(Main);
            Assert.True(Main.IsDisposed);
            Assert.Equal(Pub.eSystemStep.CLOSED, Pub.Step);
            Assert.Contains("STEP CHANGED: CLOSING >> CLOSEWAIT", steps);
            Assert.Contains("STEP CHANGED: CLOSEWAIT >> CLOSED", steps);
        }
    }
}
