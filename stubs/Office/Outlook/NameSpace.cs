// Stand-in for Microsoft.Office.Interop.Outlook.NameSpace: the session, holding one mailbox store (not a PST) with its
// default folders, its accounts and the host's folder picker.
// Test hooks: StoreID is settable (PstStoreID makes the session a PST store); PickFolderHandler answers PickFolder.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    public partial class NameSpace
    {
        /// <summary>A mailbox (Exchange) store's entry ID: it names EMSMDB.DLL (hex 454D534D44422E444C4C).</summary>
        public const string MailboxStoreID = "0000000038A1BB1005E5101AA1BB08002B2A56C20000454D534D44422E444C4C00000000";

        /// <summary>A personal folders (PST) store's entry ID: it names MSPST.DLL (hex 4D53505354 2E444C4C).</summary>
        public const string PstStoreID = "0000000038A1BB1005E5101AA1BB08002B2A56C200004D535053542E444C4C00000000";

        /// <summary>When set, PickFolder returns its answer instead of showing the folder dialog (tests, scripted runs).</summary>
        public static Func<NameSpace, MAPIFolder> PickFolderHandler;

        private readonly Dictionary<OlDefaultFolders, MAPIFolder> defaultFolders = new Dictionary<OlDefaultFolders, MAPIFolder>();

        internal NameSpace(Application application)
        {
            Application = application;
            StoreID = MailboxStoreID;
            Accounts = new Accounts();
            Accounts.Add("agent@example.com");
            Folders = new Folders(application, null);
            Root = Folders.AddFolder("Mailbox - Agent", OlItemType.olMailItem);
            defaultFolders[OlDefaultFolders.olFolderInbox] = Root.Folders.AddFolder("Inbox", OlItemType.olMailItem);
            defaultFolders[OlDefaultFolders.olFolderOutbox] = Root.Folders.AddFolder("Outbox", OlItemType.olMailItem);
            defaultFolders[OlDefaultFolders.olFolderCalendar] = Root.Folders.AddFolder("Calendar", OlItemType.olAppointmentItem);
            defaultFolders[OlDefaultFolders.olFolderContacts] = Root.Folders.AddFolder("Contacts", OlItemType.olContactItem);
            defaultFolders[OlDefaultFolders.olFolderTasks] = Root.Folders.AddFolder("Tasks", OlItemType.olTaskItem);
        }

        public Application Application { get; private set; }

        /// <summary>The store's entry ID (MailboxStoreID; set PstStoreID to make the session a PST store).</summary>
        public string StoreID { get; set; }

        /// <summary>The top of the mailbox (the parent of the default folders).</summary>
        internal MAPIFolder Root { get; private set; }

        /// <summary>The stores' top folders.</summary>
        public Folders Folders { get; private set; }

        public Accounts Accounts { get; private set; }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            MAPIFolder folder;
            return defaultFolders.TryGetValue(FolderType, out folder) ? folder : null;
        }

        /// <summary>A saved item of the store by EntryID; throws as Outlook does when there is none.</summary>
        public object GetItemFromID(string EntryIDItem, object EntryIDStore = null)
        {
            OutlookItem item = string.IsNullOrEmpty(EntryIDItem) ? null : Root.FindItem(EntryIDItem);
            if (item == null)
            {
                throw new COMException("The operation failed. An object could not be found.");
            }
            return item;
        }

        /// <summary>A folder of the store by EntryID; throws as Outlook does when there is none.</summary>
        public MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null)
        {
            MAPIFolder folder = string.IsNullOrEmpty(EntryIDFolder) ? null : Root.FindFolder(EntryIDFolder);
            if (folder == null)
            {
                throw new COMException("The operation failed. An object could not be found.");
            }
            return folder;
        }

        /// <summary>The host's folder picker: PickFolderHandler's answer when set, otherwise a dialog listing the folders (null on Cancel).</summary>
        public MAPIFolder PickFolder()
        {
            if (PickFolderHandler != null)
            {
                return PickFolderHandler(this);
            }
            using (var dialog = new PickFolderDialog(Root))
            {
                return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.SelectedFolder : null;
            }
        }
    }
}
