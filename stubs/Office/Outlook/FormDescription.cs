// Stand-in for Microsoft.Office.Interop.Outlook.FormDescription: an item's form. Publishing it to a folder makes the
// folder know the form's message class ("IPM.Contact." + Name for a form made from a contact).
namespace Microsoft.Office.Interop.Outlook
{
    public partial class FormDescription
    {
        private readonly OutlookItem item;
        private string name;
        private string publishedClass;

        internal FormDescription(OutlookItem item)
        {
            this.item = item;
        }

        public string Name
        {
            get { return name ?? string.Empty; }
            set { name = value; }
        }

        /// <summary>The item's message class, or the published form's class once published under a name.</summary>
        public string MessageClass
        {
            get { return publishedClass ?? item.MessageClass; }
        }

        public void PublishForm(OlFormRegistry Registry, object Folder = null)
        {
            string baseClass = item.MessageClass.Split('.').Length > 2 ? item.MessageClass.Substring(0, item.MessageClass.LastIndexOf('.')) : item.MessageClass;
            publishedClass = string.IsNullOrEmpty(name) ? item.MessageClass : baseClass + "." + name;
            MAPIFolder folder = Folder as MAPIFolder;
            if (folder != null)
            {
                folder.PublishedForms[MessageClass] = Name;
                folder.PublishedFormFields[MessageClass] = item.FormFields;
            }
        }
    }
}
