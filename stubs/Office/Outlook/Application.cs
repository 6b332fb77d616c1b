// Stand-in for Microsoft.Office.Interop.Outlook.Application: an in-memory Outlook application holding one mailbox
// store, its main window (explorer) and the open item windows (inspectors).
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
        /// A new item from a form template (.oft) for InFolder: the stand-in's templates are contact forms, so this is
        /// a contact (IPM.Contact) whose FormDescription can be named and published.
        /// </summary>
        public object CreateItemFromTemplate(string TemplatePath, object InFolder = null)
        {
            return new ContactItem(this, (InFolder as MAPIFolder) ?? Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts), "IPM.Contact");
        }
    }
}
