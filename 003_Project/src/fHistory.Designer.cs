namespace Project
{
    partial class fHistory
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.dtSD = new System.Windows.Forms.DateTimePicker();
            this.dtED = new System.Windows.Forms.DateTimePicker();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.btSearch = new System.Windows.Forms.Button();
            this.btExport = new System.Windows.Forms.Button();
            this.dv = new arCtl.arDatagridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dtSD);
            this.panel1.Controls.Add(this.dtED);
            this.panel1.Controls.Add(this.tbSearch);
            this.panel1.Controls.Add(this.btSearch);
            this.panel1.Controls.Add(this.btExport);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(900, 45);
            // 
            // dtSD
            // 
            this.dtSD.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtSD.Location = new System.Drawing.Point(8, 10);
            this.dtSD.Name = "dtSD";
            this.dtSD.Size = new System.Drawing.Size(130, 26);
            // 
            // dtED
            // 
            this.dtED.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtED.Location = new System.Drawing.Point(145, 10);
            this.dtED.Name = "dtED";
            this.dtED.Size = new System.Drawing.Size(130, 26);
            // 
            // tbSearch
            // 
            this.tbSearch.Location = new System.Drawing.Point(285, 10);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(220, 26);
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(515, 6);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(120, 33);
            this.btSearch.Text = "Search(F5)";
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // btExport
            // 
            this.btExport.Location = new System.Drawing.Point(645, 6);
            this.btExport.Name = "btExport";
            this.btExport.Size = new System.Drawing.Size(120, 33);
            this.btExport.Text = "Export CSV";
            this.btExport.Click += new System.EventHandler(this.btExport_Click);
            // 
            // dv
            // 
            this.dv.AllowUserToAddRows = false;
            this.dv.AllowUserToDeleteRows = false;
            this.dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dv.Name = "dv";
            this.dv.ReadOnly = true;
            this.dv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // fHistory
            // 
            this.AcceptButton = this.btSearch;
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.dv);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "fHistory";
            this.Text = "History";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DateTimePicker dtSD;
        private System.Windows.Forms.DateTimePicker dtED;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.Button btExport;
        private arCtl.arDatagridView dv;
    }
}
