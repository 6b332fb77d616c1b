using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace REClientManager.Common
{
    /// <summary>
    /// Loads and saves an object of type T as an XML document (XmlSerializer) or in binary form
    /// (BinaryFormatter). A missing file or folder throws FileNotFoundException or
    /// DirectoryNotFoundException.
    /// </summary>
    public static class ObjectXMLSerializer<T> where T : class
    {
        public static T Load(string path, SerializedFormat serializedFormat)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                if (serializedFormat == SerializedFormat.Binary)
                    return (T)new BinaryFormatter().Deserialize(stream);
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public static void Save(T serializableObject, string path, SerializedFormat serializedFormat)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                if (serializedFormat == SerializedFormat.Binary)
                    new BinaryFormatter().Serialize(stream, serializableObject);
                else
                    new XmlSerializer(typeof(T)).Serialize(stream, serializableObject);
            }
        }

        /// <summary>
        /// Reads the object from XML text.
        /// </summary>
        public static T Load(string xmlText)
        {
            using (StringReader reader = new StringReader(xmlText))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>
        /// Writes the object as XML text.
        /// </summary>
        public static string Save(T serializableObject)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, serializableObject);
                return writer.ToString();
            }
        }
    }
}
