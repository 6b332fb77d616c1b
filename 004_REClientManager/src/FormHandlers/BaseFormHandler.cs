using System;
using System.Collections.Generic;

using Forms = Microsoft.Vbe.Interop.Forms;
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

        /// <summary>
        /// The form's controls whose Tags (EntryIDs, file paths) are kept in the item's "&lt;control&gt;Tag" fields, so
        /// that they survive a save and a reopen.
        /// </summary>
        protected virtual string[] TaggedControls
        {
            get { return new string[0]; }
        }

        protected virtual Forms.ControlClass TaggedControl(string name)
        {
            return null;
        }

        /// <summary>
        /// Gives the tagged controls their saved Tags, and the client's name box the linked client's EntryID.
        /// </summary>
        protected void RestoreTags(Forms.ControlClass clientName)
        {
            object client = CurrentItem.ItemProperties["AssociatedClient"].Value;
            clientName.Tag = client == null ? null : client.ToString();
            foreach (string name in TaggedControls)
            {
                object tag = CurrentItem.ItemProperties[name + "Tag"].Value;
                TaggedControl(name).Tag = tag == null ? null : tag.ToString();
            }
        }

        /// <summary>
        /// Handler of the item's Write: keeps the tagged controls' Tags in the item.
        /// </summary>
        protected void StoreTags(ref bool cancel)
        {
            foreach (string name in TaggedControls)
            {
                CurrentItem.ItemProperties[name + "Tag"].Value = TaggedControl(name).Tag;
            }
        }

        protected static void FillTemplateCombo(Forms.ComboBox comboBox, List<string> files)
        {
            foreach (string file in files)
            {
                object item = file;
                object index = comboBox.ListCount;
                comboBox.AddItem(ref item, ref index);
            }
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
