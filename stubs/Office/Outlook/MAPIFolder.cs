// Stand-in for Microsoft.Office.Interop.Outlook: a folder of the in-memory store.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    public class MAPIFolder
    {
        internal MAPIFolder(Application application, MAPIFolder parent, string name, OlItemType defaultItemType, string storeID)
        {
            Application = application;
            Parent = parent;
            Name = name;
            DefaultItemType = defaultItemType;
            StoreID = storeID;
            EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
            Folders = new Folders(this);
        }

        public Application Application { get; private set; }

        public object Parent { get; private set; }

        public string Name { get; set; }

        public string EntryID { get; private set; }

        public string StoreID { get; private set; }

        public OlItemType DefaultItemType { get; private set; }

        public Folders Folders { get; private set; }

        public string Description { get; set; }

        public bool ShowAsOutlookAB { get; set; }

        public string FolderPath
        {
            get
            {
                var parent = Parent as MAPIFolder;
                return (parent == null ? @"\" : parent.FolderPath) + @"\" + Name;
            }
        }

        public string FullFolderPath
        {
            get { return FolderPath; }
        }
    }
}
