// Stand-in for Microsoft.Office.Interop.Outlook.MAPIFolder: a folder of the in-memory store, with its items, sub-folders,
// published forms and default message class for new items.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public partial class MAPIFolder
    {
        internal MAPIFolder(Application application, MAPIFolder parent, string name, OlItemType defaultItemType)
        {
            Application = application;
            Parent = parent;
            Name = name;
            DefaultItemType = defaultItemType;
            EntryID = "00000000" + Guid.NewGuid().ToString("N").ToUpperInvariant();
            Folders = new Folders(application, this);
            Items = new Items(this);
            PublishedForms = new Dictionary<string, string>();
            PublishedFormFields = new Dictionary<string, Dictionary<string, object>>();
        }

        public Application Application { get; private set; }

        /// <summary>The folder above (null for the top of the store).</summary>
        public MAPIFolder Parent { get; private set; }

        public string Name { get; set; }

        public string EntryID { get; private set; }

        /// <summary>The entry ID of the session's store.</summary>
        public string StoreID
        {
            get { return Application.Session.StoreID; }
        }

        public OlItemType DefaultItemType { get; private set; }

        public Folders Folders { get; private set; }

        public Items Items { get; private set; }

        public string Description { get; set; }

        public bool ShowAsOutlookAB { get; set; }

        public string FolderPath
        {
            get { return (Parent == null ? @"\" : Parent.FolderPath) + @"\" + Name; }
        }

        public string FullFolderPath
        {
            get { return FolderPath; }
        }

        /// <summary>The message class of a new item added without one (MAPI's PR_DEF_POST_MSGCLASS); null: by DefaultItemType.</summary>
        public string DefaultMessageClass { get; set; }

        /// <summary>The display name of the folder's default form (MAPI's PR_DEF_POST_DISPLAYNAME).</summary>
        public string DefaultFormDisplayName { get; set; }

        /// <summary>The forms published to the folder: message class -> form name.</summary>
        public Dictionary<string, string> PublishedForms { get; private set; }

        /// <summary>The user-defined fields of the forms published to the folder: message class -> field -> empty value.</summary>
        public Dictionary<string, Dictionary<string, object>> PublishedFormFields { get; private set; }

        internal OutlookItem FindItem(string entryID)
        {
            OutlookItem item = Items.Find(entryID);
            foreach (MAPIFolder folder in Folders)
            {
                item = item ?? folder.FindItem(entryID);
            }
            return item;
        }

        internal MAPIFolder FindFolder(string entryID)
        {
            if (EntryID == entryID)
            {
                return this;
            }
            foreach (MAPIFolder folder in Folders)
            {
                MAPIFolder found = folder.FindFolder(entryID);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
