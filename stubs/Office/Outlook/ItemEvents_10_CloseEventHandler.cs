// Stand-in for Microsoft.Office.Interop.Outlook.ItemEvents_10_CloseEventHandler: the handler of an item's Close event.
namespace Microsoft.Office.Interop.Outlook
{
    public delegate void ItemEvents_10_CloseEventHandler(ref bool Cancel);
}
