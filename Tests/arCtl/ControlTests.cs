/*
 * Checks the arCtl controls through their public members: the label's click gate, the grid's CSV
 * export, and the log box's timer-driven and immediate display paths. Each WinForms test places
 * its control on a shown Form, so the control's handle exists before the behaviour under test
 * runs.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using arCtl;
using Xunit;

namespace Tests.arCtl
{
    public class ControlTests
    {
        [Fact]
        public void LabelClickIsGatedByEnabled2NotEnabled()
        {
            // This Enabled is arLabel's own property, which hides Control.Enabled and leaves the
            // control enabled, so only Enabled2 decides whether Click fires.
            var lb = new arLabel { Enabled = false, Enabled2 = true };
            int clicks = 0;
            lb.Click += (s, e) => clicks++;
            lb.PerformClick();
            Assert.Equal(1, clicks);
            lb.Enabled2 = false;
            lb.PerformClick();
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void ExportDataWritesVisibleColumnsAndQuotesCommas()
        {
            var dt = new DataTable();
            dt.Columns.Add("Lot");
            dt.Columns.Add("Memo");
            dt.Columns.Add("Hidden");
            dt.Rows.Add("L1", "NG Tape=X,Ref=Y", "h");
            dt.Rows.Add("L2", "say \"hi\"", "h");
            var dv = new arDatagridView { AutoGenerateColumns = false, AllowUserToAddRows = false, ReadOnly = true, Dock = DockStyle.Fill };
            dv.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewTextBoxColumn { DataPropertyName = "Lot", HeaderText = "Lot" },
                new DataGridViewTextBoxColumn { DataPropertyName = "Memo", HeaderText = "Memo" },
                new DataGridViewTextBoxColumn { DataPropertyName = "Hidden", HeaderText = "Hidden", Visible = false } });
            var file = Path.Combine(Path.GetTempPath(), "arctl_export.csv");
            // The file is pre-filled with more lines than the export produces, so the final assert
            // also shows the old content is replaced.
            File.WriteAllText(file, "old content that is longer than the export\nline2\nline3\nline4\n");
            using (var f = new Form())
            {
                f.Controls.Add(dv);
                f.Show();
                dv.DataSource = new BindingSource { DataSource = dt };
                dv.ExportData(file, false);
            }
            // Hidden is left out, the comma in row 1 forces quoting, and row 2's quotes are
            // doubled inside quotes; ReadAllLines drops the UTF-8 byte order mark the export
            // writes.
            Assert.Equal(new[] { "Lot,Memo", "L1,\"NG Tape=X,Ref=Y\"", "L2,\"say \"\"hi\"\"\"" }, File.ReadAllLines(file));
        }

        [Fact]
        public void AddMsgFromWorkerThreadShowsTimedLineByTimer()
        {
            using (var f = new Form())
            {
                var log = new LogTextBox { DateFormat = "mm:ss.fff", EnableDisplayTimer = true, ListFormat = "[{0}] {1}", MaxListCount = 200, MessageInterval = 50 };
                f.Controls.Add(log);
                f.Show();
                // With the display timer on, AddMsg on this worker thread only queues the line.
                var t = new Thread(() => log.AddMsg("BARCODE", "LOT1"));
                t.Start();
                t.Join();
                var end = DateTime.Now.AddSeconds(5);
                // A WinForms timer ticks only through the message loop, so the test pumps it with
                // DoEvents for up to five seconds.
                while (!log.Text.Contains("[BARCODE] LOT1") && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
                // The anchors require exactly one line: the mm:ss.fff time, a space, then the
                // ListFormat result.
                Assert.Matches(@"^\d\d:\d\d\.\d{3} \[BARCODE\] LOT1$", log.Text);
            }
        }

        [Fact]
        public void AddMsgWithoutTimerShowsAtOnceAndKeepsMaxListCountLines()
        {
            using (var f = new Form())
            {
                var log = new LogTextBox { DateFormat = "HH:mm:ss.fff", EnableDisplayTimer = false, ListFormat = "[{0}] {1}", MaxListCount = 3 };
                f.Controls.Add(log);
                f.Show();
                // With the timer off and a handle from Show, each call displays at once and trims
                // to the newest three lines, m3 to m5.
                for (int i = 1; i <= 5; i++) log.AddMsg("INFO", "m" + i);
                Assert.Equal(3, log.Lines.Length);
                Assert.EndsWith("[INFO] m3", log.Lines[0]);
                Assert.EndsWith("[INFO] m5", log.Lines[2]);
            }
        }
    }
}
