namespace REClientManager.WindowsForms
{
    partial class AppoitmentItem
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
            this.rdoDaysOut = new System.Windows.Forms.RadioButton();
            this.pnlDaysOut = new System.Windows.Forms.Panel();
            this.lblStartDaysOut = new System.Windows.Forms.Label();
            this.udStartDaysOut = new System.Windows.Forms.NumericUpDown();
            this.lblDueDaysOut = new System.Windows.Forms.Label();
            this.udDueDaysOut = new System.Windows.Forms.NumericUpDown();
            this.rdoDate = new System.Windows.Forms.RadioButton();
            this.pnlDate = new System.Windows.Forms.Panel();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.chkAllDay = new System.Windows.Forms.CheckBox();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.lblLocation = new System.Windows.Forms.Label();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lblRecurrence = new System.Windows.Forms.Label();
            this.upRecurrence = new System.Windows.Forms.NumericUpDown();
            this.lblTimes = new System.Windows.Forms.Label();
            this.namedLineUserControl1 = new REClientManager.Controls.NamedLineUserControl();
            this.namedLineUserControl2 = new REClientManager.Controls.NamedLineUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.epCampaignItem)).BeginInit();
            this.panel3.SuspendLayout();
            this.pnlDaysOut.SuspendLayout();
            this.pnlDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udStartDaysOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDueDaysOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upRecurrence)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(75, 2);
            this.txtSubject.Size = new System.Drawing.Size(689, 20);
            // 
            // btnInsertMergeField
            // 
            this.btnInsertMergeField.Location = new System.Drawing.Point(273, 200);
            this.btnInsertMergeField.TabIndex = 20;
            // 
            // cboMergeField
            // 
            this.cboMergeField.Location = new System.Drawing.Point(84, 200);
            this.cboMergeField.Size = new System.Drawing.Size(183, 21);
            this.cboMergeField.TabIndex = 19;
            // 
            // lblMergeField
            // 
            this.lblMergeField.Location = new System.Drawing.Point(6, 203);
            this.lblMergeField.TabIndex = 18;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rdoDaysOut);
            this.panel3.Controls.Add(this.pnlDaysOut);
            this.panel3.Controls.Add(this.rdoDate);
            this.panel3.Controls.Add(this.pnlDate);
            this.panel3.Controls.Add(this.chkAllDay);
            this.panel3.Controls.Add(this.lblStartTime);
            this.panel3.Controls.Add(this.dtpStartTime);
            this.panel3.Controls.Add(this.lblEndTime);
            this.panel3.Controls.Add(this.dtpEndTime);
            this.panel3.Controls.Add(this.lblLocation);
            this.panel3.Controls.Add(this.txtLocation);
            this.panel3.Controls.Add(this.lblRecurrence);
            this.panel3.Controls.Add(this.upRecurrence);
            this.panel3.Controls.Add(this.lblTimes);
            this.panel3.Controls.Add(this.namedLineUserControl1);
            this.panel3.Controls.Add(this.namedLineUserControl2);
            this.panel3.Size = new System.Drawing.Size(764, 228);
            // 
            // rdoDaysOut
            // 
            this.rdoDaysOut.AutoSize = true;
            this.rdoDaysOut.Checked = true;
            this.rdoDaysOut.TabStop = true;
            this.rdoDaysOut.Location = new System.Drawing.Point(6, 70);
            this.rdoDaysOut.Name = "rdoDaysOut";
            this.rdoDaysOut.Size = new System.Drawing.Size(67, 17);
            this.rdoDaysOut.TabIndex = 2;
            this.rdoDaysOut.Text = "Days out";
            this.rdoDaysOut.UseVisualStyleBackColor = true;
            this.rdoDaysOut.CheckedChanged += new System.EventHandler(this.RdoDaysOut_CheckedChanged);
            // 
            // pnlDaysOut
            // 
            this.pnlDaysOut.Location = new System.Drawing.Point(75, 66);
            this.pnlDaysOut.Name = "pnlDaysOut";
            this.pnlDaysOut.Size = new System.Drawing.Size(444, 28);
            this.pnlDaysOut.TabIndex = 3;
            // 
            // lblStartDaysOut
            // 
            this.lblStartDaysOut.AutoSize = true;
            this.lblStartDaysOut.Location = new System.Drawing.Point(1, 5);
            this.lblStartDaysOut.Name = "lblStartDaysOut";
            this.lblStartDaysOut.Size = new System.Drawing.Size(76, 13);
            this.lblStartDaysOut.TabIndex = 0;
            this.lblStartDaysOut.Text = "Start Days Out";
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
            this.udStartDaysOut.TabIndex = 1;
            // 
            // lblDueDaysOut
            // 
            this.lblDueDaysOut.AutoSize = true;
            this.lblDueDaysOut.Location = new System.Drawing.Point(241, 8);
            this.lblDueDaysOut.Name = "lblDueDaysOut";
            this.lblDueDaysOut.Size = new System.Drawing.Size(73, 13);
            this.lblDueDaysOut.TabIndex = 2;
            this.lblDueDaysOut.Text = "End Days Out";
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
            this.udDueDaysOut.TabIndex = 3;
            this.udDueDaysOut.Validating += new System.ComponentModel.CancelEventHandler(this.UdDueDaysOut_Validating);
            // 
            // rdoDate
            // 
            this.rdoDate.AutoSize = true;
            this.rdoDate.Location = new System.Drawing.Point(6, 103);
            this.rdoDate.Name = "rdoDate";
            this.rdoDate.Size = new System.Drawing.Size(67, 17);
            this.rdoDate.TabIndex = 4;
            this.rdoDate.Text = "Date";
            this.rdoDate.UseVisualStyleBackColor = true;
            this.rdoDate.CheckedChanged += new System.EventHandler(this.RdoDate_CheckedChanged);
            // 
            // pnlDate
            // 
            this.pnlDate.Enabled = false;
            this.pnlDate.Location = new System.Drawing.Point(75, 98);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(444, 28);
            this.pnlDate.TabIndex = 5;
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Location = new System.Drawing.Point(1, 7);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(55, 13);
            this.lblStartDate.TabIndex = 0;
            this.lblStartDate.Text = "Start Date";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStartDate.Location = new System.Drawing.Point(80, 4);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(96, 20);
            this.dtpStartDate.TabIndex = 1;
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(241, 7);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(52, 13);
            this.lblEndDate.TabIndex = 2;
            this.lblEndDate.Text = "End Date";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEndDate.Location = new System.Drawing.Point(328, 4);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(96, 20);
            this.dtpEndDate.TabIndex = 3;
            this.dtpEndDate.Validating += new System.ComponentModel.CancelEventHandler(this.DtpEndDate_Validating);
            // 
            // chkAllDay
            // 
            this.chkAllDay.AutoSize = true;
            this.chkAllDay.Location = new System.Drawing.Point(6, 134);
            this.chkAllDay.Name = "chkAllDay";
            this.chkAllDay.Size = new System.Drawing.Size(60, 17);
            this.chkAllDay.TabIndex = 6;
            this.chkAllDay.Text = "All day";
            this.chkAllDay.UseVisualStyleBackColor = true;
            this.chkAllDay.CheckedChanged += new System.EventHandler(this.ChkAllDay_CheckedChanged);
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Location = new System.Drawing.Point(76, 135);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(55, 13);
            this.lblStartTime.TabIndex = 7;
            this.lblStartTime.Text = "Start Time";
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpStartTime.Location = new System.Drawing.Point(155, 131);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new System.Drawing.Size(96, 20);
            this.dtpStartTime.TabIndex = 8;
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Value = new System.DateTime(2000, 1, 1, 9, 0, 0, 0);
            // 
            // lblEndTime
            // 
            this.lblEndTime.AutoSize = true;
            this.lblEndTime.Location = new System.Drawing.Point(316, 135);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(52, 13);
            this.lblEndTime.TabIndex = 9;
            this.lblEndTime.Text = "End Time";
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpEndTime.Location = new System.Drawing.Point(403, 131);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.Size = new System.Drawing.Size(96, 20);
            this.dtpEndTime.TabIndex = 10;
            this.dtpEndTime.ShowUpDown = true;
            this.dtpEndTime.Value = new System.DateTime(2000, 1, 1, 10, 0, 0, 0);
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(6, 163);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(51, 13);
            this.lblLocation.TabIndex = 11;
            this.lblLocation.Text = "Location:";
            // 
            // txtLocation
            // 
            this.txtLocation.Location = new System.Drawing.Point(75, 160);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(300, 20);
            this.txtLocation.TabIndex = 12;
            // 
            // lblRecurrence
            // 
            this.lblRecurrence.AutoSize = true;
            this.lblRecurrence.Location = new System.Drawing.Point(400, 163);
            this.lblRecurrence.Name = "lblRecurrence";
            this.lblRecurrence.Size = new System.Drawing.Size(63, 13);
            this.lblRecurrence.TabIndex = 13;
            this.lblRecurrence.Text = "Recurrence";
            // 
            // upRecurrence
            // 
            this.upRecurrence.Location = new System.Drawing.Point(470, 160);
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
            this.upRecurrence.Size = new System.Drawing.Size(60, 20);
            this.upRecurrence.TabIndex = 14;
            this.upRecurrence.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblTimes
            // 
            this.lblTimes.AutoSize = true;
            this.lblTimes.Location = new System.Drawing.Point(536, 163);
            this.lblTimes.Name = "lblTimes";
            this.lblTimes.Size = new System.Drawing.Size(35, 13);
            this.lblTimes.TabIndex = 15;
            this.lblTimes.Text = "Times";
            // 
            // namedLineUserControl1
            // 
            this.namedLineUserControl1.Caption = "";
            this.namedLineUserControl1.Location = new System.Drawing.Point(0, 51);
            this.namedLineUserControl1.Name = "namedLineUserControl1";
            this.namedLineUserControl1.Size = new System.Drawing.Size(763, 13);
            this.namedLineUserControl1.TabIndex = 16;
            // 
            // namedLineUserControl2
            // 
            this.namedLineUserControl2.Caption = "";
            this.namedLineUserControl2.Location = new System.Drawing.Point(0, 185);
            this.namedLineUserControl2.Name = "namedLineUserControl2";
            this.namedLineUserControl2.Size = new System.Drawing.Size(763, 13);
            this.namedLineUserControl2.TabIndex = 17;
            this.pnlDaysOut.Controls.Add(this.lblStartDaysOut);
            this.pnlDaysOut.Controls.Add(this.udStartDaysOut);
            this.pnlDaysOut.Controls.Add(this.lblDueDaysOut);
            this.pnlDaysOut.Controls.Add(this.udDueDaysOut);
            this.pnlDate.Controls.Add(this.lblStartDate);
            this.pnlDate.Controls.Add(this.dtpStartDate);
            this.pnlDate.Controls.Add(this.lblEndDate);
            this.pnlDate.Controls.Add(this.dtpEndDate);
            // 
            // AppoitmentItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Name = "AppoitmentItem";
            ((System.ComponentModel.ISupportInitialize)(this.epCampaignItem)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlDaysOut.ResumeLayout(false);
            this.pnlDaysOut.PerformLayout();
            this.pnlDate.ResumeLayout(false);
            this.pnlDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udStartDaysOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDueDaysOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upRecurrence)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton rdoDaysOut;
        private System.Windows.Forms.Panel pnlDaysOut;
        private System.Windows.Forms.Label lblStartDaysOut;
        private System.Windows.Forms.NumericUpDown udStartDaysOut;
        private System.Windows.Forms.Label lblDueDaysOut;
        private System.Windows.Forms.NumericUpDown udDueDaysOut;
        private System.Windows.Forms.RadioButton rdoDate;
        private System.Windows.Forms.Panel pnlDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.CheckBox chkAllDay;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.DateTimePicker dtpEndTime;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Label lblRecurrence;
        private System.Windows.Forms.NumericUpDown upRecurrence;
        private System.Windows.Forms.Label lblTimes;
        private Controls.NamedLineUserControl namedLineUserControl1;
        private Controls.NamedLineUserControl namedLineUserControl2;
    }
}
