/*
 * Edits the Users row whose id equals FCOMMON.info.Login.no: the whole Users table is filled, then
 * the binding source is filtered to that id. bs_CurrentChanged caches the current row's stored
 * password, and Change writes the encoded new password into the row only when the encoded old one
 * matches that cache. Nothing reaches the database until Save calls UpdateAll.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Project._Common
{
    public partial class fUserInfo : Form
    {
        public fUserInfo()
        {
            InitializeComponent();
        }

        private void fUserInfo_Load(object sender, EventArgs e)
        {
            this.ta.Fill(this.dsMSSQL.Users);
            // Single quotes are doubled so an id like a'b becomes 'a''b' and stays one literal in
            // the filter expression.
            this.bs.Filter = "id='" + (FCOMMON.info.Login.no ?? string.Empty).Replace("'", "''") + "'";
        }

        string currentPassword = string.Empty;
        private void button1_Click(object sender, EventArgs e)
        {
            // 비밀번호 입력으로 입력받아서 비교 후에만 변경하도록...
            
            fNewPassword fn = new fNewPassword(FCOMMON.info.Login.no);
            if (fn.ShowDialog() == DialogResult.OK)
            {
                string oldPw = Pub.MakePasswordEnc(fn.tbPassO.Text);
                string newPw = Pub.MakePasswordEnc(fn.tbPass1.Text);

                // Both sides are encoded forms, so the typed old password is compared only after
                // encoding.
                if (this.currentPassword != oldPw)
                {
                    Util.MsgE("Old password error");
                }
                else
                {
                    this.Validate();
                    bs.EndEdit();
                    System.Data.DataRowView drv = bs.Current as System.Data.DataRowView;
                    drv["password"] = newPw;
                    bs.EndEdit();
                    // The next change compares against the password just set.
                    this.currentPassword = newPw;
                }
            }
            fn.Dispose();
        }

        private void bs_CurrentChanged(object sender, EventArgs e)
        {
            System.Data.DataRowView drv = bs.Current as System.Data.DataRowView;
            this.currentPassword = string.Empty;
            if (drv == null) return;
            dsMSSQL.UsersRow r = drv.Row as dsMSSQL.UsersRow;
            this.currentPassword = r.password;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Validate();
            this.bs.EndEdit();
            try
            {
                // UpdateAll returns the number of rows written; the dialog closes with OK only if
                // it succeeds.
                int count = this.tam.UpdateAll(this.dsMSSQL);
                Util.MsgI(string.Format("{0}건의 자료가 업데이트 됨", count));
                this.DialogResult = DialogResult.OK;
            }
            catch (System.Exception ex)
            {
                Util.MsgE(ex.Message);
            }
        }

    }
}
