// Stand-in for Microsoft.Office.Interop.Outlook.Folders: the sub-folders of a folder (1-based, as Outlook's collections).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public partial class Folders : IEnumerable
    {
        private readonly List<MAPIFolder> folders = new List<MAPIFolder>();
        private readonly Application application;
        private readonly MAPIFolder owner;

        internal Folders(Application application, MAPIFolder owner)
        {
            this.application = application;
            this.owner = owner;
        }

        public int Count
        {
            get { return folders.Count; }
        }

        /// <summary>A sub-folder by 1-based index or by name.</summary>
        public MAPIFolder this[object Index]
        {
            // A name that matches no sub-folder gives null here, where Outlook throws; the match
            // here is also exact and case-sensitive.
            get { return Index is string ? folders.Find(f => f.Name == (string)Index) : folders[(int)Index - 1]; }
        }

        /// <summary>A new sub-folder; Type (an OlDefaultFolders value) gives the kind of items it holds, mail by default.</summary>
        public MAPIFolder Add(string Name, object Type = null)
        {
            OlItemType itemType = OlItemType.olMailItem;
            if (Type is OlDefaultFolders)
            {
                switch ((OlDefaultFolders)Type)
                {
                    case OlDefaultFolders.olFolderContacts:
                        itemType = OlItemType.olContactItem;
                        break;
                    case OlDefaultFolders.olFolderCalendar:
                        itemType = OlItemType.olAppointmentItem;
                        break;
                    case OlDefaultFolders.olFolderTasks:
                        itemType = OlItemType.olTaskItem;
                        break;
                }
            }
            return AddFolder(Name, itemType);
        }

        public IEnumerator GetEnumerator()
        {
            return folders.ToArray().GetEnumerator();
        }

        internal MAPIFolder AddFolder(string name, OlItemType itemType)
        {
            var folder = new MAPIFolder(application, owner, name, itemType);
            // A duplicate name is added as a second folder here, where Outlook refuses it.
            folders.Add(folder);
            return folder;
        }
    }
}
