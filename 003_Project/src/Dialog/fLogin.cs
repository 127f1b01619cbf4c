/*
 * InitializeComponent builds the number box, a red message label and two buttons. OK looks up the
 * trimmed number, and on a match calls Pub.SetLogin and closes the form with DialogResult.OK.
 * Cancel closes it with DialogResult.Cancel.
 */
namespace Project.Dialog
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the user number and logs in the user it names in Pub.userList (users.xml). A
    /// number not in the list is refused and the window stays open.
    /// </summary>
    public class fLogin : Form
    {
        private TextBox tbNo;
        private Label lbMsg;
        private Button btOK;
        private Button btCancel;

        public fLogin()
        {
            this.InitializeComponent();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            string no = tbNo.Text.Trim();
            // An empty entry never matches, not even a user whose No is "".
            var user = Pub.userList.FirstOrDefault(t => !no.isEmpty() && t.No == no);
            if (user == null)
            {
                lbMsg.Text = Lang.등록되지않은사원번호입니다;
                tbNo.SelectAll();
                return;
            }
            // The login time passed on is the moment OK succeeds.
            Pub.SetLogin(DateTime.Now, user.No, user.Name);
            // Setting DialogResult is what closes the form when it is shown as a dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.tbNo = new TextBox();
            this.lbMsg = new Label();
            this.btOK = new Button();
            this.btCancel = new Button();
            base.SuspendLayout();
            this.tbNo.Font = new Font("Calibri", 14f);
            this.tbNo.Location = new Point(12, 12);
            this.tbNo.Name = "tbNo";
            this.tbNo.Size = new Size(300, 30);
            this.lbMsg.ForeColor = Color.Red;
            this.lbMsg.Location = new Point(12, 50);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new Size(300, 20);
            this.btOK.Location = new Point(136, 78);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(85, 31);
            this.btOK.Text = "OK";
            this.btOK.Click += new EventHandler(this.btOK_Click);
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(227, 78);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(85, 31);
            this.btCancel.Text = "Cancel";
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            base.ClientSize = new Size(324, 121);
            base.Controls.Add(this.tbNo);
            base.Controls.Add(this.lbMsg);
            base.Controls.Add(this.btOK);
            base.Controls.Add(this.btCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Name = "fLogin";
            this.Text = "Login : User No";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
