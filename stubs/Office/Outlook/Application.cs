// Stand-in for Microsoft.Office.Interop.Outlook.Application: an in-memory Outlook application holding one mailbox
// store, its main window (explorer) and the open item windows (inspectors).
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public partial class Application
    {
        private readonly Explorer explorer;

        public Application()
        {
            Session = new NameSpace(this);
            Inspectors = new Inspectors(this);
            explorer = new Explorer(this);
        }

        public string Version { get; set; } = "16.0.0.18025";

        public NameSpace Session { get; private set; }

        public Inspectors Inspectors { get; private set; }

        public Explorer ActiveExplorer()
        {
            return explorer;
        }

        /// <summary>
        /// A new item from a form template (.oft) for InFolder. The stand-in's template is a text file: the form's message
        /// class on its first line, then one user-defined field a line as "Date<TAB>name", "Number<TAB>name" or "Text<TAB>name" (empty until
        /// set: OutlookItem.NoDate, 0 or ""); a missing template throws, as in Outlook. The item's FormDescription can be named and
        /// published.
        /// </summary>
        public object CreateItemFromTemplate(string TemplatePath, object InFolder = null)
        {
            string[] lines = File.ReadAllLines(TemplatePath);
            var item = new ContactItem(this, (InFolder as MAPIFolder) ?? Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts), lines[0].Trim());
            foreach (string line in lines)
            {
                string[] field = line.Split('\t');
                if (field.Length == 2)
                {
                    item.FormFields[field[1].Trim()] = field[0] == "Date" ? OutlookItem.NoDate : field[0] == "Number" ? (object)0.0 : string.Empty;
                }
            }
            return item;
        }
    }
}
