// Stand-in for mscomctl.ListViewEvents_ItemClickEventHandler: the handler of a list view's ItemClick (raised by
// Microsoft.Vbe.Interop.Forms.ControlClass.FireItemClick).
namespace mscomctl
{
    public delegate void ListViewEvents_ItemClickEventHandler(ListItem Item);
}
