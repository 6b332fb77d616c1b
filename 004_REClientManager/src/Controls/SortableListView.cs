using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using REClientManager.Common;

namespace REClientManager.Controls
{
    /// <summary>
    /// A ListView sorted by column on demand or by a column click. The sort is stable, so sorting by one
    /// column after another keeps the earlier order among equal rows. Rows added later stay where they are.
    /// </summary>
    public class SortableListView : ListView
    {
        private IListViewColumnSorter sorter;

        public void Init(IListViewColumnSorter sorter)
        {
            this.sorter = sorter;
            this.ColumnClick += new ColumnClickEventHandler(this.SortableListView_ColumnClick);
        }

        public void Sort(int column, SortOrder order)
        {
            this.sorter.SortColumn = column;
            this.sorter.Order = order;

            ListViewItem[] items = new ListViewItem[this.Items.Count];
            this.Items.CopyTo(items, 0);
            ListViewItem[] sorted = items.OrderBy(i => (object)i, Comparer<object>.Create(this.sorter.Compare)).ToArray();

            this.BeginUpdate();
            this.Items.Clear();
            this.Items.AddRange(sorted);
            this.EndUpdate();
        }

        /// <summary>
        /// Sorts ascending by a new column; the same column again reverses the order.
        /// </summary>
        public void Sort(int column)
        {
            SortOrder order = SortOrder.Ascending;
            if (column == this.sorter.SortColumn && this.sorter.Order == SortOrder.Ascending)
            {
                order = SortOrder.Descending;
            }

            this.Sort(column, order);
        }

        private void SortableListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            this.Sort(e.Column);
        }
    }
}
