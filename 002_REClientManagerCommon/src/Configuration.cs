/*
 * Keeps the application's settings in one shared static instance that is read from and written to
 * an XML file under the machine-wide application data folder. Load must run first: it fills
 * AppConfiguration from the file, or creates the folder and a default file if there is none. Save
 * writes the current instance back to the same path. The settings are all plain strings exposed as
 * XML elements; IsLoggingEnabled is the only member here that interprets one.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Xml.Serialization;

namespace REClientManager.Common
{
    /// <summary>
    /// Handles the Configuration Settable Values
    /// </summary>
    [XmlRoot("Configuration")]
    public class Configuration
    {
        #region Variables

        /// <summary>
        /// Shared by the whole process and null until Load or a caller assigns it, so reading
        /// settings before Load returns null.
        /// </summary>
        private static Configuration appConfiguration = null;
        private string mlsURL = null;
        private string value = null;
        private string value2 = null;
        private string value3 = null;
        private string value4 = null;
        private string clientsFolderEntryID = null;
        private string listingsFolderEntryID = null;
        private string purchasesFolderEntryID = null;
        private string clientsFolderEntryIDMigration = null;
        private string listingsFolderEntryIDMigration = null;
        private string purchasesFolderEntryIDMigration = null;
        /// <summary>
        /// These flags and version numbers are kept as strings so they round-trip through the XML
        /// unchanged; nothing in this class parses them except LoggingEnabled.
        /// </summary>
        private string migrationScheduled = null;
        private string currentMajorVersion = null;
        private string currentMinorVersion = null;
        private string newVersionInstalled = null;
        private string loggingEnabled = null;
        #endregion

        #region Constructors

        public Configuration()
        {
            // The default search address contains a {0} format placeholder, so whoever uses it
            // must supply one value to fill it.
            this.MLSURL = "http://www.realtor.com/search/searchresults.aspx?mlslid={0}";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Assigning a new instance here changes what every later reader sees and what Save writes.
        /// </summary>
        public static Configuration AppConfiguration
        {
            get { return Configuration.appConfiguration; }
            set { Configuration.appConfiguration = value; }
        }

        [XmlElement]
        public string MLSURL
        {
            get { return this.mlsURL; }
            set { this.mlsURL = value; }
        }

        [XmlElement]
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        [XmlElement]
        public string Value2
        {
            get { return this.value2; }
            set { this.value2 = value; }
        }

        [XmlElement]
        public string Value3
        {
            get { return this.value3; }
            set { this.value3 = value; }
        }

        [XmlElement]
        public string Value4
        {
            get { return this.value4; }
            set { this.value4 = value; }
        }

        [XmlElement]
        public string ClientsFolderEntryID
        {
            get { return this.clientsFolderEntryID; }
            set { this.clientsFolderEntryID = value; }
        }

        [XmlElement]
        public string ListingsFolderEntryID
        {
            get { return this.listingsFolderEntryID; }
            set { this.listingsFolderEntryID = value; }
        }

        [XmlElement]
        public string PurchasesFolderEntryID
        {
            get { return this.purchasesFolderEntryID; }
            set { this.purchasesFolderEntryID = value; }
        }

        [XmlElement]
        public string ClientsFolderEntryIDMigration
        {
            get { return this.clientsFolderEntryIDMigration; }
            set { this.clientsFolderEntryIDMigration = value; }
        }

        [XmlElement]
        public string ListingsFolderEntryIDMigration
        {
            get { return this.listingsFolderEntryIDMigration; }
            set { this.listingsFolderEntryIDMigration = value; }
        }

        [XmlElement]
        public string PurchasesFolderEntryIDMigration
        {
            get { return this.purchasesFolderEntryIDMigration; }
            set { this.purchasesFolderEntryIDMigration = value; }
        }

        [XmlElement]
        public string MigrationScheduled
        {
            get { return this.migrationScheduled; }
            set { this.migrationScheduled = value; }
        }

        [XmlElement]
        public string CurrentMajorVersion
        {
            get { return this.currentMajorVersion; }
            set { this.currentMajorVersion = value; }
        }

        [XmlElement]
        public string CurrentMinorVersion
        {
            get { return this.currentMinorVersion; }
            set { this.currentMinorVersion = value; }
        }

        [XmlElement]
        public string NewVersionInstalled
        {
            get { return this.newVersionInstalled; }
            set { this.newVersionInstalled = value; }
        }

        [XmlElement]
        public string LoggingEnabled
        {
            get { return this.loggingEnabled; }
            set { this.loggingEnabled = value; }
        }

        /// <summary>
        /// Marked XmlIgnore so this computed value is not written as its own element; it is derived
        /// from LoggingEnabled on each read.
        /// </summary>
        [XmlIgnore]
        public bool IsLoggingEnabled
        {
            // Only the exact string "1" enables logging; "true", " 1", "0" and null all give
            // false.
            get { return this.LoggingEnabled == "1" ? true : false; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Any exception from either branch lands in the catch, which replaces the settings with
        /// defaults and overwrites the file. If that second save also throws, the exception leaves
        /// Load.
        /// </summary>
        public static void Load()
        {
            var path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // The path is built the same way in Save, so both methods must change together or they
            // will read and write different files.
            var filePath = Path.Combine(Path.Combine(path, "RECM"), "AppConfiguration.xml");
            try
            {
                if (File.Exists(filePath))
                {
                    AppConfiguration = ObjectXMLSerializer<Configuration>.Load(filePath, SerializedFormat.Document);
                }
                else
                {
                    // CreateDirectory is guarded by this check, so the folder is only created when
                    // it is missing.
                    if (!Directory.Exists(Path.Combine(path, "RECM")))
                    {
                        Directory.CreateDirectory(Path.Combine(path, "RECM"));
                    }

                    FileSecurity FS = new FileSecurity();
                    // Gives the local Users group Modify rights on the new file, so accounts other
                    // than the one that created it can rewrite it later.
                    FS.AddAccessRule(new FileSystemAccessRule("Users", FileSystemRights.Modify, AccessControlType.Allow));

                    AppConfiguration = new Configuration();
                    // Defaults are written before the access rule is applied, because
                    // SetAccessControl needs the file to already exist.
                    ObjectXMLSerializer<Configuration>.Save(AppConfiguration, filePath, SerializedFormat.Document);
                    File.SetAccessControl(filePath, FS);
                }
            }
            catch
            {
                // This recovery path writes the file without the Users access rule applied in the
                // branch above.
                AppConfiguration = new Configuration();
                ObjectXMLSerializer<Configuration>.Save(AppConfiguration, filePath, SerializedFormat.Document);
            }
        }
        
        /// <summary>
        /// Does nothing when AppConfiguration is null, for example when Load has not run yet.
        /// Exceptions from the save are not caught here.
        /// </summary>
        public static void Save()
        {
            var path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            var filePath = Path.Combine(Path.Combine(path, "RECM"), "AppConfiguration.xml");
            
            if (AppConfiguration != null)
            {
                ObjectXMLSerializer<Configuration>.Save(AppConfiguration, filePath, SerializedFormat.Document);
            }
        }

        #endregion
    }
}
