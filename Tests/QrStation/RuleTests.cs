/*
 * Checks the QR station's rules: model lookup by QR code, cancelling settings, language texts, a
 * scanner port that will not open, buffering in DatabaseManager, keeping an unreadable model file,
 * strip search, and what Reset and a scan outside IDLE change. Each test calls Start and then
 * reaches private fields and methods by reflection, checking controls, the log or files. An
 * OnModal handler is armed before the call that opens the window, because its timer finds the
 * window only while that window's loop runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using arCtl;
using Project;
using Xunit;

namespace Tests.QrStation
{
    /// <summary>Rules and error paths the jobs rest on.</summary>
    public class RuleTests : Station
    {
        [Fact]
        public void QrLookup_IsExactAndADuplicatedCodeMatchesNothing()
        {
            Start();
            // Rows go straight into the live Model table, not through Model.csv.
            var models = Pub.mdm.dataSet.Model;
            foreach (var (qr, asset) in new[] { ("QR1", "A1"), ("QR2", "A2"), ("QR2", "A3") })
            {
                var r = models.NewRow();
                r["QRCode"] = qr; r["Asset"] = asset;
                models.Rows.Add(r);
            }
            Assert.Equal("A1", Pub.mdm.GetModelInfo("QR1").Asset);
            // Lower-case qr1 finds nothing, so the lookup is case-sensitive.
            Assert.Equal("", Pub.mdm.GetModelInfo("qr1").Asset);
            // A code that sits on two rows gives an empty Asset rather than A2 or A3.
            Assert.Equal("", Pub.mdm.GetModelInfo("QR2").Asset);
        }

        [Fact]
        public void SettingsCancel_KeepsTheSavedValues()
        {
            Start();
            // The handler changes the live setting and then cancels the dialog.
            OnModal(f =>
            {
                Pub.setting.WindowSize = new Size(640, 480);
                f.DialogResult = DialogResult.Cancel;
            });
            Call(Main, "Menu_Setting");
            // 1024x768 is the WindowSize that Start writes; after Cancel, both the setting and the
            // window are back at it.
            Assert.Equal(new Size(1024, 768), Pub.setting.WindowSize);
            Assert.Equal(new Size(1024, 768), Main.Size);
        }

        [Fact]
        public void LanguageFile_TextsOverrideTheDefaultsUpToTheExitKey()
        {
            Directory.CreateDirectory(Dir + "Language");
            // Only MSG0019 and MSG0029 are given, so btSetting keeps its default text SET.
            File.WriteAllText(Dir + "Language/Kor.ini", "[lang]\nMSG0019=MODEL\nMSG0029=QUIT\n");
            try
            {
                Start();
                Assert.Equal("MODEL", Get<arLabel>(Main, "btModel").Text);
                Assert.Equal("SET", Get<arLabel>(Main, "btSetting").Text);
                Assert.Equal("QUIT", Get<arLabel>(Main, "btExit").Text);
            }
            finally { Directory.Delete(Dir + "Language", true); }
        }

        [Fact]
        public void ScannerPortThatWillNotOpen_IsLoggedAndShownRed()
        {
            Start("Barcode=/nonexistent/port");
            // The failed open is logged with its path; the status label turns red later, so it is
            // polled.
            Assert.Contains("Barcode Open Error: /nonexistent/port", Log);
            Assert.True(Wait(() => Get<arLabel>(Main, "sbBCD").BackColor == Color.Red));
        }

        [Fact]
        public void Results_StayBufferedUntilTheLimitIsPassed()
        {
            Start();
            // With a limit of 2, the first two Add calls write no file; the third passes the
            // limit, and all three rows are read back.
            var dbm = new Project.Manager.DatabaseManager("Data", 2);
            var row = new DataSet1.ResultDataDataTable().NewResultDataRow();
            row["Asset"] = "A"; row["JobStart"] = row["JobEnd"] = DateTime.Now;
            dbm.Add(row);
            dbm.Add(row);
            Assert.Empty(dbm.Getfiles(DateTime.Now, DateTime.Now));
            dbm.Add(row);
            Assert.Equal(3, dbm.GetDatas(dbm.Getfiles(DateTime.Now, DateTime.Now)).Count());
        }

        [Fact]
        public void ModelFileThatCouldNotBeRead_IsNotReplacedBySave()
        {
            Models(",G1,A-07,,QR7,0,0");
            // FileShare.None holds Model.csv exclusively while Start loads it, so the load fails
            // and logs ItemData Error; the lock ends when Start returns.
            using (new FileStream(Dir + "Model/Model.csv", FileMode.Open, FileAccess.Read, FileShare.None))
                Start();
            Assert.Contains("ItemData Error", Log);
            bool shown = false;
            OnModal(f => { shown = true; f.Close(); });
            // Save is expected to show a modal window and leave the file alone; the handler closes
            // that window.
            Pub.mdm.Save();
            Assert.True(shown);
            Assert.Contains(",G1,A-07,,QR7,0,0", File.ReadAllText(Dir + "Model/Model.csv"));
        }

        [Fact]
        public void StripSearch_ReadsFilesWrittenWithoutIdx()
        {
            Start();
            var file = new FileInfo(Dir + "strip.txt");
            // The file opens with a ';' line and its header has no Idx column; S1 has an NG row
            // and then an OK row, and the search is expected to report OK.
            File.WriteAllText(file.FullName, ";Time,x\nStripNo,Strip,Project,JobStart,PickResult\n1,S1,P,2026-01-01 10:00:00,NG\n2,S1,P,2026-01-01 11:00:00,OK\n");
            Assert.Equal(Project.Manager.DatabaseManager.eStripSearchResult.OK, Pub.dbm.FindStrip(new System.Collections.Generic.List<FileInfo> { file }, "S1"));
        }

        [Fact]
        public void Reset_ClearsTheShownResultNotTheCounts_AScanOutsideIdleIsOnlyLogged()
        {
            Models(",G1,A-07,,QR7,0,0");
            Start();
            // RaiseRecvData delivers QR7 as a scan while the station is IDLE, and the station
            // judges it OK against the model row.
            Pub.barcode.RaiseRecvData("QR7");
            Assert.True(Wait(() => Get<arLabel>(Main, "lbResult").Text == "OK"));
            Get<arLabel>(Main, "btReset").PerformClick();
            Assert.True(Wait(() => Get<arLabel>(Main, "lbQrData").Text == "" && Get<arLabel>(Main, "lbResult").Text == ""));
            // Reset blanks the labels, but the OK count stays at 1.
            Assert.Equal("1", Get<arLabel>(Main, "lbCntOK").Text);
            Pub.NewStep = Pub.eSystemStep.RUNNING;
            // Step follows NewStep only once the station applies it, hence the wait.
            Assert.True(Wait(() => Pub.Step == Pub.eSystemStep.RUNNING));
            Pub.barcode.RaiseRecvData("QR7");
            Assert.Equal(2, Log.Split('\n').Count(l => l.Contains("Rx:QR7")));
            // The second scan is logged (two Rx:QR7 lines) but not judged: the count stays at 1
            // and Judg stays NOTSET.
            Assert.Equal((1, CResult.eResult.NOTSET), (Pub.counter.OK, Pub.Result.Judg));
        }
    }
}
