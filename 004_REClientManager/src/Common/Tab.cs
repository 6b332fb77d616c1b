/*
 * Describes a named tab that holds a list of Field objects and a default flag, shaped for
 * XmlSerializer with a root element named Tabs.
 */
#region

using System.Collections.Generic;
using System.Xml.Serialization;

#endregion

namespace REClientManager.Common
{
    [XmlRoot("Tabs")]
    public class Tab
    {
        #region  Public

        public string Name { get; set; }

        public bool IsDefault { get; set; }

        public List<Field> Fields { get; set; }

        /// <summary>
        /// XmlIgnore keeps this self-reference out of serialization.
        /// </summary>
        [XmlIgnore]
        public Tab This
        {
            get
            {
                return this;
            }
        }

        #endregion

        #region  Methods

        public override string ToString()
        {
            return Name;
        }

        #endregion
    }
}
