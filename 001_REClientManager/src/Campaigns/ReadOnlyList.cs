using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace REClientManager.Campaigns
{
    /// <summary>
    /// A read-only view of a list: it wraps the list without copying it and refuses changes.
    /// </summary>
    public class ReadOnlyList<T> : ReadOnlyCollection<T>
    {
        public ReadOnlyList(List<T> list) : base(list)
        {
        }
    }
}
