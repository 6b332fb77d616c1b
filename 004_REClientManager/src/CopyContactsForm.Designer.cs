namespace REClientManager
{
    partial class CopyContactsForm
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyContactsForm));
            this.lblFolderName = new System.Windows.Forms.Label();
            this.lvContacts = new REClientManager.Controls.SortableListView();
            this.chLastName = new System.Windows.Forms.ColumnHeader();
            this.chFirstName = new System.Windows.Forms.ColumnHeader();
            this.chCompany = new System.Windows.Forms.ColumnHeader();
            this.chMobilePhone = new System.Windows.Forms.ColumnHeader();
            this.chBusinessPhone = new System.Windows.Forms.ColumnHeader();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.UcSearch = new REClientManager.Controls.SearchUserControl();
            this.btnConvert = new System.Windows.Forms.Button();
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.ckbDeleteContacts = new System.Windows.Forms.CheckBox();
            this.ckbAll = new System.Windows.Forms.CheckBox();
            this.ckbNone = new System.Windows.Forms.CheckBox();
            this.ilOutlookFolders = new System.Windows.Forms.ImageList(this.components);
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblPercent = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            label1 = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(11, 128);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(54, 13);
            label1.TabIndex = 1;
            label1.Text = "Progress: ";
            // 
            // lblFolderName
            // 
            this.lblFolderName.AutoSize = true;
            this.lblFolderName.Location = new System.Drawing.Point(132, 5);
            this.lblFolderName.Name = "lblFolderName";
            this.lblFolderName.Size = new System.Drawing.Size(0, 13);
            this.lblFolderName.TabIndex = 2;
            // 
            // lvContacts
            // 
            this.lvContacts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvContacts.CheckBoxes = true;
            this.lvContacts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chLastName,
            this.chFirstName,
            this.chCompany,
            this.chMobilePhone,
            this.chBusinessPhone});
            this.lvContacts.Dock = System.Windows.Forms.DockStyle.Top;
            this.lvContacts.FullRowSelect = true;
            this.lvContacts.GridLines = true;
            this.lvContacts.Location = new System.Drawing.Point(0, 0);
            this.lvContacts.MultiSelect = false;
            this.lvContacts.Name = "lvContacts";
            this.lvContacts.Size = new System.Drawing.Size(646, 294);
            this.lvContacts.TabIndex = 0;
            this.lvContacts.UseCompatibleStateImageBehavior = false;
            this.lvContacts.View = System.Windows.Forms.View.Details;
            // 
            // chLastName
            // 
            this.chLastName.Text = "Last Name";
            this.chLastName.Width = 120;
            // 
            // chFirstName
            // 
            this.chFirstName.Text = "First Name";
            this.chFirstName.Width = 120;
            // 
            // chCompany
            // 
            this.chCompany.Text = "Company";
            this.chCompany.Width = 120;
            // 
            // chMobilePhone
            // 
            this.chMobilePhone.Text = "Mobile Phone";
            this.chMobilePhone.Width = 120;
            // 
            // chBusinessPhone
            // 
            this.chBusinessPhone.Text = "Business Phone";
            this.chBusinessPhone.Width = 120;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(5, 5);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.UcSearch);
            this.splitContainer1.Panel1.Controls.Add(this.btnConvert);
            this.splitContainer1.Panel1.Controls.Add(this.lblFolderName);
            this.splitContainer1.Panel1.Controls.Add(this.btnSelectFolder);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ckbDeleteContacts);
            this.splitContainer1.Panel2.Controls.Add(this.ckbAll);
            this.splitContainer1.Panel2.Controls.Add(this.ckbNone);
            this.splitContainer1.Panel2.Controls.Add(this.lvContacts);
            this.splitContainer1.Size = new System.Drawing.Size(646, 347);
            this.splitContainer1.SplitterDistance = 26;
            this.splitContainer1.TabIndex = 2;
            // 
            // UcSearch
            // 
            this.UcSearch.BackColor = System.Drawing.SystemColors.Control;
            this.UcSearch.ForeColor = System.Drawing.Color.Silver;
            this.UcSearch.Location = new System.Drawing.Point(310, 4);
            this.UcSearch.Name = "UcSearch";
            this.UcSearch.SearchText = "";
            this.UcSearch.Size = new System.Drawing.Size(230, 20);
            this.UcSearch.TabIndex = 4;
            this.UcSearch.SearchTextTyped += new System.EventHandler<REClientManager.Common.SearchTextChangedEventArgs>(this.UcSearch_SearchTextTyped);
            // 
            // btnConvert
            // 
            this.btnConvert.Location = new System.Drawing.Point(543, 2);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(100, 23);
            this.btnConvert.TabIndex = 3;
            this.btnConvert.Text = "Convert Selected";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.BtnConvert_Click);
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Location = new System.Drawing.Point(3, 2);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(106, 23);
            this.btnSelectFolder.TabIndex = 1;
            this.btnSelectFolder.Text = "Select Folder";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.BtnSelectFolder_Click);
            // 
            // ckbDeleteContacts
            // 
            this.ckbDeleteContacts.AutoSize = true;
            this.ckbDeleteContacts.Location = new System.Drawing.Point(430, 297);
            this.ckbDeleteContacts.Name = "ckbDeleteContacts";
            this.ckbDeleteContacts.Size = new System.Drawing.Size(216, 17);
            this.ckbDeleteContacts.TabIndex = 3;
            this.ckbDeleteContacts.Text = "Delete original contacts after conversion";
            this.ckbDeleteContacts.UseVisualStyleBackColor = true;
            this.ckbDeleteContacts.CheckedChanged += new System.EventHandler(this.CkbDeleteContacts_CheckedChanged);
            // 
            // ckbAll
            // 
            this.ckbAll.AutoSize = true;
            this.ckbAll.Checked = true;
            this.ckbAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbAll.Location = new System.Drawing.Point(94, 297);
            this.ckbAll.Name = "ckbAll";
            this.ckbAll.Size = new System.Drawing.Size(70, 17);
            this.ckbAll.TabIndex = 2;
            this.ckbAll.Text = "Select All";
            this.ckbAll.UseVisualStyleBackColor = true;
            this.ckbAll.Click += new System.EventHandler(this.CkbAll_Click);
            // 
            // ckbNone
            // 
            this.ckbNone.AutoSize = true;
            this.ckbNone.Location = new System.Drawing.Point(3, 297);
            this.ckbNone.Name = "ckbNone";
            this.ckbNone.Size = new System.Drawing.Size(85, 17);
            this.ckbNone.TabIndex = 1;
            this.ckbNone.Text = "Select None";
            this.ckbNone.UseVisualStyleBackColor = true;
            this.ckbNone.Click += new System.EventHandler(this.CkbNone_Click);
            // 
            // ilOutlookFolders
            // 
            this.ilOutlookFolders.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilOutlookFolders.ImageStream")));
            this.ilOutlookFolders.TransparentColor = System.Drawing.Color.Transparent;
            this.ilOutlookFolders.Images.SetKeyName(0, "outlook.ico");
            this.ilOutlookFolders.Images.SetKeyName(1, "contact.ico");
            this.ilOutlookFolders.Images.SetKeyName(2, "folder.ico");
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker_ProgressChanged);
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.btnCancel);
            this.pnlProgress.Controls.Add(this.lblPercent);
            this.pnlProgress.Controls.Add(label1);
            this.pnlProgress.Controls.Add(this.progressBar);
            this.pnlProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProgress.Location = new System.Drawing.Point(5, 5);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(646, 347);
            this.pnlProgress.TabIndex = 3;
            this.pnlProgress.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(286, 195);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // lblPercent
            // 
            this.lblPercent.AutoSize = true;
            this.lblPercent.Location = new System.Drawing.Point(67, 128);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(21, 13);
            this.lblPercent.TabIndex = 2;
            this.lblPercent.Text = "0%";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(14, 156);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(621, 23);
            this.progressBar.TabIndex = 0;
            // 
            // CopyContactsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(656, 357);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pnlProgress);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopyContactsForm";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CopyContactsForm";
            this.Load += new System.EventHandler(this.CopyContactsForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblFolderName;
        private REClientManager.Controls.SortableListView lvContacts;
        private System.Windows.Forms.ColumnHeader chLastName;
        private System.Windows.Forms.ColumnHeader chCompany;
        private System.Windows.Forms.ColumnHeader chMobilePhone;
        private System.Windows.Forms.ColumnHeader chBusinessPhone;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnSelectFolder;
        private System.Windows.Forms.ImageList ilOutlookFolders;
        private System.Windows.Forms.Button btnConvert;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox ckbNone;
        private System.Windows.Forms.CheckBox ckbAll;
        private System.Windows.Forms.CheckBox ckbDeleteContacts;
        private System.Windows.Forms.ColumnHeader chFirstName;
        private REClientManager.Controls.SearchUserControl UcSearch;
    }
}
