using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace REClientManager
{
    /// <summary>
    /// One combo's entry in ComboManager, written as a Combo element; ordered by ComboID.
    /// </summary>
    [XmlType("Combo")]
    public class ComboValues : IComparable
    {
        public string ComboID { get; set; }

        /// <summary>
        /// The combo's value list, in order (ComboHelper).
        /// </summary>
        public List<string> Values { get; set; } = new List<string>();

        public int CompareTo(object obj)
        {
            return string.CompareOrdinal(this.ComboID, ((ComboValues)obj).ComboID);
        }
    }
}
