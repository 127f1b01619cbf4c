/*
 * Login dialog: OK looks up the typed number through Pub.mdm. Only a user that is found goes to
 * Pub.SetLogin before DialogResult OK closes the dialog.
 */
namespace Project.Dialog
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the user number and logs in a user registered in the model's Users table.
    /// </summary>
    public class fLogin : Form
    {
        private TextBox tbNo;
        private Button btOK;
        private Button btCancel;

        public fLogin()
        {
            InitializeComponent();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            string no = tbNo.Text.Trim();
            // Blank input skips the lookup and counts as an unknown number.
            DataSet1.UsersRow user = no.isEmpty() ? null : Pub.mdm.GetUser(no);
            if (user == null)
            {
                Util.MsgE(Lang.등록되지않은사원번호입니다);
                // Selecting the text lets the user type the number again at once.
                tbNo.SelectAll();
                tbNo.Focus();
                return;
            }
            Pub.SetLogin(user.No, user.Name);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Label lb = new Label();
            tbNo = new TextBox();
            btOK = new Button();
            btCancel = new Button();
            SuspendLayout();
            lb.Location = new Point(12, 15);
            lb.Size = new Size(90, 23);
            lb.Text = "User No";
            tbNo.Location = new Point(105, 12);
            tbNo.Name = "tbNo";
            tbNo.Size = new Size(170, 23);
            btOK.Location = new Point(105, 50);
            btOK.Name = "btOK";
            btOK.Size = new Size(80, 30);
            btOK.Text = "OK";
            btOK.Click += new EventHandler(btOK_Click);
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(195, 50);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(80, 30);
            btCancel.Text = "Cancel";
            AcceptButton = btOK;
            CancelButton = btCancel;
            ClientSize = new Size(290, 92);
            Controls.AddRange(new Control[] { lb, tbNo, btOK, btCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "fLogin";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Login";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
