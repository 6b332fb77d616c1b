using System;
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

        public int CompareTo(object obj)
        {
            return string.CompareOrdinal(this.ComboID, ((ComboValues)obj).ComboID);
        }
    }
}
