// Stand-in for Microsoft.Office.Interop.Outlook.ItemProperties: an item's fields by name. A built-in name reaches the
// item's typed property; any other name is a user-defined field of the item's custom form (handed out on request,
// null until set, or the value UserFieldDefaults gives it).
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public partial class ItemProperties
    {
        /// <summary>
        /// What the published custom forms give a user-defined field before it is set, by field name (e.g. a date field:
        /// OutlookItem.NoDate); a field not listed holds null.
        /// </summary>
        public static readonly Dictionary<string, object> UserFieldDefaults = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private readonly OutlookItem item;

        internal ItemProperties(OutlookItem item)
        {
            this.item = item;
        }

        public ItemProperty this[object Index]
        {
            get { return new ItemProperty(item, Index.ToString()); }
        }
    }
}
