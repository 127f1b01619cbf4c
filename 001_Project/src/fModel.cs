using System.Data;
using System.Windows.Forms;

namespace Project
{
    /// <summary>
    /// One grid per table of Pub.mdm.dataSet (ResultData left out); Save writes them with
    /// Pub.mdm.Save() and closes the window.
    /// </summary>
    public class fModel : Form
    {
        private TabControl tab;
        private Button btSave;

        public fModel()
        {
            tab = new TabControl() { Dock = DockStyle.Fill };
            foreach (DataTable dt in Pub.mdm.dataSet.Tables)
            {
                if (dt.TableName.ToLower() == "resultdata") continue;
                var page = new TabPage(dt.TableName) { Name = dt.TableName };
                // Through a BindingSource: bound to the table itself, Mono's grid edits the wrong cell.
                page.Controls.Add(new DataGridView() { Dock = DockStyle.Fill, DataSource = new BindingSource(dt, null), Name = "dv" + dt.TableName });
                tab.TabPages.Add(page);
            }
            btSave = new Button() { Text = "Save", Dock = DockStyle.Bottom, Height = 40 };
            btSave.Click += (s1, e1) => { Save(); Close(); };
            Controls.Add(tab);
            Controls.Add(btSave);
            Text = "Model";
            Size = new System.Drawing.Size(800, 500);
            StartPosition = FormStartPosition.CenterParent;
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
