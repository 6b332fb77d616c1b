using System.Collections;
using System.Windows.Forms;

namespace REClientManager.Common
{
    /// <summary>
    /// Compares two ListViewItems by the text of the SortColumn sub-item, ignoring case.
    /// </summary>
    public class ListViewColumnSorter : IListViewColumnSorter
    {
        private CaseInsensitiveComparer objectCompare = new CaseInsensitiveComparer();

        public ListViewColumnSorter()
        {
            this.Order = SortOrder.None;
        }

        public int SortColumn { get; set; }

        public SortOrder Order { get; set; }

        public int Compare(object x, object y)
        {
            int result = this.objectCompare.Compare(((ListViewItem)x).SubItems[this.SortColumn].Text, ((ListViewItem)y).SubItems[this.SortColumn].Text);

            if (this.Order == SortOrder.Descending)
            {
                return -result;
            }

            return this.Order == SortOrder.Ascending ? result : 0;
        }
    }
}
