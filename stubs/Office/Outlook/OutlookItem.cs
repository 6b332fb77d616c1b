// Stand-in for what Outlook's items (ContactItem, MailItem, AppointmentItem, TaskItem) share in
// Microsoft.Office.Interop.Outlook: fields kept in memory, the folder they belong to, EntryID given on the first Save,
// Save/Delete/Display/Close and the item events (ItemEvents_10_Event).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Office.Interop.Outlook
{
    public abstract partial class OutlookItem : ItemEvents_10_Event
    {
        private static int lastEntryID;

        private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private ItemEvents_10_CloseEventHandler close;

        protected OutlookItem(Application application, MAPIFolder parent, string messageClass)
        {
            Application = application;
            Parent = parent;
            MessageClass = messageClass;
            ItemProperties = new ItemProperties(this);
        }

        public event ItemEvents_10_WriteEventHandler Write;

        public event ItemEvents_10_PropertyChangeEventHandler PropertyChange;

        event ItemEvents_10_CloseEventHandler ItemEvents_10_Event.Close
        {
            add { close += value; }
            remove { close -= value; }
        }

        public Application Application { get; private set; }

        public NameSpace Session
        {
            get { return Application.Session; }
        }

        /// <summary>The folder holding the item (the one it is saved to).</summary>
        public MAPIFolder Parent { get; internal set; }

        /// <summary>Null until the item is first saved, as in Outlook.</summary>
        public string EntryID { get; private set; }

        public string MessageClass
        {
            get { return GetString("MessageClass"); }
            set { SetValue("MessageClass", value); }
        }

        public string Subject
        {
            get { return GetString("Subject"); }
            set { SetValue("Subject", value); }
        }

        public string Body
        {
            get { return GetString("Body"); }
            set { SetValue("Body", value); }
        }

        public string Categories
        {
            get { return GetString("Categories"); }
            set { SetValue("Categories", value); }
        }

        public OlImportance Importance
        {
            get { return (OlImportance)GetValue("Importance", OlImportance.olImportanceNormal); }
            set { SetValue("Importance", value); }
        }

        public OlSensitivity Sensitivity
        {
            get { return (OlSensitivity)GetValue("Sensitivity", OlSensitivity.olNormal); }
            set { SetValue("Sensitivity", value); }
        }

        public ItemProperties ItemProperties { get; private set; }

        /// <summary>The open inspector showing the item, if any.</summary>
        internal Inspector Inspector { get; set; }

        /// <summary>Raises Write; unless a handler cancels, stores the item in its folder (EntryID given the first time).</summary>
        public void Save()
        {
            bool cancel = false;
            if (Write != null)
            {
                Write(ref cancel);
            }
            if (cancel)
            {
                return;
            }
            if (string.IsNullOrEmpty(EntryID))
            {
                EntryID = (++lastEntryID).ToString("X8") + Guid.NewGuid().ToString("N").ToUpperInvariant();
            }
            if (Parent != null)
            {
                Parent.Items.Store(this);
            }
        }

        public void Delete()
        {
            if (Parent != null)
            {
                Parent.Items.Remove(this);
            }
        }

        /// <summary>Opens an inspector for the item (or keeps the open one); a new inspector raises Inspectors.NewInspector.</summary>
        public void Display(object Modal = null)
        {
            if (Inspector == null)
            {
                Application.Inspectors.Open(this);
            }
        }

        /// <summary>Closes the item: olSave saves it first; its inspector, if open, closes too.</summary>
        public void Close(OlInspectorClose SaveMode)
        {
            if (Inspector != null)
            {
                Inspector.Close(SaveMode);
                return;
            }
            CloseItem(SaveMode);
        }

        internal bool CloseItem(OlInspectorClose SaveMode)
        {
            bool cancel = false;
            if (close != null)
            {
                close(ref cancel);
            }
            if (cancel)
            {
                return false;
            }
            if (SaveMode == OlInspectorClose.olSave)
            {
                Save();
            }
            return true;
        }

        /// <summary>A built-in field (a public property of the item) by name, or null.</summary>
        internal PropertyInfo BuiltIn(string name)
        {
            PropertyInfo property = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            return property != null && property.GetIndexParameters().Length == 0 ? property : null;
        }

        internal object GetValue(string name, object defaultValue)
        {
            object value;
            return values.TryGetValue(name, out value) ? value : defaultValue;
        }

        internal string GetString(string name)
        {
            return (string)GetValue(name, null) ?? string.Empty;
        }

        internal DateTime GetDate(string name)
        {
            return (DateTime)GetValue(name, NoDate);
        }

        internal void SetValue(string name, object value)
        {
            values[name] = value;
            if (PropertyChange != null)
            {
                PropertyChange(name);
            }
        }

        /// <summary>The user-defined fields of the form the item was made from (a template's): field -> empty value.</summary>
        internal Dictionary<string, object> FormFields { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Outlook's "none" date (4501-01-01).</summary>
        public static readonly DateTime NoDate = new DateTime(4501, 1, 1);
    }
}
