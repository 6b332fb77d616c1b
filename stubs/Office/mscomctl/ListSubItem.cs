// Stand-in for mscomctl.ListSubItem: one further column value of a list view row.
namespace mscomctl
{
    public partial class ListSubItem
    {
        public string Key { get; set; }

        public string Text { get; set; }
    }
}
