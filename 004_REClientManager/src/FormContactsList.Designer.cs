namespace REClientManager
{
    partial class FormContactsList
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cboFolders = new System.Windows.Forms.ComboBox();
            this.lvContacts = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chCompany = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cboFolders
            // 
            this.cboFolders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFolders.Location = new System.Drawing.Point(12, 12);
            this.cboFolders.Name = "cboFolders";
            this.cboFolders.Size = new System.Drawing.Size(360, 21);
            this.cboFolders.TabIndex = 0;
            this.cboFolders.SelectedIndexChanged += new System.EventHandler(this.CboFolders_SelectedIndexChanged);
            // 
            // lvContacts
            // 
            this.lvContacts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chCompany});
            this.lvContacts.FullRowSelect = true;
            this.lvContacts.HideSelection = false;
            this.lvContacts.Location = new System.Drawing.Point(12, 40);
            this.lvContacts.MultiSelect = false;
            this.lvContacts.Name = "lvContacts";
            this.lvContacts.Size = new System.Drawing.Size(360, 232);
            this.lvContacts.TabIndex = 1;
            this.lvContacts.View = System.Windows.Forms.View.Details;
            this.lvContacts.DoubleClick += new System.EventHandler(this.LvContacts_DoubleClick);
            // 
            // chName
            // 
            this.chName.Text = "Name";
            this.chName.Width = 180;
            // 
            // chCompany
            // 
            this.chCompany.Text = "Company";
            this.chCompany.Width = 160;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(216, 284);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 284);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // FormContactsList
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 319);
            this.Controls.Add(this.cboFolders);
            this.Controls.Add(this.lvContacts);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormContactsList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select a contact";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormContactsList_FormClosing);
            this.Load += new System.EventHandler(this.FormContactsList_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ComboBox cboFolders;
        private System.Windows.Forms.ListView lvContacts;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chCompany;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
