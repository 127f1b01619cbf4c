using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Project
{
    /// <summary>
    /// Result history: the rows of the daily files from the start to the end date, kept when one
    /// of their text columns contains the search text. Works on any ResultData table.
    /// </summary>
    public partial class fHistory : Form
    {
        public fHistory()
        {
            InitializeComponent();
            this.KeyDown += (s1, e1) =>
            {
                if (e1.KeyCode == Keys.Escape)
                    this.Close();
                else if (e1.KeyCode == Keys.F5)
                    btSearch.PerformClick();
            };
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            if (dtED.Value.Date < dtSD.Value.Date)
            {
                Util.MsgE(Lang.검색종료일자가시작일보다작습니다);
                return;
            }
            DataTable result = Pub.dbm.GetDatas(Pub.dbm.Getfiles(dtSD.Value.Date, dtED.Value));
            // The search is case-insensitive; an empty text keeps every row.
            string search = tbSearch.Text.Trim().ToUpper();
            foreach (DataRow r in result.Select())
                if (!result.Columns.Cast<DataColumn>().Any(c => c.DataType == typeof(string) && r[c].ToString().ToUpper().Contains(search)))
                    r.Delete();
            result.AcceptChanges();
            dv.DataSource = result;
            dv.AutoResizeColumns();
        }

        private void btExport_Click(object sender, EventArgs e)
        {
            // A relative name: the file lands in the working directory.
            string filepath = string.Format("export_{0}~{1}.csv", dtSD.Value.ToString("yyyyMMdd"), dtED.Value.ToString("yyyyMMdd"));
            dv.ExportData(filepath, false);
            Pub.log.Add("Export Data : " + filepath, true);
        }
    }
}
