namespace REClientManager.WindowsForms
{
    partial class CampaignItemForm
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
            this.components = new System.ComponentModel.Container();
            this.epCampaignItem = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.btnAddAttachment = new System.Windows.Forms.Button();
            this.lstAttached = new System.Windows.Forms.ListBox();
            this.lblMergeField = new System.Windows.Forms.Label();
            this.cboMergeField = new System.Windows.Forms.ComboBox();
            this.btnInsertMergeField = new System.Windows.Forms.Button();
            this.txtBody = new System.Windows.Forms.TextBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.epCampaignItem)).BeginInit();
            this.panel3.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // epCampaignItem
            // 
            this.epCampaignItem.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.epCampaignItem.ContainerControl = this;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.txtSubject);
            this.panel3.Controls.Add(this.lblSubject);
            this.panel3.Controls.Add(this.btnAddAttachment);
            this.panel3.Controls.Add(this.lstAttached);
            this.panel3.Controls.Add(this.lblMergeField);
            this.panel3.Controls.Add(this.cboMergeField);
            this.panel3.Controls.Add(this.btnInsertMergeField);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(10, 10);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(764, 120);
            this.panel3.TabIndex = 0;
            // 
            // txtSubject
            // 
            this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubject.Location = new System.Drawing.Point(74, 2);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(690, 20);
            this.txtSubject.TabIndex = 1;
            this.txtSubject.Enter += new System.EventHandler(this.TxtSubject_Enter);
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Location = new System.Drawing.Point(3, 5);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(46, 13);
            this.lblSubject.TabIndex = 0;
            this.lblSubject.Text = "Subject:";
            // 
            // btnAddAttachment
            // 
            this.btnAddAttachment.Location = new System.Drawing.Point(6, 27);
            this.btnAddAttachment.Name = "btnAddAttachment";
            this.btnAddAttachment.Size = new System.Drawing.Size(62, 23);
            this.btnAddAttachment.TabIndex = 2;
            this.btnAddAttachment.Text = "Attach...";
            this.btnAddAttachment.UseVisualStyleBackColor = true;
            this.btnAddAttachment.Click += new System.EventHandler(this.BtnAddAttachment_Click);
            // 
            // lstAttached
            // 
            this.lstAttached.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstAttached.ColumnWidth = 150;
            this.lstAttached.IntegralHeight = false;
            this.lstAttached.Location = new System.Drawing.Point(74, 29);
            this.lstAttached.MultiColumn = true;
            this.lstAttached.Name = "lstAttached";
            this.lstAttached.Size = new System.Drawing.Size(690, 20);
            this.lstAttached.TabIndex = 3;
            // 
            // lblMergeField
            // 
            this.lblMergeField.AutoSize = true;
            this.lblMergeField.Location = new System.Drawing.Point(3, 93);
            this.lblMergeField.Name = "lblMergeField";
            this.lblMergeField.Size = new System.Drawing.Size(65, 13);
            this.lblMergeField.TabIndex = 4;
            this.lblMergeField.Text = "Merge Field:";
            // 
            // cboMergeField
            // 
            this.cboMergeField.DisplayMember = "Text";
            this.cboMergeField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMergeField.FormattingEnabled = true;
            this.cboMergeField.Location = new System.Drawing.Point(74, 90);
            this.cboMergeField.Name = "cboMergeField";
            this.cboMergeField.Size = new System.Drawing.Size(179, 21);
            this.cboMergeField.TabIndex = 5;
            this.cboMergeField.ValueMember = "Value";
            // 
            // btnInsertMergeField
            // 
            this.btnInsertMergeField.Location = new System.Drawing.Point(259, 89);
            this.btnInsertMergeField.Name = "btnInsertMergeField";
            this.btnInsertMergeField.Size = new System.Drawing.Size(75, 23);
            this.btnInsertMergeField.TabIndex = 6;
            this.btnInsertMergeField.Text = "Insert";
            this.btnInsertMergeField.UseVisualStyleBackColor = true;
            this.btnInsertMergeField.Click += new System.EventHandler(this.BtnInsertMergeField_Click);
            // 
            // txtBody
            // 
            this.txtBody.AcceptsReturn = true;
            this.txtBody.AcceptsTab = true;
            this.txtBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBody.Location = new System.Drawing.Point(10, 130);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBody.Size = new System.Drawing.Size(764, 276);
            this.txtBody.TabIndex = 1;
            this.txtBody.Enter += new System.EventHandler(this.TxtBody_Enter);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(10, 406);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(764, 45);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(601, 11);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(689, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // CampaignItemForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.txtBody);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.panel3);
            this.MinimizeBox = false;
            this.Name = "CampaignItemForm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Campaign Item";
            ((System.ComponentModel.ISupportInitialize)(this.epCampaignItem)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.ErrorProvider epCampaignItem;
        protected System.Windows.Forms.Panel panel3;
        protected System.Windows.Forms.TextBox txtSubject;
        protected System.Windows.Forms.Label lblSubject;
        protected System.Windows.Forms.Button btnAddAttachment;
        protected System.Windows.Forms.ListBox lstAttached;
        protected System.Windows.Forms.Label lblMergeField;
        protected System.Windows.Forms.ComboBox cboMergeField;
        protected System.Windows.Forms.Button btnInsertMergeField;
        private System.Windows.Forms.TextBox txtBody;
        private System.Windows.Forms.Panel pnlButtons;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
    }
}
