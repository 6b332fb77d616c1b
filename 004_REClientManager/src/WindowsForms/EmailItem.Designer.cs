namespace REClientManager.WindowsForms
{
    partial class EmailItem
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailItem));
            this.txtCC = new System.Windows.Forms.TextBox();
            this.txtTo = new System.Windows.Forms.TextBox();
            this.btnCc = new System.Windows.Forms.Button();
            this.btnTo = new System.Windows.Forms.Button();
            this.udDaysOut = new System.Windows.Forms.NumericUpDown();
            this.lblAccount = new System.Windows.Forms.Label();
            this.cboAccount = new System.Windows.Forms.ComboBox();
            this.rdoDaysOut = new System.Windows.Forms.RadioButton();
            this.rdoDate = new System.Windows.Forms.RadioButton();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.upRecurrence = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.namedLineUserControl1 = new REClientManager.Controls.NamedLineUserControl();
            this.namedLineUserControl2 = new REClientManager.Controls.NamedLineUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.epCampaignItem)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDaysOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upRecurrence)).BeginInit();
            this.SuspendLayout();
            // 
            // epCampaignItem
            // 
            this.epCampaignItem.SetIconPadding(this.txtSubject, -18);
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(74, 58);
            this.txtSubject.Size = new System.Drawing.Size(690, 20);
            this.txtSubject.TabIndex = 5;
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(3, 61);
            this.lblSubject.TabIndex = 4;
            // 
            // btnInsertMergeField
            // 
            this.btnInsertMergeField.Location = new System.Drawing.Point(256, 201);
            this.btnInsertMergeField.TabIndex = 10;
            // 
            // cboMergeField
            // 
            this.cboMergeField.Location = new System.Drawing.Point(71, 201);
            this.cboMergeField.TabIndex = 9;
            // 
            // lblMergeField
            // 
            this.lblMergeField.Location = new System.Drawing.Point(0, 204);
            this.lblMergeField.TabIndex = 8;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.namedLineUserControl2);
            this.panel3.Controls.Add(this.upRecurrence);
            this.panel3.Controls.Add(this.namedLineUserControl1);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.dtpDate);
            this.panel3.Controls.Add(this.rdoDate);
            this.panel3.Controls.Add(this.udDaysOut);
            this.panel3.Controls.Add(this.btnTo);
            this.panel3.Controls.Add(this.btnCc);
            this.panel3.Controls.Add(this.rdoDaysOut);
            this.panel3.Controls.Add(this.cboAccount);
            this.panel3.Controls.Add(this.lblAccount);
            this.panel3.Controls.Add(this.txtCC);
            this.panel3.Controls.Add(this.txtTo);
            this.panel3.Size = new System.Drawing.Size(764, 228);
            this.panel3.TabIndex = 0;
            this.panel3.Controls.SetChildIndex(this.btnAddAttachment, 0);
            this.panel3.Controls.SetChildIndex(this.lstAttached, 0);
            this.panel3.Controls.SetChildIndex(this.txtTo, 0);
            this.panel3.Controls.SetChildIndex(this.txtCC, 0);
            this.panel3.Controls.SetChildIndex(this.btnInsertMergeField, 0);
            this.panel3.Controls.SetChildIndex(this.lblAccount, 0);
            this.panel3.Controls.SetChildIndex(this.lblMergeField, 0);
            this.panel3.Controls.SetChildIndex(this.cboAccount, 0);
            this.panel3.Controls.SetChildIndex(this.cboMergeField, 0);
            this.panel3.Controls.SetChildIndex(this.rdoDaysOut, 0);
            this.panel3.Controls.SetChildIndex(this.btnCc, 0);
            this.panel3.Controls.SetChildIndex(this.btnTo, 0);
            this.panel3.Controls.SetChildIndex(this.udDaysOut, 0);
            this.panel3.Controls.SetChildIndex(this.txtSubject, 0);
            this.panel3.Controls.SetChildIndex(this.rdoDate, 0);
            this.panel3.Controls.SetChildIndex(this.dtpDate, 0);
            this.panel3.Controls.SetChildIndex(this.label1, 0);
            this.panel3.Controls.SetChildIndex(this.label2, 0);
            this.panel3.Controls.SetChildIndex(this.namedLineUserControl1, 0);
            this.panel3.Controls.SetChildIndex(this.upRecurrence, 0);
            this.panel3.Controls.SetChildIndex(this.namedLineUserControl2, 0);
            this.panel3.Controls.SetChildIndex(this.lblSubject, 0);
            // 
            // btnOK
            // 
            this.btnOK.TabIndex = 11;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.TabIndex = 12;
            // 
            // lstAttached
            // 
            this.lstAttached.Location = new System.Drawing.Point(74, 85);
            // 
            // btnAddAttachment
            // 
            this.btnAddAttachment.Location = new System.Drawing.Point(6, 83);
            // 
            // txtCC
            // 
            this.txtCC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.epCampaignItem.SetIconPadding(this.txtCC, -18);
            this.txtCC.Location = new System.Drawing.Point(74, 32);
            this.txtCC.Name = "txtCC";
            this.txtCC.Size = new System.Drawing.Size(690, 20);
            this.txtCC.TabIndex = 3;
            this.txtCC.Enter += new System.EventHandler(this.TxtCC_Enter);
            this.txtCC.Validating += new System.ComponentModel.CancelEventHandler(this.TxtCC_Validating);
            // 
            // txtTo
            // 
            this.txtTo.AcceptsReturn = true;
            this.txtTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.epCampaignItem.SetIconPadding(this.txtTo, -18);
            this.txtTo.Location = new System.Drawing.Point(74, 2);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(690, 20);
            this.txtTo.TabIndex = 1;
            this.txtTo.Text = "<Client Email Address>; ";
            this.txtTo.Enter += new System.EventHandler(this.TxtTo_Enter);
            this.txtTo.Validating += new System.ComponentModel.CancelEventHandler(this.TxtTo_Validating);
            // 
            // btnCc
            // 
            this.btnCc.Location = new System.Drawing.Point(6, 30);
            this.btnCc.Name = "btnCc";
            this.btnCc.Size = new System.Drawing.Size(53, 23);
            this.btnCc.TabIndex = 2;
            this.btnCc.Text = "Cc...";
            this.btnCc.UseVisualStyleBackColor = true;
            this.btnCc.Click += new System.EventHandler(this.BtnTo_Click);
            // 
            // btnTo
            // 
            this.btnTo.Location = new System.Drawing.Point(6, 1);
            this.btnTo.Name = "btnTo";
            this.btnTo.Size = new System.Drawing.Size(53, 23);
            this.btnTo.TabIndex = 0;
            this.btnTo.Text = "To...";
            this.btnTo.UseVisualStyleBackColor = true;
            this.btnTo.Click += new System.EventHandler(this.BtnTo_Click);
            // 
            // udDaysOut
            // 
            this.udDaysOut.Location = new System.Drawing.Point(78, 133);
            this.udDaysOut.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.udDaysOut.Name = "udDaysOut";
            this.udDaysOut.Size = new System.Drawing.Size(96, 20);
            this.udDaysOut.TabIndex = 7;
            this.udDaysOut.ValueChanged += new System.EventHandler(this.UdDaysOut_ValueChanged);
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Location = new System.Drawing.Point(410, 204);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(47, 13);
            this.lblAccount.TabIndex = 16;
            this.lblAccount.Text = "Account";
            // 
            // cboAccount
            // 
            this.cboAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAccount.FormattingEnabled = true;
            this.cboAccount.Location = new System.Drawing.Point(463, 201);
            this.cboAccount.Name = "cboAccount";
            this.cboAccount.Size = new System.Drawing.Size(298, 21);
            this.cboAccount.TabIndex = 17;
            // 
            // rdoDaysOut
            // 
            this.rdoDaysOut.AutoSize = true;
            this.rdoDaysOut.Checked = true;
            this.rdoDaysOut.Location = new System.Drawing.Point(6, 133);
            this.rdoDaysOut.Name = "rdoDaysOut";
            this.rdoDaysOut.Size = new System.Drawing.Size(69, 17);
            this.rdoDaysOut.TabIndex = 18;
            this.rdoDaysOut.TabStop = true;
            this.rdoDaysOut.Text = "Days Out";
            this.rdoDaysOut.UseVisualStyleBackColor = true;
            this.rdoDaysOut.CheckedChanged += new System.EventHandler(this.RdoDaysOut_CheckedChanged);
            // 
            // rdoDate
            // 
            this.rdoDate.AutoSize = true;
            this.rdoDate.Location = new System.Drawing.Point(6, 164);
            this.rdoDate.Name = "rdoDate";
            this.rdoDate.Size = new System.Drawing.Size(48, 17);
            this.rdoDate.TabIndex = 19;
            this.rdoDate.Text = "Date";
            this.rdoDate.UseVisualStyleBackColor = true;
            this.rdoDate.CheckedChanged += new System.EventHandler(this.RdoDate_CheckedChanged);
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/mm/yyyy";
            this.dtpDate.Enabled = false;
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(78, 164);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(96, 20);
            this.dtpDate.TabIndex = 20;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(199, 167);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Recurrence";
            // 
            // upRecurrence
            // 
            this.upRecurrence.Location = new System.Drawing.Point(273, 164);
            this.upRecurrence.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.upRecurrence.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upRecurrence.Name = "upRecurrence";
            this.upRecurrence.Size = new System.Drawing.Size(96, 20);
            this.upRecurrence.TabIndex = 23;
            this.upRecurrence.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(375, 166);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "Times";
            // 
            // namedLineUserControl1
            // 
            this.namedLineUserControl1.Caption = "";
            this.namedLineUserControl1.Location = new System.Drawing.Point(1, 113);
            this.namedLineUserControl1.Name = "namedLineUserControl1";
            this.namedLineUserControl1.Size = new System.Drawing.Size(763, 13);
            this.namedLineUserControl1.TabIndex = 25;
            // 
            // namedLineUserControl2
            // 
            this.namedLineUserControl2.Caption = "";
            this.namedLineUserControl2.Location = new System.Drawing.Point(0, 188);
            this.namedLineUserControl2.Name = "namedLineUserControl2";
            this.namedLineUserControl2.Size = new System.Drawing.Size(763, 13);
            this.namedLineUserControl2.TabIndex = 26;
            // 
            // EmailItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EmailItem";
            ((System.ComponentModel.ISupportInitialize)(this.epCampaignItem)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDaysOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upRecurrence)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtCC;
        private System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.Button btnCc;
        private System.Windows.Forms.Button btnTo;
        private System.Windows.Forms.NumericUpDown udDaysOut;
        private System.Windows.Forms.ComboBox cboAccount;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.RadioButton rdoDate;
        private System.Windows.Forms.RadioButton rdoDaysOut;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown upRecurrence;
        private System.Windows.Forms.Label label2;
        private Controls.NamedLineUserControl namedLineUserControl2;
        private Controls.NamedLineUserControl namedLineUserControl1;
    }
}
