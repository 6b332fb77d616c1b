// Stand-in for Microsoft.Office.Interop.Outlook.ItemProperties: an item's fields by name. A built-in name reaches the
// item's typed property; any other name is a user-defined field of the item's custom form (handed out on request,
// null until set).
namespace Microsoft.Office.Interop.Outlook
{
    public partial class ItemProperties
    {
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
