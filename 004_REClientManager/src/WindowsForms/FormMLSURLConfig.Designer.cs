namespace REClientManager.WindowsForms
{
    partial class FormMLSURLConfig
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
            this.lblMLSURL = new System.Windows.Forms.Label();
            this.txtMLSURL = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMLSURL
            // 
            this.lblMLSURL.Location = new System.Drawing.Point(12, 12);
            this.lblMLSURL.Name = "lblMLSURL";
            this.lblMLSURL.Size = new System.Drawing.Size(400, 20);
            this.lblMLSURL.Text = "MLS URL ({0} is replaced by the property\'s MLS ID):";
            // 
            // txtMLSURL
            // 
            this.txtMLSURL.Location = new System.Drawing.Point(12, 35);
            this.txtMLSURL.Name = "txtMLSURL";
            this.txtMLSURL.Size = new System.Drawing.Size(400, 20);
            this.txtMLSURL.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(256, 65);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(337, 65);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // FormMLSURLConfig
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(424, 100);
            this.Controls.Add(this.lblMLSURL);
            this.Controls.Add(this.txtMLSURL);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMLSURLConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MLS URL";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblMLSURL;
        private System.Windows.Forms.TextBox txtMLSURL;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
