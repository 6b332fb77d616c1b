// Stand-in for Microsoft.Office.Interop.Outlook.Inspector: the window showing an item, with the pages of its custom
// form. Close(OlInspectorClose) closes it as the user would: it raises the item's Close, then the inspector's Close
// event (subscribe with ((InspectorEvents_10_Event)inspector).Close += ..., as with the real interop).
namespace Microsoft.Office.Interop.Outlook
{
    public partial class Inspector : InspectorEvents_10_Event
    {
        private InspectorEvents_10_CloseEventHandler close;

        internal Inspector(Application application, OutlookItem item)
        {
            Application = application;
            CurrentItem = item;
            ModifiedFormPages = new Pages();
        }

        event InspectorEvents_10_CloseEventHandler InspectorEvents_10_Event.Close
        {
            add { close += value; }
            remove { close -= value; }
        }

        public Application Application { get; private set; }

        public object CurrentItem { get; private set; }

        /// <summary>The custom form's pages (each a Microsoft.Vbe.Interop.Forms.UserForm), by name.</summary>
        public Pages ModifiedFormPages { get; private set; }

        /// <summary>Closes the window: olSave saves the item; a handler of the item's Close may cancel.</summary>
        public void Close(OlInspectorClose SaveMode)
        {
            var item = (OutlookItem)CurrentItem;
            if (!item.CloseItem(SaveMode))
            {
                return;
            }
            item.Inspector = null;
            Application.Inspectors.Closed(this);
            if (close != null)
            {
                close();
            }
        }
    }
}
