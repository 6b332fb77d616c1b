// Stand-in for mscomctl.ListViewEvents_Event: a list view's events (ListView inherits it: subscribe on the interface).
namespace mscomctl
{
    public partial interface ListViewEvents_Event
    {
        event ListViewEvents_ItemClickEventHandler ItemClick;
    }
}
