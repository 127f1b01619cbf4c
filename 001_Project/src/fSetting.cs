/*
 * A PropertyGrid edits the shared Pub.setting object directly while the form is open. OK and
 * Cancel close the form through their DialogResult values.
 */
using System.Windows.Forms;

namespace Project
{
    /// <summary>
    /// Edits Pub.setting in place; the caller saves it on OK. Cancel reloads the saved values.
    /// </summary>
    public class fSetting : Form
    {
        private PropertyGrid pg;
        private Button btOK;
        private Button btCancel;

        public fSetting()
        {
            pg = new PropertyGrid() { Dock = DockStyle.Fill, SelectedObject = Pub.setting };
            var panBot = new Panel() { Dock = DockStyle.Bottom, Height = 40 };
            btOK = new Button() { Text = "OK", Dock = DockStyle.Right, Width = 100, DialogResult = DialogResult.OK };
            btCancel = new Button() { Text = "Cancel", Dock = DockStyle.Right, Width = 100, DialogResult = DialogResult.Cancel };
            // Cancel is added last, so it docks first and sits at the far right, with OK to its
            // left.
            panBot.Controls.Add(btOK);
            panBot.Controls.Add(btCancel);
            Controls.Add(pg);
            Controls.Add(panBot);
            AcceptButton = btOK;
            CancelButton = btCancel;
            // Any close other than OK, including Escape and the title-bar button, reloads
            // Pub.setting to throw away the edits made in the grid.
            FormClosed += (s1, e1) => { if (DialogResult != DialogResult.OK) Pub.setting.Load(); };
            Text = "Setting";
            Size = new System.Drawing.Size(500, 600);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
