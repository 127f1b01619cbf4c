using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Project
{
    /// <summary>
    /// One grid per table of Pub.mdm.dataSet (ResultData left out); Add puts an empty row in the
    /// open tab's table, Save writes them with Pub.mdm.Save() and closes the window.
    /// </summary>
    public class fModel : Form
    {
        private TabControl tab;
        private Button btSave;
        private Button btAdd;

        public fModel()
        {
            tab = new TabControl() { Dock = DockStyle.Fill };
            foreach (DataTable dt in Pub.mdm.dataSet.Tables)
            {
                if (dt.TableName.ToLower() == "resultdata") continue;
                var page = new TabPage(dt.TableName) { Name = dt.TableName };
                // Through a BindingSource: bound to the table itself, Mono's grid edits the wrong cell.
                // Mono's grid fails on its new-row line, so rows are added with btAdd instead.
                page.Controls.Add(new DataGridView() { Dock = DockStyle.Fill, DataSource = new BindingSource(dt, null), Name = "dv" + dt.TableName, AllowUserToAddRows = false });
                tab.TabPages.Add(page);
            }
            btSave = new Button() { Text = "Save", Dock = DockStyle.Bottom, Height = 40 };
            btSave.Click += (s1, e1) => { Save(); Close(); };
            btAdd = new Button() { Text = "Add", Dock = DockStyle.Bottom, Height = 40 };
            btAdd.Click += (s1, e1) => AddRow();
            Controls.Add(tab);
            Controls.Add(btAdd);
            Controls.Add(btSave);
            Text = "Model";
            Size = new System.Drawing.Size(800, 500);
            StartPosition = FormStartPosition.CenterParent;
        }

        private void AddRow()
        {
            var dv = (DataGridView)tab.SelectedTab.Controls[0];
            var dt = Pub.mdm.dataSet.Tables[tab.SelectedTab.Name];
            dt.Rows.Add(dt.NewRow());
            dv.CurrentCell = dv.Rows[dv.Rows.Count - 1].Cells[dv.Columns.Cast<DataGridViewColumn>().First(c => c.Name.ToLower() != "idx").Index];
            dv.Focus();
        }

        private void Save()
        {
            // Ends the edit of the current cell and row first, since Save accepts the table as it is.
            foreach (TabPage page in tab.TabPages)
            {
                var dv = (DataGridView)page.Controls[0];
                dv.EndEdit();
                ((BindingSource)dv.DataSource).EndEdit();
            }
            Pub.mdm.Save();
        }
    }
}
