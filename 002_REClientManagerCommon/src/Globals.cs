/*
 * Holds shared constants for the Outlook add-in: custom message classes, folder and file names,
 * configuration value names and version labels. It also provides helpers that locate the add-in's
 * Outlook contact folders. Each Find*Folder helper calls Configuration.Load and searches the
 * subtree of the given folder by the entry ID kept in AppConfiguration, then falls back to a fixed
 * folder name. The plain variants show an error box when nothing is found, while the NoError
 * variants just return null. The listings and purchases lookups search only below the folder
 * passed to them.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Win32;
using Microsoft.Office.Interop.Outlook;
using System.Runtime.InteropServices;

using REClientManager.Common.Datasets;
using REClientManager.Common;

namespace REClientManager.Common
{
    public static class Globals
    {
        /// <summary>
        /// Returns the Win32 thread ID of the calling thread, read directly from kernel32.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern int GetCurrentThreadId();


        /// <summary>
        /// Outlook treats a message class derived from IPM.Contact or IPM.Task as a contact or task
        /// item, so the custom classes below keep those prefixes.
        /// </summary>
        public const string BaseContactMessageClass = @"IPM.Contact";
        public const string ClientsMessageClass = @"IPM.Contact.RECMClients";
        public const string ListingsMessageClass = @"IPM.Contact.RECMListings";
        public const string PurchasesMessageClass = @"IPM.Contact.RECMPurchase";
        public const string CampaignsMessageClass = @"IPM.Task.RECMCampaign";

        public const string EditItemText = @"<Edit this list...>";

        /// <summary>
        /// These are the names the folder lookups fall back to when no folder matches the stored
        /// entry ID. FindClientsFolderNoError passes ClientsFolderName, while the listings and
        /// purchases lookups pass literal strings equal to these constants.
        /// </summary>
        public const string PurchasesFolderName = @"Purchases";
        public const string ListingsFolderName = @"Listings";
        public const string ClientsFolderName = @"Contacts - Real Estate";
        public const string CampaignsFolderName = @"Campaigns";


        /// <summary>
        /// The value names below match the AppConfiguration properties that Validator reads as the
        /// license key (Value), registration date (Value2), install date (Value3) and email
        /// (Value4).
        /// </summary>
        public const string AppMainRegKey = @"Software\RECM\Beldatix";
        public const string RegistrationKey = @"Software\RECM\Beldatix\Nick";
        public const string RegistrationValue = @"Value";
        public const string RegistrationDate = @"Value2";
        public const string InstalationDate = @"Value3";
        public const string Email = @"Value4";

        public const string ComboValuesFile = @"ComboValues.xml";
        public const string MigrationFile = @"Migration";
        public const string NewVersionFile = @"NewVer";

        public const string ProgramDataFolderName = @"RECM";
        public const string CampaignsDataFolderName = @"Campaigns";

        public const string AgentInformationFolderName = @"AgentInformation";
        public const string AgentInformationFileName = @"AgentInformation";
        public const string AgentInformationPhotoName = @"photo.jpg";
        public const string AgentInformationLogoName = @"logo.jpg";

        public const string DataDictionaryFolderName = @"DataDictionary";
        public const string AgentInfoDataDictionarySourceName = @"AgentInfoDD.xml";
        public const string ClientsDataDictionarySourceName = @"ClientsDD.xml";
        public const string ListingsDataDictionarySourceName = @"ListingsDD.xml";
        public const string PurchasesDataDictionarySourceName = @"PurchasesDD.xml";

        /// <summary>
        /// Fisierul cu datele agentului.
        /// </summary>
        public const string AgentDataDictionaryFileName = @"Agent Information";
        public const string ClientsDataDictionaryFileName = @"Clients";
        public const string ListingsDataDictionaryFileName = @"Listings";
        public const string PurchasesDataDictionaryFileName = @"Purchases";


        public const string ClientMarketingsCbo = @"ClientMarketingsCbo";
        public const string ClientReportsCbo = @"ClientReportsCbo";
        public const string ClientAttachments = @"ClientAttachments";

        public const string ListingsMarketingsCbo = @"ListingsMarketingsCbo";
        public const string ListingsReportsCbo = @"ListingsReportsCbo";
        public const string ListingsAttachments = @"ListingsAttachments";

        public const string PurchaseMarketingsCbo = @"PurchaseMarketingsCbo";
        public const string PurchaseReportsCbo = @"PurchaseReportsCbo";
        public const string PurchaseAttachments = @"PurchaseAttachments";


        /// <summary>
        /// Validator puts its own literal label strings into the MAC input, so editing these
        /// constants does not change how keys are generated.
        /// </summary>
        public const string BetaVersion = "beta";
        public const string ExtendedTrialVersion = "extendedTrial";
        public const string ReleaseVersion = "release";
        public const string TemplateVersion = "template";

        public const string ConfigurationFile = "AppConfiguration.xml";


        public const string ContactFormTemplate = @"RE Client Manager - Client.oft";
        public const string ListingsFormTemplate = @"RE Client Manager - Listings.oft";
        public const string PurchasesFormTemplate = @"RE Client Manager - Purchase.oft";


        public const string ClientsFormDescription = @"RECMClients";
        public const string ListingsFormDescription = @"RECMListings";
        public const string PurchasesFormDescription = @"RECMPurchase";


        public const string FreeTemplateEmail = "free@sample.example";
        public const string FreeTemplateKey = "<FREE_TEMPLATE_KEY>";
        public const string FreeKey = "<FREE_KEY>";

        public const string RECMDocumentsFolderName = @"RECM Documents";
        public const string RECMTemplateFolderName = @"RECM Templates";
        public const string ClientTemplatesFolder = @"Client Templates";
        public const string ListingTemplatesFolder = @"Listing Templates";
        public const string PurchaseTemplatesFolder = @"Purchase Templates";
        public const string ClientsDocumentsFolder = @"Clients";
        public const string ListingsDocumentsFolder = @"Listings";
        public const string PurchasesDocumentsFolder = @"Purchases";


        public const double MaxHeight = 150;
        public const double MaxWidth = 150;

        public const uint MapiModify = 0x00000001;

        public const uint StoreUncopressedRtf = 0x00008000;

        // Methods
        public static MAPIFolder FindFolderByEntryID(string entryID, MAPIFolder parentFolder)
        {
            // Searches the subfolders of parentFolder depth-first, but not parentFolder itself,
            // and returns the first contact folder whose EntryID equals entryID, or null. A null
            // parentFolder throws. The recursive calls always pass a folder taken from the Folders
            // collection.
            if (parentFolder == null)
                throw new ArgumentNullException("parentFolder");

            // The Outbox is looked up again at every recursion level, and its subtree is skipped
            // by comparing FolderPath.
            MAPIFolder outlookFolder = parentFolder.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderOutbox) as MAPIFolder;
            foreach (MAPIFolder folder in parentFolder.Folders)
            {
                if (folder.FolderPath == outlookFolder.FolderPath)
                    continue;
                if ((folder.EntryID == entryID) && (folder.DefaultItemType == OlItemType.olContactItem))
                    return folder;

                MAPIFolder folderToReturn = FindFolderByEntryID(entryID, folder);
                if (folderToReturn != null)
                    return folderToReturn;
            }
            return null;
        }

        /// <summary>
        /// Uses the same walk as FindFolderByEntryID but matches on Name. The comparison is ordinal
        /// and case-sensitive, and when names are duplicated the first contact folder met in
        /// depth-first order wins.
        /// </summary>
        public static MAPIFolder FindFolderByName(string name, MAPIFolder parentFolder)
        {
            if (parentFolder == null)
                throw new ArgumentNullException("parentFolder");

            MAPIFolder outlookFolder = parentFolder.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderOutbox) as MAPIFolder;
            foreach (MAPIFolder folder in parentFolder.Folders)
            {
                if (folder.FolderPath == outlookFolder.FolderPath)
                    continue;
                if ((folder.Name == name) && (folder.DefaultItemType == OlItemType.olContactItem))
                    return folder;

                MAPIFolder folderToReturn = FindFolderByName(name, folder);

                if (folderToReturn != null)
                    return folderToReturn;
            }
            return null;
        }

        /// <summary>
        /// Tries the entry ID first and then the name, so a folder whose ID matches nothing, such
        /// as a null or empty configured ID, is still found by name. The tree is walked a second
        /// time when this happens.
        /// </summary>
        public static MAPIFolder FindFolderByEntryIDOrName(string entryID, MAPIFolder parentFolder, string name)
        {
            MAPIFolder folder = FindFolderByEntryID(entryID, parentFolder);
            if (folder == null)
                folder = FindFolderByName(name, parentFolder);
            return folder;
        }

        /// <summary>
        /// Shows an error box when the lookup fails but still returns null, so callers must check
        /// the result.
        /// </summary>
        public static MAPIFolder FindClientsFolder(MAPIFolder parFolder)
        {
            MAPIFolder clientsFolder = FindClientsFolderNoError(parFolder);
            if (clientsFolder == null)
             MessageBox.Show("The main RECM folder could not be found. Please restart the application in order to create it automaticaly.",
                             ProgramDataFolderName,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
            return clientsFolder;
        }

        public static MAPIFolder FindClientsFolderNoError(MAPIFolder parFolder)
        {
            Configuration.Load();
            // Configuration.Load is called first so that ClientsFolderEntryID is read from a
            // loaded AppConfiguration.
            MAPIFolder clientsFolder = FindFolderByEntryIDOrName(Configuration.AppConfiguration.ClientsFolderEntryID, parFolder, ClientsFolderName);
            return clientsFolder;
        }

        public static MAPIFolder FindListingsFolder(MAPIFolder clientsFolder)
        {
            MAPIFolder listingsFolder = FindListingsFolderNoError(clientsFolder);
            if (listingsFolder == null)
                MessageBox.Show("The listings RECM folder could not be found. Please restart the application in order to create it automaticaly..", 
                    ProgramDataFolderName, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
            return listingsFolder;
        }

        public static MAPIFolder FindListingsFolderNoError(MAPIFolder clientsFolder)
        {
            Configuration.Load();
            // The search starts at the folder passed in, so a Listings folder elsewhere in the
            // store is not found.
            MAPIFolder listingsFolder = Globals.FindFolderByEntryIDOrName(Configuration.AppConfiguration.ListingsFolderEntryID, clientsFolder, "Listings");
            return listingsFolder;
        }

        public static MAPIFolder FindPurchasesFolder(MAPIFolder clientsFolder)
        {
            MAPIFolder purchasesFolder = FindPurchasesFolderNoError(clientsFolder);
            if (purchasesFolder == null)
            MessageBox.Show("The purchases RECM folder could not be found. Please restart the application in order to create it automaticaly.",
                  ProgramDataFolderName,
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
            return purchasesFolder;
        }

        public static MAPIFolder FindPurchasesFolderNoError(MAPIFolder clientsFolder)
        {
            Configuration.Load();
            // As with listings, only the subtree of clientsFolder is searched, by the stored
            // PurchasesFolderEntryID and then by the name "Purchases".
            MAPIFolder purchasesFolder = FindFolderByEntryIDOrName(Configuration.AppConfiguration.PurchasesFolderEntryID, clientsFolder, "Purchases");
            return purchasesFolder; 
        }


        /// <summary>
        /// Forces a full garbage collection and waits for pending finalizers, so that COM wrappers
        /// nothing else references can be finalized. Setting reference to null clears only this
        /// method's copy of the argument, and the caller's variable keeps its value.
        /// </summary>
        public static void ReleaseComObject(object reference)
        {
            try
            {
            }
            catch
            {
            }
            finally
            {
                reference = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        #region LinQ

        /// <summary>Determines whether the supplied value is in the list of values</summary>
        /// <typeparam name="T">The type of value to test</typeparam>
        /// <param name="item">The value/instance to test</param>
        /// <param name="items">The items to check</param>
        public static bool In<T>(this T item, params T[] items) { return items.Contains(item); }

        #endregion

    }
}
