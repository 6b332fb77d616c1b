// Stand-in for mscomctl.ListItem: a list view row with its sub-items (the report view's further columns).
namespace mscomctl
{
    public partial class ListItem
    {
        private readonly ListItems owner;

        internal ListItem(ListItems owner, string key, string text)
        {
            this.owner = owner;
            Key = key;
            Text = text;
            ListSubItems = new ListSubItems();
        }

        public string Key { get; set; }

        public string Text { get; set; }

        public object Tag { get; set; }

        public bool Selected { get; set; }

        /// <summary>The 1-based position in the list.</summary>
        public int Index
        {
            get { return owner.IndexOf(this); }
        }

        public ListSubItems ListSubItems { get; private set; }
    }
}
