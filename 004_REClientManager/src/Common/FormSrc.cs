using System.Collections.Generic;
using System.Xml.Serialization;

namespace REClientManager.Common
{
    /// <summary>
    /// The source fields of one RECM form (pages, tabs, fields) that merge fields are mapped to;
    /// read from the DD* texts of Properties.Resources.
    /// </summary>
    [XmlRoot("FormSrc")]
    public class FormSrc
    {
        public List<Page> Pages { get; set; }
    }
}
