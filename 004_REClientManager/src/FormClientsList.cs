/*
 * Fills a two-column list with the contacts found in the clients folder and, when the dialog
 * closes with OK, exposes the chosen row's name and EntryID through SelectedClientName and
 * SelectedEntryID.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using REClientManager.Common;

namespace REClientManager
{
    /// <summary>
    /// Picks one of the clients kept in "Contacts - Real Estate".
    /// </summary>
    public partial class FormClientsList : Form
    {
        private Microsoft.Office.Interop.Outlook.Application application;

        public FormClientsList(Microsoft.Office.Interop.Outlook.Application application)
        {
            InitializeComponent();
            this.application = application;
        }

        public string SelectedClientName { get; private set; }

        public string SelectedEntryID { get; private set; }

        private void FormClientsList_Load(object sender, EventArgs e)
        {
            // The Inbox's parent is the top folder of the default store; the clients folder is
            // searched from there.
            MAPIFolder root = this.application.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Parent as MAPIFolder;
            MAPIFolder clientsFolder = Globals.FindClientsFolder(root);
            // With no clients folder the list stays empty, and OK can then never close the dialog.
            if (clientsFolder == null)
            {
                return;
            }
            foreach (object item in clientsFolder.Items)
            {
                ContactItem client = item as ContactItem;
                if (client != null)
                {
                    ListViewItem row = this.lvClients.Items.Add(client.FullName);
                    row.SubItems.Add(client.CompanyName);
                    // The EntryID rides in the row's Tag so closing can return it without going
                    // back to the folder.
                    row.Tag = client.EntryID;
                }
            }
        }

        private void FormClientsList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // OK, by button or double-click, with no row selected cancels the close and keeps
                // the dialog open; Cancel closes without setting either property.
                if (this.lvClients.SelectedItems.Count == 0)
                {
                    e.Cancel = true;
                    return;
                }
                this.SelectedClientName = this.lvClients.SelectedItems[0].Text;
                this.SelectedEntryID = (string)this.lvClients.SelectedItems[0].Tag;
            }
        }

        private void LvClients_DoubleClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
