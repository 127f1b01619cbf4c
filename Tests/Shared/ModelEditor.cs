using System.Linq;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>The model editor (fModel) as a user works it; compiled into each station's tests.</summary>
    public static class ModelEditor
    {
        /// <summary>Add on the table's tab, then each "Column=text" typed into the new row's cell through the grid's editing control.</summary>
        public static void AddRow(Form editor, string table, params string[] cells)
        {
            var tab = editor.Controls.OfType<TabControl>().Single();
            tab.SelectedTab = tab.TabPages[table];
            editor.Controls.OfType<Button>().Single(b => b.Text == "Add").PerformClick();
            var dv = (DataGridView)tab.SelectedTab.Controls[0];
            foreach (var cell in cells.Select(c => c.Split('=')))
            {
                dv.CurrentCell = dv.CurrentRow.Cells[cell[0]];
                dv.BeginEdit(true);
                dv.EditingControl.Text = cell[1];
            }
        }

        public static void Save(Form editor) => editor.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
    }
}
