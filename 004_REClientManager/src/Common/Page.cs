/*
 * A named page with a list of Tab objects, serialized to XML through plain get/set properties; as
 * a document root its element is Pages.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace REClientManager.Common
{
    [XmlRoot("Pages")]
    public class Page
    {
        private string _name;
        /// <summary>
        /// Null until assigned; no list is created here.
        /// </summary>
        private List<Tab> _tabs;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public List<Tab> Tabs
        {
            get { return _tabs; }
            set { _tabs = value; }
        }

        [XmlIgnore]
        public Page This
        {
            get { return this; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
