namespace Project._Common
{
    partial class fUserInfo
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
            this.components = new System.ComponentModel.Container();
            this.idTextBox = new System.Windows.Forms.TextBox();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.deptTextBox = new System.Windows.Forms.TextBox();
            this.gradeTextBox = new System.Windows.Forms.TextBox();
            this.emailTextBox = new System.Windows.Forms.TextBox();
            this.levelTextBox = new System.Windows.Forms.TextBox();
            this.indateTextBox = new System.Windows.Forms.TextBox();
            this.outdateTextBox = new System.Windows.Forms.TextBox();
            this.memoTextBox = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.bs = new System.Windows.Forms.BindingSource(this.components);
            this.dsMSSQL = new dsMSSQL();
            this.ta = new Project.dsMSSQLTableAdapters.UsersTableAdapter();
            this.tam = new Project.dsMSSQLTableAdapters.TableAdapterManager();
            this.textBox1 = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label idLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label passwordLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label nameLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label deptLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label gradeLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label emailLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label levelLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label indateLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label outdateLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label memoLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMSSQL)).BeginInit();
            this.SuspendLayout();
            // 
            // idLabel
            // 
            idLabel.AutoSize = true;
            idLabel.Location = new System.Drawing.Point(22, 15);
            idLabel.Name = "idLabel";
            idLabel.Size = new System.Drawing.Size(19, 12);
            idLabel.TabIndex = 1;
            idLabel.Text = "id:";
            // 
            // idTextBox
            // 
            this.idTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "id", true));
            this.idTextBox.Location = new System.Drawing.Point(93, 12);
            this.idTextBox.Name = "idTextBox";
            this.idTextBox.ReadOnly = true;
            this.idTextBox.Size = new System.Drawing.Size(200, 21);
            this.idTextBox.TabIndex = 2;
            // 
            // passwordLabel
            // 
            passwordLabel.AutoSize = true;
            passwordLabel.Location = new System.Drawing.Point(22, 42);
            passwordLabel.Name = "passwordLabel";
            passwordLabel.Size = new System.Drawing.Size(65, 12);
            passwordLabel.TabIndex = 3;
            passwordLabel.Text = "password:";
            // 
            // nameLabel
            // 
            nameLabel.AutoSize = true;
            nameLabel.Location = new System.Drawing.Point(22, 69);
            nameLabel.Name = "nameLabel";
            nameLabel.Size = new System.Drawing.Size(41, 12);
            nameLabel.TabIndex = 5;
            nameLabel.Text = "name:";
            // 
            // nameTextBox
            // 
            this.nameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "name", true));
            this.nameTextBox.Location = new System.Drawing.Point(93, 66);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(200, 21);
            this.nameTextBox.TabIndex = 6;
            // 
            // deptLabel
            // 
            deptLabel.AutoSize = true;
            deptLabel.Location = new System.Drawing.Point(22, 96);
            deptLabel.Name = "deptLabel";
            deptLabel.Size = new System.Drawing.Size(33, 12);
            deptLabel.TabIndex = 7;
            deptLabel.Text = "dept:";
            // 
            // deptTextBox
            // 
            this.deptTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "dept", true));
            this.deptTextBox.Location = new System.Drawing.Point(93, 93);
            this.deptTextBox.Name = "deptTextBox";
            this.deptTextBox.Size = new System.Drawing.Size(200, 21);
            this.deptTextBox.TabIndex = 8;
            // 
            // gradeLabel
            // 
            gradeLabel.AutoSize = true;
            gradeLabel.Location = new System.Drawing.Point(22, 123);
            gradeLabel.Name = "gradeLabel";
            gradeLabel.Size = new System.Drawing.Size(41, 12);
            gradeLabel.TabIndex = 9;
            gradeLabel.Text = "grade:";
            // 
            // gradeTextBox
            // 
            this.gradeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "grade", true));
            this.gradeTextBox.Location = new System.Drawing.Point(93, 120);
            this.gradeTextBox.Name = "gradeTextBox";
            this.gradeTextBox.Size = new System.Drawing.Size(200, 21);
            this.gradeTextBox.TabIndex = 10;
            // 
            // emailLabel
            // 
            emailLabel.AutoSize = true;
            emailLabel.Location = new System.Drawing.Point(22, 150);
            emailLabel.Name = "emailLabel";
            emailLabel.Size = new System.Drawing.Size(40, 12);
            emailLabel.TabIndex = 11;
            emailLabel.Text = "email:";
            // 
            // emailTextBox
            // 
            this.emailTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "email", true));
            this.emailTextBox.Location = new System.Drawing.Point(93, 147);
            this.emailTextBox.Name = "emailTextBox";
            this.emailTextBox.Size = new System.Drawing.Size(200, 21);
            this.emailTextBox.TabIndex = 12;
            // 
            // levelLabel
            // 
            levelLabel.AutoSize = true;
            levelLabel.Location = new System.Drawing.Point(22, 206);
            levelLabel.Name = "levelLabel";
            levelLabel.Size = new System.Drawing.Size(35, 12);
            levelLabel.TabIndex = 13;
            levelLabel.Text = "level:";
            // 
            // levelTextBox
            // 
            this.levelTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "level", true));
            this.levelTextBox.Location = new System.Drawing.Point(93, 203);
            this.levelTextBox.Name = "levelTextBox";
            this.levelTextBox.Size = new System.Drawing.Size(200, 21);
            this.levelTextBox.TabIndex = 14;
            // 
            // indateLabel
            // 
            indateLabel.AutoSize = true;
            indateLabel.Location = new System.Drawing.Point(22, 233);
            indateLabel.Name = "indateLabel";
            indateLabel.Size = new System.Drawing.Size(43, 12);
            indateLabel.TabIndex = 15;
            indateLabel.Text = "indate:";
            // 
            // indateTextBox
            // 
            this.indateTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "indate", true));
            this.indateTextBox.Location = new System.Drawing.Point(93, 230);
            this.indateTextBox.Name = "indateTextBox";
            this.indateTextBox.Size = new System.Drawing.Size(200, 21);
            this.indateTextBox.TabIndex = 16;
            // 
            // outdateLabel
            // 
            outdateLabel.AutoSize = true;
            outdateLabel.Location = new System.Drawing.Point(22, 260);
            outdateLabel.Name = "outdateLabel";
            outdateLabel.Size = new System.Drawing.Size(50, 12);
            outdateLabel.TabIndex = 17;
            outdateLabel.Text = "outdate:";
            // 
            // outdateTextBox
            // 
            this.outdateTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "outdate", true));
            this.outdateTextBox.Location = new System.Drawing.Point(93, 257);
            this.outdateTextBox.Name = "outdateTextBox";
            this.outdateTextBox.Size = new System.Drawing.Size(200, 21);
            this.outdateTextBox.TabIndex = 18;
            // 
            // memoLabel
            // 
            memoLabel.AutoSize = true;
            memoLabel.Location = new System.Drawing.Point(22, 287);
            memoLabel.Name = "memoLabel";
            memoLabel.Size = new System.Drawing.Size(45, 12);
            memoLabel.TabIndex = 19;
            memoLabel.Text = "memo:";
            // 
            // memoTextBox
            // 
            this.memoTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "memo", true));
            this.memoTextBox.Location = new System.Drawing.Point(93, 284);
            this.memoTextBox.Name = "memoTextBox";
            this.memoTextBox.Size = new System.Drawing.Size(200, 21);
            this.memoTextBox.TabIndex = 20;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(93, 38);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(200, 21);
            this.button1.TabIndex = 25;
            this.button1.Text = "Change";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(93, 312);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(200, 30);
            this.button2.TabIndex = 26;
            this.button2.Text = "Save";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // bs
            // 
            this.bs.DataMember = "Users";
            this.bs.DataSource = this.dsMSSQL;
            this.bs.CurrentChanged += new System.EventHandler(this.bs_CurrentChanged);
            // 
            // dsMSSQL
            // 
            this.dsMSSQL.DataSetName = "dsMSSQL";
            this.dsMSSQL.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ta
            // 
            this.ta.ClearBeforeFill = true;
            // 
            // tam
            // 
            this.tam.BackupDataSetBeforeUpdate = false;
            this.tam.InventoryTableAdapter = null;
            this.tam.ItemsTableAdapter = null;
            this.tam.LineCodeTableAdapter = null;
            this.tam.ProjectsTableAdapter = null;
            this.tam.UpdateOrder = Project.dsMSSQLTableAdapters.TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            this.tam.UsersTableAdapter = this.ta;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(22, 177);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(23, 12);
            label1.TabIndex = 27;
            label1.Text = "Tel";
            // 
            // textBox1
            // 
            this.textBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bs, "tel", true));
            this.textBox1.Location = new System.Drawing.Point(93, 174);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(200, 21);
            this.textBox1.TabIndex = 28;
            // 
            // fUserInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(305, 349);
            this.Controls.Add(label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(idLabel);
            this.Controls.Add(this.idTextBox);
            this.Controls.Add(passwordLabel);
            this.Controls.Add(nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(deptLabel);
            this.Controls.Add(this.deptTextBox);
            this.Controls.Add(gradeLabel);
            this.Controls.Add(this.gradeTextBox);
            this.Controls.Add(emailLabel);
            this.Controls.Add(this.emailTextBox);
            this.Controls.Add(levelLabel);
            this.Controls.Add(this.levelTextBox);
            this.Controls.Add(indateLabel);
            this.Controls.Add(this.indateTextBox);
            this.Controls.Add(outdateLabel);
            this.Controls.Add(this.outdateTextBox);
            this.Controls.Add(memoLabel);
            this.Controls.Add(this.memoTextBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fUserInfo";
            this.Text = "fUserInfo";
            this.Load += new System.EventHandler(this.fUserInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMSSQL)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private dsMSSQL dsMSSQL;
        private System.Windows.Forms.BindingSource bs;
        private Project.dsMSSQLTableAdapters.UsersTableAdapter ta;
        private Project.dsMSSQLTableAdapters.TableAdapterManager tam;
        private System.Windows.Forms.TextBox idTextBox;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.TextBox deptTextBox;
        private System.Windows.Forms.TextBox gradeTextBox;
        private System.Windows.Forms.TextBox emailTextBox;
        private System.Windows.Forms.TextBox levelTextBox;
        private System.Windows.Forms.TextBox indateTextBox;
        private System.Windows.Forms.TextBox outdateTextBox;
        private System.Windows.Forms.TextBox memoTextBox;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox textBox1;
    }
}
