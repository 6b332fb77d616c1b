// Replacement for Enterprise Library Common (configuration sources and the object factory) as Log.cs uses it.
using System;
using System.Configuration;
using System.IO;
using System.Xml;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    public interface IConfigurationSource
    {
        /// <summary>The log file named by the first listener of the loggingConfiguration section.</summary>
        string GetLogFileName();
    }

    /// <summary>
    /// Reads a .config file: loggingConfiguration/listeners/add/@fileName names the log file, a relative
    /// name being taken from the config file's folder.
    /// </summary>
    public partial class FileConfigurationSource : IConfigurationSource
    {
        private readonly string configurationFilepath;

        public FileConfigurationSource(string configurationFilepath)
        {
            this.configurationFilepath = configurationFilepath;
        }

        public string GetLogFileName()
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(this.configurationFilepath);
                XmlAttribute fileName = (XmlAttribute)document.SelectSingleNode("/configuration/loggingConfiguration/listeners/add/@fileName");
                if (fileName == null)
                {
                    throw new ConfigurationErrorsException("No log file named in " + this.configurationFilepath);
                }
                string path = Environment.ExpandEnvironmentVariables(fileName.Value).Replace('\\', Path.DirectorySeparatorChar);
                return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(this.configurationFilepath)), path);
            }
            catch (ConfigurationErrorsException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ConfigurationErrorsException(e.Message, e);
            }
        }
    }

    public static partial class EnterpriseLibraryFactory
    {
        public static T BuildUp<T>() where T : new()
        {
            return new T();
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder
{
    /// <summary>
    /// Log.cs imports this namespace; nothing of it is used, and a namespace needs a type to exist.
    /// </summary>
    internal static class ObjectBuilderNamespace
    {
    }
}
