// Stand-in for mscomctl.ListItems: a list view's rows (1-based; each key unique).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace mscomctl
{
    public partial class ListItems : IEnumerable
    {
        private readonly List<ListItem> items = new List<ListItem>();

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>A row by 1-based index or by key.</summary>
        public ListItem this[object Index]
        {
            // A key that is not in the list gives null in this stub, whereas mscomctl raises an
            // element-not-found error.
            get { return Index is string ? items.Find(i => i.Key == (string)Index) : items[Convert.ToInt32(Index) - 1]; }
        }

        /// <summary>A new row at Index (1-based; missing: at the end) with Key and Text; a key already used throws.</summary>
        public ListItem Add(ref object Index, ref object Key, ref object Text, ref object Icon, ref object SmallIcon)
        {
            string key = Given(Key) == null ? null : Key.ToString();
            if (key != null && items.Exists(i => i.Key == key))
            {
                throw new ArgumentException("Key is not unique in collection");
            }
            // Icon and SmallIcon are ignored here, while mscomctl sets the row's icons from them.
            var item = new ListItem(this, key, Given(Text) == null ? string.Empty : Text.ToString());
            if (Given(Index) != null && Convert.ToInt32(Index) >= 1 && Convert.ToInt32(Index) <= items.Count)
            {
                items.Insert(Convert.ToInt32(Index) - 1, item);
            }
            else
            {
                items.Add(item);
            }
            return item;
        }

        public void Remove(ref object Index)
        {
            items.Remove(this[Index]);
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }

        internal int IndexOf(ListItem item)
        {
            return items.IndexOf(item) + 1;
        }

        internal ListItem Selected()
        {
            return items.Find(i => i.Selected);
        }

        internal void Select(ListItem item)
        {
            foreach (ListItem i in items)
            {
                i.Selected = i == item;
            }
        }

        private static object Given(object value)
        {
            return value is Missing ? null : value;
        }
    }
}
