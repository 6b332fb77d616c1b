using System;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace REClientManager.FormHandlers
{
    /// <summary>
    /// Base of the contact form handlers: keeps the inspector and its contact, and raises InspectorClosed once the
    /// handler is closed (a handler closes itself from Inspector_Close).
    /// </summary>
    internal class BaseFormHandler
    {
        protected const string GeneralCategory = "General";

        private Outlook.InspectorEvents_10_Event inspectorEvents;

        public event EventHandler InspectorClosed;

        public BaseFormHandler()
        {
        }

        protected Outlook.Inspector Inspector { get; private set; }

        protected Outlook.ContactItem CurrentItem { get; private set; }

        public virtual void Init(Outlook.Inspector inspector)
        {
            this.Inspector = inspector;
            this.CurrentItem = inspector.CurrentItem as Outlook.ContactItem;
            this.inspectorEvents = inspector as Outlook.InspectorEvents_10_Event;
            this.inspectorEvents.Close += new Outlook.InspectorEvents_10_CloseEventHandler(Inspector_Close);
        }

        /// <summary>
        /// Executed when the item's inspector closes
        /// </summary>
        protected virtual void Inspector_Close()
        {
        }

        public void Close()
        {
            this.inspectorEvents.Close -= new Outlook.InspectorEvents_10_CloseEventHandler(Inspector_Close);
            if (this.InspectorClosed != null)
            {
                this.InspectorClosed(this, EventArgs.Empty);
            }
        }
    }
}
