/*
 * Dialog that makes the user choose where the RECM folders are placed. Each button stores a
 * RECMFoldersLocation in Result and closes the form, while the FormClosing handler cancels user
 * closes until a choice exists. Result starts as NotSelected, so after the form closes a caller
 * can tell whether a location was picked.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using REClientManager.Common;

#endregion

namespace REClientManager.WindowsForms
{
    public class InstallLocationChouser : Form
    {
        #region  Fields

        private Label lblNote;
        private Button btnPersonalFolders;
        private Button btnContacts;
        private Label label1;
        private IContainer components = null;

        #endregion

        #region  Constructors and Destructors

        public InstallLocationChouser()
        {
            InitializeComponent();
            // Set after InitializeComponent; the closing handler treats NotSelected as meaning no
            // choice yet.
            Result = RECMFoldersLocation.NotSelected;
        }

        #endregion

        #region  Public

        public RECMFoldersLocation Result { get; private set; }

        #endregion

        #region  Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void BtnPersonalFolders_Click(object sender, EventArgs e)
        {
            // Set before Close so the FormClosing check sees a choice and lets the close go
            // through.
            Result = RECMFoldersLocation.PublicFolders;
            Close();
        }

        private void BtnContacts_Click(object sender, EventArgs e)
        {
            Result = RECMFoldersLocation.ContactsFolder;
            Close();
        }

        private void InstallLocationChouser_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While Result is still NotSelected a close by the user is cancelled, so the dialog
            // stays open until a button sets a location; Windows' shutdown or an exit still closes it.
            if (Result == RECMFoldersLocation.NotSelected && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// ControlBox is false, so the title bar shows no close box; both buttons share TabIndex 1.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InstallLocationChouser));
            lblNote = new Label();
            btnPersonalFolders = new Button();
            btnContacts = new Button();
            label1 = new Label();
            SuspendLayout();
            //
            // lblNote
            //
            lblNote.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblNote.Location = new Point(12, 9);
            lblNote.Name = "lblNote";
            lblNote.Size = new Size(351, 71);
            lblNote.TabIndex = 0;
            lblNote.Text = resources.GetString("lblNote.Text");
            //
            // btnPersonalFolders
            //
            btnPersonalFolders.Location = new Point(94, 83);
            btnPersonalFolders.Name = "btnPersonalFolders";
            btnPersonalFolders.Size = new Size(97, 23);
            btnPersonalFolders.TabIndex = 1;
            btnPersonalFolders.Text = "Personal Folders";
            btnPersonalFolders.UseVisualStyleBackColor = true;
            btnPersonalFolders.Click += BtnPersonalFolders_Click;
            //
            // btnContacts
            //
            btnContacts.Location = new Point(197, 83);
            btnContacts.Name = "btnContacts";
            btnContacts.Size = new Size(97, 23);
            btnContacts.TabIndex = 1;
            btnContacts.Text = "Contacts Folder";
            btnContacts.UseVisualStyleBackColor = true;
            btnContacts.Click += BtnContacts_Click;
            //
            // label1
            //
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label1.ForeColor = Color.Red;
            label1.Location = new Point(12, 109);
            label1.Name = "label1";
            label1.Size = new Size(351, 40);
            label1.TabIndex = 2;
            label1.Text = "Note: You can move the  RECM folders (Contacts - Real Estate) after installation. Simply drag and drop it to your desired location (See website for additional instructions.)";
            //
            // InstallLocationChouser
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(388, 158);
            ControlBox = false;
            Controls.Add(label1);
            Controls.Add(btnContacts);
            Controls.Add(btnPersonalFolders);
            Controls.Add(lblNote);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "InstallLocationChouser";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Choose where to install RECM folders";
            FormClosing += InstallLocationChouser_FormClosing;
            ResumeLayout(false);
        }

        #endregion
    }
}
