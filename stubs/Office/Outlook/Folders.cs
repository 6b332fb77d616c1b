// Stand-in for Microsoft.Office.Interop.Outlook: the sub-folders of a folder.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public class Folders : IEnumerable
    {
        private readonly List<MAPIFolder> folders = new List<MAPIFolder>();
        private readonly MAPIFolder owner;

        internal Folders(MAPIFolder owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return folders.Count; }
        }

        internal MAPIFolder AddFolder(string name, OlItemType itemType)
        {
            var folder = new MAPIFolder(owner.Application, owner, name, itemType, owner.StoreID);
            folders.Add(folder);
            return folder;
        }

        public IEnumerator GetEnumerator()
        {
            return folders.ToArray().GetEnumerator();
        }
    }
}
