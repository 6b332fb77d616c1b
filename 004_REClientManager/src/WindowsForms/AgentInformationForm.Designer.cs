namespace REClientManager.WindowsForms
{
    partial class AgentInformationForm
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
            this.lblAgentName = new System.Windows.Forms.Label();
            this.txtAgentName = new System.Windows.Forms.TextBox();
            this.lblAgentURL2 = new System.Windows.Forms.Label();
            this.txtAgentURL2 = new System.Windows.Forms.TextBox();
            this.lblAgentPhoneWork = new System.Windows.Forms.Label();
            this.txtAgentPhoneWork = new System.Windows.Forms.TextBox();
            this.lblAgentPhoneMobile = new System.Windows.Forms.Label();
            this.txtAgentPhoneMobile = new System.Windows.Forms.TextBox();
            this.lblEMail1DisplayName = new System.Windows.Forms.Label();
            this.txtEMail1DisplayName = new System.Windows.Forms.TextBox();
            this.lblAgentOffice = new System.Windows.Forms.Label();
            this.txtAgentOffice = new System.Windows.Forms.TextBox();
            this.lblTeamName = new System.Windows.Forms.Label();
            this.txtTeamName = new System.Windows.Forms.TextBox();
            this.lblSalutation = new System.Windows.Forms.Label();
            this.txtSalutation = new System.Windows.Forms.TextBox();
            this.pbPhoto = new System.Windows.Forms.PictureBox();
            this.btnPhoto = new System.Windows.Forms.Button();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.btnLogo = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbPhoto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAgentName
            // 
            this.lblAgentName.AutoSize = true;
            this.lblAgentName.Location = new System.Drawing.Point(12, 15);
            this.lblAgentName.Name = "lblAgentName";
            this.lblAgentName.Text = "Name:";
            // 
            // txtAgentName
            // 
            this.txtAgentName.Location = new System.Drawing.Point(140, 12);
            this.txtAgentName.Name = "txtAgentName";
            this.txtAgentName.Size = new System.Drawing.Size(215, 20);
            this.txtAgentName.TabIndex = 0;
            // 
            // lblAgentURL2
            // 
            this.lblAgentURL2.AutoSize = true;
            this.lblAgentURL2.Location = new System.Drawing.Point(12, 41);
            this.lblAgentURL2.Name = "lblAgentURL2";
            this.lblAgentURL2.Text = "Web address:";
            // 
            // txtAgentURL2
            // 
            this.txtAgentURL2.Location = new System.Drawing.Point(140, 38);
            this.txtAgentURL2.Name = "txtAgentURL2";
            this.txtAgentURL2.Size = new System.Drawing.Size(215, 20);
            this.txtAgentURL2.TabIndex = 1;
            // 
            // lblAgentPhoneWork
            // 
            this.lblAgentPhoneWork.AutoSize = true;
            this.lblAgentPhoneWork.Location = new System.Drawing.Point(12, 67);
            this.lblAgentPhoneWork.Name = "lblAgentPhoneWork";
            this.lblAgentPhoneWork.Text = "Work phone:";
            // 
            // txtAgentPhoneWork
            // 
            this.txtAgentPhoneWork.Location = new System.Drawing.Point(140, 64);
            this.txtAgentPhoneWork.Name = "txtAgentPhoneWork";
            this.txtAgentPhoneWork.Size = new System.Drawing.Size(215, 20);
            this.txtAgentPhoneWork.TabIndex = 2;
            // 
            // lblAgentPhoneMobile
            // 
            this.lblAgentPhoneMobile.AutoSize = true;
            this.lblAgentPhoneMobile.Location = new System.Drawing.Point(12, 93);
            this.lblAgentPhoneMobile.Name = "lblAgentPhoneMobile";
            this.lblAgentPhoneMobile.Text = "Mobile phone:";
            // 
            // txtAgentPhoneMobile
            // 
            this.txtAgentPhoneMobile.Location = new System.Drawing.Point(140, 90);
            this.txtAgentPhoneMobile.Name = "txtAgentPhoneMobile";
            this.txtAgentPhoneMobile.Size = new System.Drawing.Size(215, 20);
            this.txtAgentPhoneMobile.TabIndex = 3;
            // 
            // lblEMail1DisplayName
            // 
            this.lblEMail1DisplayName.AutoSize = true;
            this.lblEMail1DisplayName.Location = new System.Drawing.Point(12, 119);
            this.lblEMail1DisplayName.Name = "lblEMail1DisplayName";
            this.lblEMail1DisplayName.Text = "E-mail display name:";
            // 
            // txtEMail1DisplayName
            // 
            this.txtEMail1DisplayName.Location = new System.Drawing.Point(140, 116);
            this.txtEMail1DisplayName.Name = "txtEMail1DisplayName";
            this.txtEMail1DisplayName.Size = new System.Drawing.Size(215, 20);
            this.txtEMail1DisplayName.TabIndex = 4;
            // 
            // lblAgentOffice
            // 
            this.lblAgentOffice.AutoSize = true;
            this.lblAgentOffice.Location = new System.Drawing.Point(12, 145);
            this.lblAgentOffice.Name = "lblAgentOffice";
            this.lblAgentOffice.Text = "Office:";
            // 
            // txtAgentOffice
            // 
            this.txtAgentOffice.Location = new System.Drawing.Point(140, 142);
            this.txtAgentOffice.Name = "txtAgentOffice";
            this.txtAgentOffice.Size = new System.Drawing.Size(215, 20);
            this.txtAgentOffice.TabIndex = 5;
            // 
            // lblTeamName
            // 
            this.lblTeamName.AutoSize = true;
            this.lblTeamName.Location = new System.Drawing.Point(12, 171);
            this.lblTeamName.Name = "lblTeamName";
            this.lblTeamName.Text = "Team name:";
            // 
            // txtTeamName
            // 
            this.txtTeamName.Location = new System.Drawing.Point(140, 168);
            this.txtTeamName.Name = "txtTeamName";
            this.txtTeamName.Size = new System.Drawing.Size(215, 20);
            this.txtTeamName.TabIndex = 6;
            // 
            // lblSalutation
            // 
            this.lblSalutation.AutoSize = true;
            this.lblSalutation.Location = new System.Drawing.Point(12, 197);
            this.lblSalutation.Name = "lblSalutation";
            this.lblSalutation.Text = "Salutation:";
            // 
            // txtSalutation
            // 
            this.txtSalutation.Location = new System.Drawing.Point(140, 194);
            this.txtSalutation.Name = "txtSalutation";
            this.txtSalutation.Size = new System.Drawing.Size(215, 20);
            this.txtSalutation.TabIndex = 7;
            // 
            // pbPhoto
            // 
            this.pbPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPhoto.Location = new System.Drawing.Point(370, 12);
            this.pbPhoto.Name = "pbPhoto";
            this.pbPhoto.Size = new System.Drawing.Size(150, 150);
            this.pbPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // btnPhoto
            // 
            this.btnPhoto.Location = new System.Drawing.Point(370, 168);
            this.btnPhoto.Name = "btnPhoto";
            this.btnPhoto.Size = new System.Drawing.Size(75, 23);
            this.btnPhoto.TabIndex = 8;
            this.btnPhoto.Text = "Photo...";
            this.btnPhoto.Click += new System.EventHandler(this.BtnPhoto_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbLogo.Location = new System.Drawing.Point(530, 12);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(150, 150);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // btnLogo
            // 
            this.btnLogo.Location = new System.Drawing.Point(530, 168);
            this.btnLogo.Name = "btnLogo";
            this.btnLogo.Size = new System.Drawing.Size(75, 23);
            this.btnLogo.TabIndex = 9;
            this.btnLogo.Text = "Logo...";
            this.btnLogo.Click += new System.EventHandler(this.BtnLogo_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(524, 222);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(605, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // AgentInformationForm
            // 
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(692, 257);
            this.Controls.Add(this.lblAgentName);
            this.Controls.Add(this.txtAgentName);
            this.Controls.Add(this.lblAgentURL2);
            this.Controls.Add(this.txtAgentURL2);
            this.Controls.Add(this.lblAgentPhoneWork);
            this.Controls.Add(this.txtAgentPhoneWork);
            this.Controls.Add(this.lblAgentPhoneMobile);
            this.Controls.Add(this.txtAgentPhoneMobile);
            this.Controls.Add(this.lblEMail1DisplayName);
            this.Controls.Add(this.txtEMail1DisplayName);
            this.Controls.Add(this.lblAgentOffice);
            this.Controls.Add(this.txtAgentOffice);
            this.Controls.Add(this.lblTeamName);
            this.Controls.Add(this.txtTeamName);
            this.Controls.Add(this.lblSalutation);
            this.Controls.Add(this.txtSalutation);
            this.Controls.Add(this.pbPhoto);
            this.Controls.Add(this.btnPhoto);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.btnLogo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AgentInformationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Agent Information";
            ((System.ComponentModel.ISupportInitialize)(this.pbPhoto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblAgentName;
        private System.Windows.Forms.TextBox txtAgentName;
        private System.Windows.Forms.Label lblAgentURL2;
        private System.Windows.Forms.TextBox txtAgentURL2;
        private System.Windows.Forms.Label lblAgentPhoneWork;
        private System.Windows.Forms.TextBox txtAgentPhoneWork;
        private System.Windows.Forms.Label lblAgentPhoneMobile;
        private System.Windows.Forms.TextBox txtAgentPhoneMobile;
        private System.Windows.Forms.Label lblEMail1DisplayName;
        private System.Windows.Forms.TextBox txtEMail1DisplayName;
        private System.Windows.Forms.Label lblAgentOffice;
        private System.Windows.Forms.TextBox txtAgentOffice;
        private System.Windows.Forms.Label lblTeamName;
        private System.Windows.Forms.TextBox txtTeamName;
        private System.Windows.Forms.Label lblSalutation;
        private System.Windows.Forms.TextBox txtSalutation;
        private System.Windows.Forms.PictureBox pbPhoto;
        private System.Windows.Forms.Button btnPhoto;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Button btnLogo;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
