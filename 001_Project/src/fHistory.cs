/*
 * Shows stored result records for a date range in a read-only grid. A search asks Pub.dbm for the
 * files covering the start and end dates and reads their rows. It then copies into
 * dataSet1.ResultData either all of those rows or only the ones whose Asset, runType, result or
 * QR_Data contain the search text. The bottom text box narrows the loaded rows through the binding
 * source filter without rereading. The button and the context menu both export the grid to a CSV
 * file named after the two dates.
 */
using arCtl;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Project
{
    public partial class fHistory : Form
    {
        /// <summary>
        /// KeyPreview is set on the form, so Escape closes it and F5 searches even while a child
        /// control has focus. Enter in the search combo box also runs the search.
        /// </summary>
        public fHistory()
        {
            InitializeComponent();
            this.KeyDown += (s1, e1) =>
            {
                if (e1.KeyCode == Keys.Escape)
                    this.Close();
                else
                if (e1.KeyCode == Keys.F5)
                    btSearch.PerformClick();
            };
            tbSearch.KeyDown += (s1, e1) =>
            {
                if (e1.KeyCode == Keys.Return)
                    btSearch.PerformClick();
            };
        }
        private void fHistory_Load(object sender, EventArgs e)
        {
            // Both pickers start at the current moment, so a first search without changes covers
            // only that range.
            dtSD.Value = DateTime.Now;
            dtED.Value = DateTime.Now;
        }
        private void btSearch_Click(object sender, EventArgs e)
        {
            // An end before the start loads nothing; start is set to end so pressing search again
            // works.
            if (dtED.Value < dtSD.Value)
            {
                Util.MsgE(Lang.검색종료일자가시작일보다작습니다);
                dtSD.Value = dtED.Value;
                dtSD.Focus();
            }
            else
            {
                // Clearing first keeps rows from an earlier search out of the new results.
                dataSet1.ResultData.Clear();
                System.Diagnostics.Stopwatch HPerfCounter = new System.Diagnostics.Stopwatch();
                HPerfCounter.Restart();
                var files = Pub.dbm.Getfiles(dtSD.Value, dtED.Value);

                var result = Pub.dbm.GetDatas(files);

                // The four fields are upper-cased too, so the search ignores case.
                string search = tbSearch.Text.Trim().ToUpper();
                dv.SuspendLayout();
                // With no term the rows are merged as they are; otherwise matching rows are copied
                // one column at a time.
                if (search.isEmpty())
                    dataSet1.ResultData.Merge(result);
                else
                    foreach (var r in result)
                    {
                        bool isdata = false;
                        if (!search.isEmpty())
                        {
                            isdata = true;
                            // A row is kept if any one of the four fields contains the term, e.g.
                            // the term "AB" matches an Asset of "XAB1".
                            if (r.Asset.ToUpper().IndexOf(search) == -1 &&
                                r.runType.ToUpper().IndexOf(search) == -1 &&
                                r.result.ToUpper().IndexOf(search) == -1 &&
                                r.QR_Data.ToUpper().IndexOf(search) == -1
                                )
                                continue;
                        }
                        if (isdata)
                        {
                            var nr = dataSet1.ResultData.NewResultDataRow();
                            foreach (DataColumn dc in dataSet1.ResultData.Columns)
                            {
                                // idx is not copied, so the new row keeps the idx that
                                // NewResultDataRow gave it.
                                if (dc.ColumnName.ToLower() == "idx")
                                    continue;
                                nr[dc.ColumnName] = r[dc.ColumnName];
                            }
                            dataSet1.ResultData.AddResultDataRow(nr);
                        }
                    }
                // AcceptChanges marks the loaded rows as unchanged.
                dataSet1.ResultData.AcceptChanges();
                HPerfCounter.Stop();
                tbSearch.Focus();
                tbSearch.SelectAll();
                dv.ResumeLayout();
                dv.AutoResizeColumns();
            }
        }
        private void tbiSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            string source = tbiSearch.Text.Trim();
            if (source.isEmpty())
            {
                // An empty box removes the filter and restores the normal colour.
                bsResult.Filter = "";
                tbiSearch.BackColor = SystemColors.Window;
            }
            else
            {
                string findWord = "Asset like '%' or runType like '%' or result like '%' or QR_Data like '%' or Vision_CaptureFile like '%' or Message like '%'";
                // Each '%' placeholder becomes '%term%', and single quotes are doubled so the term
                // stays one literal, e.g. O'K gives Asset like '%O''K%'.
                findWord = findWord.Replace("'%'", "'%" + source.Replace("'", "''") + "%'");
                try
                {
                    bsResult.Filter = findWord;
                    tbiSearch.BackColor = Color.DeepSkyBlue;
                }
                catch (Exception ex)
                {
                    // If the filter expression is rejected, the filter is cleared, the box turns
                    // pink and the error is shown.
                    bsResult.Filter = "";
                    tbiSearch.BackColor = Color.Pink;
                    Util.MsgE(ex.Message);
                }
                tbiSearch.SelectAll();
            }
        }
        private void btExport_Click(object sender, EventArgs e)
        {
            SaveCSV();
        }
        void SaveCSV()
        {
            // An empty grid exports nothing and shows no message.
            if (dv.Rows.Count < 1)
                return;
            string filepath = "export_{0}~{1}.csv";
            // The name holds the start and end dates as yyyyMMdd; no folder is given.
            filepath = string.Format(filepath, dtSD.Value.ToString("yyyyMMdd"), dtED.Value.ToString("yyyyMMdd"));
            try
            {
                dv.ExportData(filepath, false);
                Pub.log.Add("Export Data : " + filepath, true);
                // Answering Yes passes the exported path to Util.RunExplorer.
                if (Util.MsgQ(Lang.파일을확인하시겠습니까) == DialogResult.Yes)
                    Util.RunExplorer(filepath);
            }
            catch (Exception ex)
            {
                Pub.log.AddE(ex.Message);
                Util.MsgE(ex.Message);
            }
        }
        private void 목록저장ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context menu entry does the same export as the button.
            SaveCSV();
        }
    }
}
