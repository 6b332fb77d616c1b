namespace REClientManager.WindowsForms
{
    partial class TaskItem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskItem));
            this.cboPriority = new System.Windows.Forms.ComboBox();
            this.cboStatus = new System.Windows.Forms.ComboBox();
            this.lblPriority = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pnlDate = new System.Windows.Forms.Panel();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlDaysOut = new System.Windows.Forms.Panel();
            this.lblStartDaysOut = new System.Windows.Forms.Label();
            this.udDueDaysOut = new System.Windows.Forms.NumericUpDown();
            this.udStartDaysOut = new System.Windows.Forms.NumericUpDown();
            this.lblDueDaysOut = new System.Windows.Forms.Label();
            this.rdoDate = new System.Windows.Forms.RadioButton();
            this.rdoDaysOut = new System.Windows.Forms.RadioButton();
            this.namedLineUserControl1 = new REClientManager.Controls.NamedLineUserControl();
            this.namedLineUserControl2 = new REClientManager.Controls.NamedLineUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.epCampaignItem)).BeginInit();
            this.panel3.SuspendLayout();
            this.pnlDate.SuspendLayout();
            this.pnlDaysOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDueDaysOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udStartDaysOut)).BeginInit();
            this.SuspendLayout();
            // 
            // epCampaignItem
            // 
            this.epCampaignItem.SetIconPadding(this.txtSubject, -18);
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(75, 2);
            this.txtSubject.Size = new System.Drawing.Size(689, 20);
            this.txtSubject.TabIndex = 1;
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(3, 5);
            this.lblSubject.TabIndex = 0;
            // 
            // btnInsertMergeField
            // 
            this.btnInsertMergeField.Location = new System.Drawing.Point(273, 170);
            this.btnInsertMergeField.TabIndex = 12;
            // 
            // cboMergeField
            // 
            this.cboMergeField.Location = new System.Drawing.Point(84, 170);
            this.cboMergeField.Size = new System.Drawing.Size(183, 21);
            this.cboMergeField.TabIndex = 11;
            // 
            // lblMergeField
            // 
            this.lblMergeField.Location = new System.Drawing.Point(6, 173);
            this.lblMergeField.TabIndex = 10;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.namedLineUserControl2);
            this.panel3.Controls.Add(this.namedLineUserControl1);
            this.panel3.Controls.Add(this.rdoDaysOut);
            this.panel3.Controls.Add(this.pnlDaysOut);
            this.panel3.Controls.Add(this.rdoDate);
            this.panel3.Controls.Add(this.pnlDate);
            this.panel3.Controls.Add(this.lblStatus);
            this.panel3.Controls.Add(this.lblPriority);
            this.panel3.Controls.Add(this.cboStatus);
            this.panel3.Controls.Add(this.cboPriority);
            this.panel3.Size = new System.Drawing.Size(764, 198);
            this.panel3.TabIndex = 0;
            this.panel3.Controls.SetChildIndex(this.btnAddAttachment, 0);
            this.panel3.Controls.SetChildIndex(this.lstAttached, 0);
            this.panel3.Controls.SetChildIndex(this.cboPriority, 0);
            this.panel3.Controls.SetChildIndex(this.cboStatus, 0);
            this.panel3.Controls.SetChildIndex(this.lblPriority, 0);
            this.panel3.Controls.SetChildIndex(this.lblStatus, 0);
            this.panel3.Controls.SetChildIndex(this.pnlDate, 0);
            this.panel3.Controls.SetChildIndex(this.rdoDate, 0);
            this.panel3.Controls.SetChildIndex(this.pnlDaysOut, 0);
            this.panel3.Controls.SetChildIndex(this.rdoDaysOut, 0);
            this.panel3.Controls.SetChildIndex(this.namedLineUserControl1, 0);
            this.panel3.Controls.SetChildIndex(this.namedLineUserControl2, 0);
            this.panel3.Controls.SetChildIndex(this.lblMergeField, 0);
            this.panel3.Controls.SetChildIndex(this.cboMergeField, 0);
            this.panel3.Controls.SetChildIndex(this.btnInsertMergeField, 0);
            this.panel3.Controls.SetChildIndex(this.lblSubject, 0);
            this.panel3.Controls.SetChildIndex(this.txtSubject, 0);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(601, 11);
            this.btnOK.TabIndex = 13;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(689, 11);
            this.btnCancel.TabIndex = 14;
            // 
            // lstAttached
            // 
            this.lstAttached.Location = new System.Drawing.Point(75, 29);
            this.lstAttached.Size = new System.Drawing.Size(687, 20);
            // 
            // btnAddAttachment
            // 
            this.btnAddAttachment.Location = new System.Drawing.Point(5, 27);
            // 
            // cboPriority
            // 
            this.cboPriority.DisplayMember = "Text";
            this.cboPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPriority.FormattingEnabled = true;
            this.cboPriority.Location = new System.Drawing.Point(319, 131);
            this.cboPriority.Name = "cboPriority";
            this.cboPriority.Size = new System.Drawing.Size(180, 21);
            this.cboPriority.TabIndex = 9;
            this.cboPriority.ValueMember = "Value";
            // 
            // cboStatus
            // 
            this.cboStatus.DisplayMember = "Text";
            this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatus.FormattingEnabled = true;
            this.cboStatus.Location = new System.Drawing.Point(75, 131);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Size = new System.Drawing.Size(176, 21);
            this.cboStatus.TabIndex = 5;
            this.cboStatus.ValueMember = "Value";
            // 
            // lblPriority
            // 
            this.lblPriority.AutoSize = true;
            this.lblPriority.Location = new System.Drawing.Point(270, 135);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(41, 13);
            this.lblPriority.TabIndex = 8;
            this.lblPriority.Text = "Priority:";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(23, 136);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(40, 13);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Status:";
            // 
            // pnlDate
            // 
            this.pnlDate.Controls.Add(this.dtpEndDate);
            this.pnlDate.Controls.Add(this.label5);
            this.pnlDate.Controls.Add(this.dtpStartDate);
            this.pnlDate.Controls.Add(this.label4);
            this.pnlDate.Enabled = false;
            this.pnlDate.Location = new System.Drawing.Point(75, 98);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(444, 28);
            this.pnlDate.TabIndex = 44;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEndDate.Location = new System.Drawing.Point(328, 4);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(96, 20);
            this.dtpEndDate.TabIndex = 35;
            this.dtpEndDate.Validating += new System.ComponentModel.CancelEventHandler(this.DtpEndDate_Validating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(241, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 37;
            this.label5.Text = "Due Date";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStartDate.Location = new System.Drawing.Point(80, 4);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(96, 20);
            this.dtpStartDate.TabIndex = 34;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(1, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Start Date";
            // 
            // pnlDaysOut
            // 
            this.pnlDaysOut.Controls.Add(this.lblStartDaysOut);
            this.pnlDaysOut.Controls.Add(this.udDueDaysOut);
            this.pnlDaysOut.Controls.Add(this.udStartDaysOut);
            this.pnlDaysOut.Controls.Add(this.lblDueDaysOut);
            this.pnlDaysOut.Location = new System.Drawing.Point(75, 66);
            this.pnlDaysOut.Name = "pnlDaysOut";
            this.pnlDaysOut.Size = new System.Drawing.Size(444, 28);
            this.pnlDaysOut.TabIndex = 43;
            // 
            // lblStartDaysOut
            // 
            this.lblStartDaysOut.AutoSize = true;
            this.lblStartDaysOut.Location = new System.Drawing.Point(1, 5);
            this.lblStartDaysOut.Name = "lblStartDaysOut";
            this.lblStartDaysOut.Size = new System.Drawing.Size(76, 13);
            this.lblStartDaysOut.TabIndex = 4;
            this.lblStartDaysOut.Text = "Start Days Out";
            // 
            // udDueDaysOut
            // 
            this.udDueDaysOut.Location = new System.Drawing.Point(328, 4);
            this.udDueDaysOut.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.udDueDaysOut.Name = "udDueDaysOut";
            this.udDueDaysOut.Size = new System.Drawing.Size(96, 20);
            this.udDueDaysOut.TabIndex = 9;
            this.udDueDaysOut.Validating += new System.ComponentModel.CancelEventHandler(this.UdDueDaysOut_Validating);
            // 
            // udStartDaysOut
            // 
            this.udStartDaysOut.Location = new System.Drawing.Point(80, 4);
            this.udStartDaysOut.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.udStartDaysOut.Name = "udStartDaysOut";
            this.udStartDaysOut.Size = new System.Drawing.Size(96, 20);
            this.udStartDaysOut.TabIndex = 5;
            // 
            // lblDueDaysOut
            // 
            this.lblDueDaysOut.AutoSize = true;
            this.lblDueDaysOut.Location = new System.Drawing.Point(241, 8);
            this.lblDueDaysOut.Name = "lblDueDaysOut";
            this.lblDueDaysOut.Size = new System.Drawing.Size(73, 13);
            this.lblDueDaysOut.TabIndex = 8;
            this.lblDueDaysOut.Text = "End Days Out";
            // 
            // rdoDate
            // 
            this.rdoDate.AutoSize = true;
            this.rdoDate.Location = new System.Drawing.Point(6, 103);
            this.rdoDate.Name = "rdoDate";
            this.rdoDate.Size = new System.Drawing.Size(48, 17);
            this.rdoDate.TabIndex = 42;
            this.rdoDate.Text = "Date";
            this.rdoDate.UseVisualStyleBackColor = true;
            this.rdoDate.CheckedChanged += new System.EventHandler(this.RdoDate_CheckedChanged);
            // 
            // rdoDaysOut
            // 
            this.rdoDaysOut.AutoSize = true;
            this.rdoDaysOut.Checked = true;
            this.rdoDaysOut.Location = new System.Drawing.Point(6, 70);
            this.rdoDaysOut.Name = "rdoDaysOut";
            this.rdoDaysOut.Size = new System.Drawing.Size(67, 17);
            this.rdoDaysOut.TabIndex = 41;
            this.rdoDaysOut.TabStop = true;
            this.rdoDaysOut.Text = "Days out";
            this.rdoDaysOut.UseVisualStyleBackColor = true;
            this.rdoDaysOut.CheckedChanged += new System.EventHandler(this.RdoDaysOut_CheckedChanged);
            // 
            // namedLineUserControl1
            // 
            this.namedLineUserControl1.Caption = "";
            this.namedLineUserControl1.Location = new System.Drawing.Point(-1, 51);
            this.namedLineUserControl1.Name = "namedLineUserControl1";
            this.namedLineUserControl1.Size = new System.Drawing.Size(763, 13);
            this.namedLineUserControl1.TabIndex = 45;
            // 
            // namedLineUserControl2
            // 
            this.namedLineUserControl2.Caption = "";
            this.namedLineUserControl2.Location = new System.Drawing.Point(0, 157);
            this.namedLineUserControl2.Name = "namedLineUserControl2";
            this.namedLineUserControl2.Size = new System.Drawing.Size(763, 13);
            this.namedLineUserControl2.TabIndex = 46;
            // 
            // TaskItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(784, 545);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TaskItem";
            ((System.ComponentModel.ISupportInitialize)(this.epCampaignItem)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlDate.ResumeLayout(false);
            this.pnlDate.PerformLayout();
            this.pnlDaysOut.ResumeLayout(false);
            this.pnlDaysOut.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDueDaysOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udStartDaysOut)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cboPriority;
        private System.Windows.Forms.ComboBox cboStatus;
        private System.Windows.Forms.Label lblPriority;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Panel pnlDate;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlDaysOut;
        private System.Windows.Forms.Label lblStartDaysOut;
        private System.Windows.Forms.NumericUpDown udDueDaysOut;
        private System.Windows.Forms.NumericUpDown udStartDaysOut;
        private System.Windows.Forms.Label lblDueDaysOut;
        private System.Windows.Forms.RadioButton rdoDate;
        private System.Windows.Forms.RadioButton rdoDaysOut;
        private Controls.NamedLineUserControl namedLineUserControl1;
        private Controls.NamedLineUserControl namedLineUserControl2;
    }
}
