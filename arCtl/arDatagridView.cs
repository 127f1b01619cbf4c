/*
 * Exports a DataGridView's visible columns, in on-screen order, as CSV, writing each cell's
 * displayed text and quoting only when a value needs it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace arCtl
{
    /// <summary>DataGridView that exports its visible columns and rows as CSV.</summary>
    public class arDatagridView : DataGridView
    {
        public bool A_DelCurrentCell { get; set; }
        public bool A_EnterToTab { get; set; }
        public string A_KoreanField { get; set; }
        public string A_UpperField { get; set; }
        public bool A_ViewRownumOnHeader { get; set; }

        /// <summary>Writes the visible columns' headers and every row, as displayed, to fileName (overwritten).</summary>
        public void ExportData(string fileName, bool flag)
        {
            // Columns are ordered by DisplayIndex, so a user's column reordering is kept.
            var cols = Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            var sb = new StringBuilder();
            sb.AppendLine(string.Join(",", cols.Select(c => Csv(c.HeaderText))));
            for (int i = 0; i < Rows.Count; i++)
            {
                var row = Rows[i];
                if (row.IsNewRow) continue;
                // FormattedValue makes the file match what the grid displays, not the raw bound
                // value.
                sb.AppendLine(string.Join(",", cols.Select(c => Csv(Convert.ToString(row.Cells[c.Index].FormattedValue)))));
            }
            File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
        }

        private static string Csv(string s)
        {
            // A value containing a comma, quote or line break is wrapped in quotes with inner
            // quotes doubled: say "hi" becomes "say ""hi""".
            return s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\"";
        }
    }
}
