/*
 * A sort helper for list views: the caller sets SortColumn and Order, and Compare orders two items
 * by the text in that column.
 */
using System;
using System.Windows.Forms;

namespace REClientManager.Common
{
    /// <summary>
    /// Compares two ListViewItems by the text of the SortColumn sub-item, as numbers when both are numbers.
    /// </summary>
    public class ListViewItemComparer : IListViewColumnSorter
    {
        public ListViewItemComparer()
        {
            // With SortOrder.None, Compare returns 0 for every pair, so nothing is reordered until
            // an order is chosen.
            this.Order = SortOrder.None;
        }

        public int SortColumn { get; set; }

        public SortOrder Order { get; set; }

        public int Compare(object x, object y)
        {
            string textX = ((ListViewItem)x).SubItems[this.SortColumn].Text;
            string textY = ((ListViewItem)y).SubItems[this.SortColumn].Text;
            decimal numberX, numberY;
            // Values compare as numbers only when both texts parse as decimal in the current
            // culture. "9" and "10" give 9 before 10, but "9" and "n/a" fall back to text order.
            int result = decimal.TryParse(textX, out numberX) && decimal.TryParse(textY, out numberY)
                ? numberX.CompareTo(numberY)
                : string.Compare(textX, textY, StringComparison.CurrentCultureIgnoreCase);

            if (this.Order == SortOrder.Descending)
            {
                return -result;
            }

            return this.Order == SortOrder.Ascending ? result : 0;
        }
    }
}
