// Stand-in for Microsoft.Office.Interop.Outlook.ItemEvents_10_PropertyChangeEventHandler: the handler of an item's PropertyChange event, raised when a property is set.
namespace Microsoft.Office.Interop.Outlook
{
    public delegate void ItemEvents_10_PropertyChangeEventHandler(string Name);
}
