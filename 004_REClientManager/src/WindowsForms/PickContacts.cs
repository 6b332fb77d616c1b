/*
 * Fills a contact picker once the form loads, walking every store's folder tree depth-first. Each
 * contact that has an Email1Address becomes a row of name and address. The To and Cc buttons share
 * one handler that appends the selected addresses to the matching text box. The caller can
 * pre-fill To and Cc, show the dialog, and read them back after OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace REClientManager.WindowsForms
{
    /// <summary>
    /// Lists the contacts with an e-mail address from every contacts folder; the To and Cc buttons append
    /// the selected addresses to those lines.
    /// </summary>
    public class PickContacts : Form
    {
        private Outlook.Application application;

        private ListView lvContacts;
        private ColumnHeader chName;
        private ColumnHeader chEmail;
        private Button btnTo;
        private Button btnCc;
        private TextBox txtTo;
        private TextBox txtCc;
        private Button btnOK;
        private Button btnCancel;

        private IContainer components = null;

        public PickContacts(Outlook.Application application)
        {
            InitializeComponent();

            this.application = application;
        }

        /// <summary>
        /// Text set before showing the dialog is kept, and the buttons append after it.
        /// </summary>
        public string To
        {
            get { return this.txtTo.Text; }
            set { this.txtTo.Text = value; }
        }

        public string Cc
        {
            get { return this.txtCc.Text; }
            set { this.txtCc.Text = value; }
        }

        private void PickContacts_Load(object sender, EventArgs e)
        {
            // Session.Folders gives the top folder of each open store. AddContacts descends from
            // there.
            foreach (Outlook.MAPIFolder folder in this.application.Session.Folders)
            {
                this.AddContacts(folder);
            }
        }

        /// <summary>
        /// Subfolders are searched even when this folder holds no contacts, so contact folders
        /// nested under mail folders are found. A contact found in two folders is listed twice.
        /// </summary>
        private void AddContacts(Outlook.MAPIFolder folder)
        {
            if (folder.DefaultItemType == Outlook.OlItemType.olContactItem)
            {
                foreach (object item in folder.Items)
                {
                    Outlook.ContactItem contact = item as Outlook.ContactItem;
                    if (contact != null && !string.IsNullOrEmpty(contact.Email1Address))
                    {
                        this.lvContacts.Items.Add(new ListViewItem(new string[] { contact.FullName, contact.Email1Address }));
                    }
                }
            }

            foreach (Outlook.MAPIFolder subFolder in folder.Folders)
            {
                this.AddContacts(subFolder);
            }
        }

        private void BtnTo_Click(object sender, EventArgs e)
        {
            // Both buttons are wired to this handler, and the sender decides which line receives
            // the addresses.
            TextBox line = sender == this.btnTo ? this.txtTo : this.txtCc;
            foreach (ListViewItem item in this.lvContacts.SelectedItems)
            {
                // Entries end with "; " as the merge field tokens do.
                if (line.Text.Length > 0 && !line.Text.TrimEnd().EndsWith(";"))
                {
                    line.Text += "; ";
                }

                // SubItems[1] is the E-mail column; the Name column is the item's own text, by
                // which the list is sorted.
                line.Text += item.SubItems[1].Text + "; ";
            }
        }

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
            this.lvContacts = new ListView();
            this.chName = new ColumnHeader();
            this.chEmail = new ColumnHeader();
            this.btnTo = new Button();
            this.btnCc = new Button();
            this.txtTo = new TextBox();
            this.txtCc = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lvContacts
            // 
            this.lvContacts.Columns.AddRange(new ColumnHeader[] { this.chName, this.chEmail });
            this.lvContacts.FullRowSelect = true;
            this.lvContacts.HideSelection = false;
            this.lvContacts.Location = new Point(10, 10);
            this.lvContacts.Name = "lvContacts";
            this.lvContacts.Size = new Size(480, 250);
            this.lvContacts.Sorting = SortOrder.Ascending;
            this.lvContacts.TabIndex = 0;
            this.lvContacts.UseCompatibleStateImageBehavior = false;
            this.lvContacts.View = View.Details;
            this.chName.Text = "Name";
            this.chName.Width = 220;
            this.chEmail.Text = "E-mail";
            this.chEmail.Width = 240;
            // 
            // btnTo
            // 
            this.btnTo.Location = new Point(10, 270);
            this.btnTo.Name = "btnTo";
            this.btnTo.Size = new Size(53, 23);
            this.btnTo.TabIndex = 1;
            this.btnTo.Text = "To ->";
            this.btnTo.UseVisualStyleBackColor = true;
            this.btnTo.Click += new EventHandler(this.BtnTo_Click);
            // 
            // txtTo
            // 
            this.txtTo.Location = new Point(70, 271);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new Size(420, 20);
            this.txtTo.TabIndex = 2;
            // 
            // btnCc
            // 
            this.btnCc.Location = new Point(10, 300);
            this.btnCc.Name = "btnCc";
            this.btnCc.Size = new Size(53, 23);
            this.btnCc.TabIndex = 3;
            this.btnCc.Text = "Cc ->";
            this.btnCc.UseVisualStyleBackColor = true;
            this.btnCc.Click += new EventHandler(this.BtnTo_Click);
            // 
            // txtCc
            // 
            this.txtCc.Location = new Point(70, 301);
            this.txtCc.Name = "txtCc";
            this.txtCc.Size = new Size(420, 20);
            this.txtCc.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(334, 335);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(415, 335);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // PickContacts
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(500, 368);
            this.Controls.Add(this.lvContacts);
            this.Controls.Add(this.btnTo);
            this.Controls.Add(this.txtTo);
            this.Controls.Add(this.btnCc);
            this.Controls.Add(this.txtCc);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PickContacts";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Contacts";
            this.Load += new EventHandler(this.PickContacts_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
