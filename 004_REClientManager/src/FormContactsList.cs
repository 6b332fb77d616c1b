/*
 * Lists every contacts folder of the session in a combo and the chosen folder's contacts below it;
 * on OK it returns the picked contact, its EntryID and the folder's EntryID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace REClientManager
{
    /// <summary>
    /// Picks a contact from any contacts folder of the session.
    /// </summary>
    public partial class FormContactsList : Form
    {
        private Microsoft.Office.Interop.Outlook.Application application;
        /// <summary>
        /// Kept parallel to cboFolders.Items: the folder at index n is the one shown as the nth
        /// combo entry.
        /// </summary>
        private List<MAPIFolder> folders = new List<MAPIFolder>();

        public FormContactsList(Microsoft.Office.Interop.Outlook.Application application)
        {
            InitializeComponent();
            this.application = application;
        }

        public ContactItem SelectedContact { get; private set; }

        public string SelectedContactEntryID { get; private set; }

        public string SelectedFolderEntryID { get; private set; }

        private void FormContactsList_Load(object sender, EventArgs e)
        {
            AddContactFolders(this.application.Session.Folders);
            if (this.cboFolders.Items.Count > 0)
            {
                // Selecting the first entry raises SelectedIndexChanged, which loads that folder's
                // contacts; with no contacts folders the list stays empty.
                this.cboFolders.SelectedIndex = 0;
            }
        }

        private void AddContactFolders(Folders parent)
        {
            foreach (MAPIFolder folder in parent)
            {
                if (folder.DefaultItemType == OlItemType.olContactItem)
                {
                    this.folders.Add(folder);
                    this.cboFolders.Items.Add(folder.FolderPath);
                }
                // Recurses into every subfolder, contacts folder or not, so nested contacts
                // folders are found too, listed in walk order.
                AddContactFolders(folder.Folders);
            }
        }

        private void CboFolders_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rows of the previously chosen folder are dropped before the new folder's contacts
            // are added.
            this.lvContacts.Items.Clear();
            foreach (object item in this.folders[this.cboFolders.SelectedIndex].Items)
            {
                ContactItem contact = item as ContactItem;
                if (contact != null)
                {
                    ListViewItem row = this.lvContacts.Items.Add(contact.FullName);
                    row.SubItems.Add(contact.CompanyName);
                    // The Tag holds the ContactItem itself, which becomes SelectedContact.
                    row.Tag = contact;
                }
            }
        }

        private void FormContactsList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // OK with no row selected cancels the close; the folder EntryID comes from the
                // combo's current index.
                if (this.lvContacts.SelectedItems.Count == 0)
                {
                    e.Cancel = true;
                    return;
                }
                this.SelectedContact = (ContactItem)this.lvContacts.SelectedItems[0].Tag;
                this.SelectedContactEntryID = this.SelectedContact.EntryID;
                this.SelectedFolderEntryID = this.folders[this.cboFolders.SelectedIndex].EntryID;
            }
        }

        private void LvContacts_DoubleClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
