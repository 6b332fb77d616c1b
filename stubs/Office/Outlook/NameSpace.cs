// Stand-in for Microsoft.Office.Interop.Outlook: the session, holding a mailbox store (not a PST) with its default folders.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public class NameSpace
    {
        private readonly Dictionary<OlDefaultFolders, MAPIFolder> defaultFolders = new Dictionary<OlDefaultFolders, MAPIFolder>();

        internal NameSpace(Application application)
        {
            Application = application;
            StoreID = "0000000038A1BB1005E5101AA1BB08002B2A56C20000454D534D44422E444C4C00000000";
            Root = new MAPIFolder(application, null, "Mailbox - Agent", OlItemType.olMailItem, StoreID);
            Folders = Root.Folders;
            defaultFolders[OlDefaultFolders.olFolderInbox] = Root.Folders.AddFolder("Inbox", OlItemType.olMailItem);
            defaultFolders[OlDefaultFolders.olFolderOutbox] = Root.Folders.AddFolder("Outbox", OlItemType.olMailItem);
            defaultFolders[OlDefaultFolders.olFolderCalendar] = Root.Folders.AddFolder("Calendar", OlItemType.olAppointmentItem);
            defaultFolders[OlDefaultFolders.olFolderContacts] = Root.Folders.AddFolder("Contacts", OlItemType.olContactItem);
            defaultFolders[OlDefaultFolders.olFolderTasks] = Root.Folders.AddFolder("Tasks", OlItemType.olTaskItem);
        }

        public Application Application { get; private set; }

        /// <summary>The store's entry ID; a mailbox store's ID names EMSMDB.DLL.</summary>
        public string StoreID { get; set; }

        public MAPIFolder Root { get; private set; }

        public Folders Folders { get; private set; }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            MAPIFolder folder;
            return defaultFolders.TryGetValue(folderType, out folder) ? folder : null;
        }
    }
}
