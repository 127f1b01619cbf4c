/*
 * Shows Pub.design in a PropertyGrid, which edits that object directly. OK writes it with Save;
 * Cancel only closes the dialog, and any edits made in the grid stay in memory.
 */
namespace Project
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Edits the slot view's fonts and colours (Pub.design); OK saves them.
    /// </summary>
    public class fSlotDesign : Form
    {
        private PropertyGrid propertyGrid1;
        private Button btOK;
        private Button btCancel;

        public fSlotDesign()
        {
            InitializeComponent();
            propertyGrid1.SelectedObject = Pub.design;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            Pub.design.Save();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            propertyGrid1 = new PropertyGrid();
            btOK = new Button();
            btCancel = new Button();
            SuspendLayout();
            propertyGrid1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            propertyGrid1.Location = new Point(0, 0);
            propertyGrid1.Name = "propertyGrid1";
            propertyGrid1.Size = new Size(400, 420);
            btOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btOK.Location = new Point(214, 428);
            btOK.Name = "btOK";
            btOK.Size = new Size(85, 30);
            btOK.Text = "OK";
            btOK.Click += new EventHandler(btOK_Click);
            btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(305, 428);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(85, 30);
            btCancel.Text = "Cancel";
            AcceptButton = btOK;
            CancelButton = btCancel;
            ClientSize = new Size(400, 466);
            Controls.AddRange(new Control[] { propertyGrid1, btOK, btCancel });
            Name = "fSlotDesign";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Slot Design";
            ResumeLayout(false);
        }
    }
}
