namespace Project._Common
{
    partial class fNewPassword
    {
        private void InitializeComponent()
        {
            this.lbId = new System.Windows.Forms.Label();
            this.tbPassO = new System.Windows.Forms.TextBox();
            this.tbPass1 = new System.Windows.Forms.TextBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            System.Windows.Forms.Label idLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label oldLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label newLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // idLabel
            // 
            idLabel.AutoSize = true;
            idLabel.Location = new System.Drawing.Point(12, 15);
            idLabel.Text = "id:";
            // 
            // lbId
            // 
            this.lbId.AutoSize = true;
            this.lbId.Location = new System.Drawing.Point(110, 15);
            this.lbId.Name = "lbId";
            // 
            // oldLabel
            // 
            oldLabel.AutoSize = true;
            oldLabel.Location = new System.Drawing.Point(12, 42);
            oldLabel.Text = "Old password:";
            // 
            // tbPassO
            // 
            this.tbPassO.Location = new System.Drawing.Point(110, 39);
            this.tbPassO.Name = "tbPassO";
            this.tbPassO.PasswordChar = '*';
            this.tbPassO.Size = new System.Drawing.Size(160, 21);
            this.tbPassO.TabIndex = 0;
            // 
            // newLabel
            // 
            newLabel.AutoSize = true;
            newLabel.Location = new System.Drawing.Point(12, 69);
            newLabel.Text = "New password:";
            // 
            // tbPass1
            // 
            this.tbPass1.Location = new System.Drawing.Point(110, 66);
            this.tbPass1.Name = "tbPass1";
            this.tbPass1.PasswordChar = '*';
            this.tbPass1.Size = new System.Drawing.Size(160, 21);
            this.tbPass1.TabIndex = 1;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(110, 96);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(78, 25);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "OK";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(192, 96);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(78, 25);
            this.btCancel.TabIndex = 3;
            this.btCancel.Text = "Cancel";
            // 
            // fNewPassword
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(284, 133);
            this.Controls.Add(idLabel);
            this.Controls.Add(this.lbId);
            this.Controls.Add(oldLabel);
            this.Controls.Add(this.tbPassO);
            this.Controls.Add(newLabel);
            this.Controls.Add(this.tbPass1);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fNewPassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbId;
        public System.Windows.Forms.TextBox tbPassO;
        public System.Windows.Forms.TextBox tbPass1;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
    }
}
