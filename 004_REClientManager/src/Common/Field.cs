/*
 * Describes one named field for XML serialization: a name, a property string and its PropertyType,
 * stored through plain unchecked get/set properties.
 */
using System.Xml.Serialization;

namespace REClientManager.Common
{
    [XmlRoot("Fields")]
    public class Field
    {
        private string _name;
        private string _property;
        private PropertyType _propertyType;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Property
        {
            get { return _property; }
            set { _property = value; }
        }
        public PropertyType PropertyType
        {
            get { return _propertyType; }
            set { _propertyType = value; }
        }

        /// <summary>
        /// XmlIgnore keeps this getter-only self-reference out of the serialized XML.
        /// </summary>
        [XmlIgnore]
        public Field This
        {
            get { return this; }
        }

        /// <summary>
        /// Returns null when Name was never set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
