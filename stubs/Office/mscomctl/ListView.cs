// Stand-in for mscomctl.ListView: the ActiveX list view on a custom form page. A page's control
// (Microsoft.Vbe.Interop.Forms.ControlClass, from Controls._GetItemByName) serves it: cast it to ListView.
namespace mscomctl
{
    public partial interface ListView : ListViewEvents_Event
    {
        ListItems ListItems { get; }

        ListItem SelectedItem { get; set; }
    }
}
