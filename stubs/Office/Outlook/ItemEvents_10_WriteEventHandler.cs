// Stand-in for Microsoft.Office.Interop.Outlook.ItemEvents_10_WriteEventHandler: the handler of an item's Write event, raised by Save before the item is stored.
namespace Microsoft.Office.Interop.Outlook
{
    public delegate void ItemEvents_10_WriteEventHandler(ref bool Cancel);
}
