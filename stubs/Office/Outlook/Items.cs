// Stand-in for Microsoft.Office.Interop.Outlook.Items: the items saved in a folder (1-based, as Outlook's collections).
// Add makes a new item for the folder, which joins the collection when it is saved.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public partial class Items : IEnumerable
    {
        private readonly List<OutlookItem> items = new List<OutlookItem>();
        private readonly MAPIFolder folder;

        internal Items(MAPIFolder folder)
        {
            this.folder = folder;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public object this[object Index]
        {
            get { return items[(int)Index - 1]; }
        }

        /// <summary>
        /// A new item: Type is a message class ("IPM.Contact.RECMClients") or an OlItemType; without it the folder's
        /// default message class (set through AddinExpress.MAPI) or its default item type decides.
        /// </summary>
        public object Add(object Type = null)
        {
            string messageClass = Type as string;
            if (Type is OlItemType)
            {
                messageClass = MessageClassOf((OlItemType)Type);
            }
            else if (messageClass == null)
            {
                messageClass = folder.DefaultMessageClass ?? MessageClassOf(folder.DefaultItemType);
            }
            return Create(folder.Application, folder, messageClass);
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }

        internal void Store(OutlookItem item)
        {
            if (!items.Contains(item))
            {
                items.Add(item);
            }
        }

        internal void Remove(OutlookItem item)
        {
            items.Remove(item);
        }

        internal OutlookItem Find(string entryID)
        {
            return items.Find(i => i.EntryID == entryID);
        }

        internal static string MessageClassOf(OlItemType itemType)
        {
            switch (itemType)
            {
                case OlItemType.olContactItem:
                    return "IPM.Contact";
                case OlItemType.olAppointmentItem:
                    return "IPM.Appointment";
                case OlItemType.olTaskItem:
                    return "IPM.Task";
                default:
                    return "IPM.Note";
            }
        }

        /// <summary>The item object for a message class: IPM.Contact*, IPM.Appointment*, IPM.Task*, otherwise a mail item.</summary>
        internal static OutlookItem Create(Application application, MAPIFolder folder, string messageClass)
        {
            if (messageClass.StartsWith("IPM.Contact", StringComparison.OrdinalIgnoreCase))
            {
                return new ContactItem(application, folder, messageClass);
            }
            if (messageClass.StartsWith("IPM.Appointment", StringComparison.OrdinalIgnoreCase))
            {
                return new AppointmentItem(application, folder, messageClass);
            }
            if (messageClass.StartsWith("IPM.Task", StringComparison.OrdinalIgnoreCase))
            {
                return new TaskItem(application, folder, messageClass);
            }
            return new MailItem(application, folder, messageClass);
        }
    }
}
