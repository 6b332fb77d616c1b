/*
 * Moves the user's RECM data into freshly made folders after an upgrade. BtnMigrate_Click renames
 * the old Clients folder, saves its Listings and Purchases entry IDs as migration IDs, and clears
 * the current IDs. It then has the Outlook wrapper create new folders, finds them again from the
 * same root, and moves contact items across with MoveItems. Whether or not old folders were found,
 * it clears the MigrationScheduled flag and closes with OK.
 */
using System;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using OutlookIO.OutlookWrapper;
using REClientManager.Common;

namespace REClientManager.WindowsForms
{
    /// <summary>
    /// After a new version: the RECM folders are made again with the new forms and the items of the old ones moved into them.
    /// </summary>
    public partial class MigrationForm : Form
    {
        private Outlook.Application application;
        private OutlookApplication outlookApplication;

        public MigrationForm(Outlook.Application application, OutlookApplication outlookApplication)
        {
            InitializeComponent();
            this.application = application;
            this.outlookApplication = outlookApplication;
        }

        private void BtnMigrate_Click(object sender, EventArgs e)
        {
            // Parent returns an object, hence the cast. The Inbox's parent is the top of the
            // default store's folder tree, which is where the Clients folder is searched.
            Outlook.MAPIFolder rootIpmSubtree = (Outlook.MAPIFolder)this.application.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Parent;
            Outlook.MAPIFolder oldClients = Globals.FindClientsFolderNoError(rootIpmSubtree);
            if (oldClients != null)
            {
                Outlook.MAPIFolder oldListings = Globals.FindListingsFolderNoError(oldClients);
                Outlook.MAPIFolder oldPurchases = Globals.FindPurchasesFolderNoError(oldClients);

                // The old folders are renamed and forgotten, so that CreateRECMFolders2 makes new ones with the new forms.
                oldClients.Name = oldClients.Name + " (old version)";
                // The migration IDs keep the old folders reachable once the current IDs are
                // cleared. A missing Listings or Purchases folder is stored as null.
                Configuration.AppConfiguration.ClientsFolderEntryIDMigration = oldClients.EntryID;
                Configuration.AppConfiguration.ListingsFolderEntryIDMigration = oldListings == null ? null : oldListings.EntryID;
                Configuration.AppConfiguration.PurchasesFolderEntryIDMigration = oldPurchases == null ? null : oldPurchases.EntryID;
                Configuration.AppConfiguration.ClientsFolderEntryID = null;
                Configuration.AppConfiguration.ListingsFolderEntryID = null;
                Configuration.AppConfiguration.PurchasesFolderEntryID = null;
                Configuration.Save();

                this.outlookApplication.CreateRECMFolders2(false);

                // This is the folder CreateRECMFolders2 just made. The Listings and Purchases
                // lookups below search inside it.
                Outlook.MAPIFolder newClients = Globals.FindClientsFolderNoError(rootIpmSubtree);
                this.MoveItems(oldClients, newClients);
                this.MoveItems(oldListings, Globals.FindListingsFolderNoError(newClients));
                this.MoveItems(oldPurchases, Globals.FindPurchasesFolderNoError(newClients));
            }

            // This step runs even when no old Clients folder exists, so the scheduled migration is
            // not offered again.
            Configuration.Load();
            Configuration.AppConfiguration.MigrationScheduled = "0";
            Configuration.Save();
            // Cancel leaves the folders and configuration untouched and returns Cancel to the
            // caller.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void MoveItems(Outlook.MAPIFolder source, Outlook.MAPIFolder target)
        {
            // Handles an old Listings or Purchases folder that did not exist, or a new folder that
            // was not found.
            if (source == null || target == null)
            {
                return;
            }

            // From the last item back, as each move shortens the source's items.
            for (int i = source.Items.Count; i >= 1; i--)
            {
                // Items that are not contacts give null here and stay in the old folder.
                Outlook.ContactItem contact = source.Items[i] as Outlook.ContactItem;
                if (contact != null)
                {
                    contact.Move(target);
                }
            }
        }
    }
}
