// Stand-in for Microsoft.Office.Interop.Outlook.ItemProperty: one field of an item; Value reads and writes the same
// value as the item's typed property for a built-in name (setting it raises the item's PropertyChange); a user-defined
// field of the published form reads its empty value while unset or set to null, as in Outlook.
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Office.Interop.Outlook
{
    public partial class ItemProperty
    {
        private readonly OutlookItem item;

        internal ItemProperty(OutlookItem item, string name)
        {
            this.item = item;
            Name = name;
        }

        public string Name { get; private set; }

        public object Value
        {
            get
            {
                PropertyInfo builtIn = item.BuiltIn(Name);
                object defaultValue;
                Dictionary<string, object> formFields;
                if (!ItemProperties.UserFieldDefaults.TryGetValue(Name, out defaultValue) && item.Parent != null &&
                    item.Parent.PublishedFormFields.TryGetValue(item.MessageClass, out formFields))
                {
                    formFields.TryGetValue(Name, out defaultValue);
                }
                return builtIn != null ? builtIn.GetValue(item, null) : item.GetValue(Name, defaultValue) ?? defaultValue;
            }
            set
            {
                PropertyInfo builtIn = item.BuiltIn(Name);
                if (builtIn != null)
                {
                    builtIn.SetValue(item, value, null);
                }
                else
                {
                    item.SetValue(Name, value);
                }
            }
        }
    }
}
