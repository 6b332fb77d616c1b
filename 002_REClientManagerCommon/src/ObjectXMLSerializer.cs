using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace REClientManager.Common
{
    /// <summary>
    /// Loads and saves an object of type T as an XML document (XmlSerializer) or in binary form
    /// (BinaryFormatter). A missing file or folder throws FileNotFoundException or
    /// DirectoryNotFoundException; a binary file naming a type other than the program's own and the
    /// plain values and lists they hold throws SerializationException.
    /// </summary>
    public static class ObjectXMLSerializer<T> where T : class
    {
        public static T Load(string path, SerializedFormat serializedFormat)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                if (serializedFormat == SerializedFormat.Binary)
                    return (T)new BinaryFormatter { Binder = new OwnTypesBinder() }.Deserialize(stream);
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

        // A binary file may come from outside (a campaign template): only the program's own types and the
        // plain values and lists they hold are built from it.
        private sealed class OwnTypesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, true);
                if (!IsAllowed(type))
                    throw new SerializationException("Type not allowed in this file: " + type.FullName);
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                if (type.IsGenericType)
                    return (type.GetGenericTypeDefinition() == typeof(List<>) || type.GetGenericTypeDefinition() == typeof(Nullable<>))
                        && type.GetGenericArguments().All(IsAllowed);
                string assembly = type.Assembly.GetName().Name;
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                    || type == typeof(TimeSpan) || type == typeof(Guid) || assembly.StartsWith("REClientManager") || assembly == "RECMOutlookIO";
            }
        }
    }
}
