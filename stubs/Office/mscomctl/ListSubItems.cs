// Stand-in for mscomctl.ListSubItems: a row's further columns (1-based).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace mscomctl
{
    public partial class ListSubItems : IEnumerable
    {
        private readonly List<ListSubItem> subItems = new List<ListSubItem>();

        public int Count
        {
            get { return subItems.Count; }
        }

        public ListSubItem this[object Index]
        {
            get { return Index is string ? subItems.Find(i => i.Key == (string)Index) : subItems[Convert.ToInt32(Index) - 1]; }
        }

        /// <summary>A new column value at Index (1-based; missing: at the end).</summary>
        public ListSubItem Add(ref object Index, ref object Key, ref object Text, ref object ReportIcon, ref object ToolTipText)
        {
            // ReportIcon and ToolTipText are ignored in this stub, while mscomctl sets the
            // sub-item's icon and tooltip from them.
            var subItem = new ListSubItem
            {
                Key = Key is Missing || Key == null ? null : Key.ToString(),
                Text = Text is Missing || Text == null ? string.Empty : Text.ToString()
            };
            int index = Index is Missing || Index == null ? subItems.Count + 1 : Convert.ToInt32(Index);
            subItems.Insert(Math.Min(Math.Max(index, 1), subItems.Count + 1) - 1, subItem);
            return subItem;
        }

        public IEnumerator GetEnumerator()
        {
            return subItems.ToArray().GetEnumerator();
        }
    }
}
