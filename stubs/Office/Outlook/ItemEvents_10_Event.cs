// Stand-in for Microsoft.Office.Interop.Outlook.ItemEvents_10_Event: the events of an item. Items raise Write from
// Save(), PropertyChange when a property is set (typed property or ItemProperties), Close when the item or its
// inspector closes.
namespace Microsoft.Office.Interop.Outlook
{
    public partial interface ItemEvents_10_Event
    {
        event ItemEvents_10_WriteEventHandler Write;

        event ItemEvents_10_PropertyChangeEventHandler PropertyChange;

        event ItemEvents_10_CloseEventHandler Close;
    }
}
