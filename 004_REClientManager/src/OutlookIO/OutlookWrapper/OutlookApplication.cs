/*
 * Drives the add-in's Outlook side. The constructor sets up the MAPI store accessor, runs
 * validation, and loads the shared combo values and the configuration. CreateRECMFolders2 finds or
 * creates the clients contact folder and its Listings and Purchases subfolders, publishes their
 * forms and saves their entry IDs. It also records the store type, and AddMenu builds no menu for
 * a PST store; otherwise AddMenu reuses or adds menu controls by tag. Cbb_Click routes each
 * clicked tag to an action, which mostly opens a modal form, and each opened contact inspector
 * gets a form handler chosen by message class.
 */
using System;
using System.Collections.Generic;

using Outlook = Microsoft.Office.Interop.Outlook;
using OfficeUtl = Microsoft.Office.Core;

using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Timers;
using OutlookIO.Utils;

using REClientManager;
using REClientManager.Common;
using REClientManager.WindowsForms;
using REClientManager.FormHandlers;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;
using System.Reflection;

using System.Security.AccessControl;

namespace OutlookIO.OutlookWrapper
{
    public partial class OutlookApplication
    {
        // this is the constant that represents the action value for the ADXCommandBarButton (and related objects)
        private const string ReAction = @"!<REClientManager.OutlookAddin>";

        // Local constants
        //This is Tools menu for Outlook 2003 and older
        private const int RecmWinMenuID = 30010;

        private const string RecmMenuName = "RE Client Management";
        private const string RecmMenuTag = "RECMTag";

        /// <summary>
        /// Tag strings identify the menu controls. FindMenu and FindButton compare Tag exactly, and
        /// Cbb_Click switches on these same constants, so each value must stay unique and be used
        /// in both places for a button to be found again and to act.
        /// </summary>
        private const string RecmShowClientsTag = "ShowClients";
        private const string RecmNewClientTag = "NewClient";
        private const string ConvertTag = "convert";
        private const string ConvertToRECMTag = "convertToRECM";
        private const string ConvertFromRECMTag = "convertFromRECM";
        private const string RegisterTag = "register";
        private const string AboutTag = "about";
        private const string ConfigTag = "config";

        private const string CampaignTag = "campaign";

        private const string CampaignListTag = "campaignList";
        private const string CampaignImportTag = "campaignImport";

        private const string ConfigMlsIDTag = "configMlsIDTag";
        private const string ConfigAgentInfoTag = "configAgentInfoTag";
        private const string ConfigDDAgentInfoTag = "configDDAgentInfoTag";
        private const string ConfigDataDictionaryTag = "configDataDictionaryTag";
        private const string ConfigDDClientTag = "configDDClientsTag";
        private const string ConfigDDListingsTag = "configDDListigsTag";
        private const string ConfigDDPurchaseTag = "configDDPurchaseTag";

        /// <summary>
        /// Category passed with every log entry written by this class.
        /// </summary>
        private const string GeneralCategory = "General";
 

        /// <summary>
        /// Steps run in a fixed order: the raw application object is stored, the accessor is
        /// created and initialized, validation runs, and combo values load before the
        /// configuration. Any exception stops the remaining steps and is shown in a message box and
        /// logged, yet the object is still constructed. Later calls may therefore meet fields left
        /// at their defaults, such as a null accessor if its creation threw.
        /// </summary>
        public OutlookApplication(object application)
        {
            try
            {
                Log.LogInfo(GeneralCategory, "Entering OutlookApplication::OutlookApplication()");
                this.outlookApplicationObject = application;
                // The cast uses as, so an object that is not an Outlook application leaves
                // Application null; Version then reports 0 without touching COM.
                this.Application = application as Outlook.Application;

                Log.LogInfo(GeneralCategory, "OutlookApplication::OutlookApplication - Version=" + Version.ToString());

                adxmapiStoreAccessor = new AddinExpress.MAPI.ADXMAPIStoreAccessor();
                // The accessor is used by ClientsFormHandler, by SetDefaultFormForFolder and by
                // CleanUp, which logs it off, so it must exist before any of them runs.
                adxmapiStoreAccessor.Initialize(false);

                // The result is not checked here; Cbb_Click validates again on each click and
                // decides there whether to act.
                Validator.DoValidation();

                LoadComboValues();
                Configuration.Load();

            }
            catch (System.Exception ex)
            {
                MessageBox.Show("OutlookApplication::OutlookApplication ERROR=" + ex.Message);
                Log.LogError(GeneralCategory, ex);
            }
            Log.LogInfo(GeneralCategory, "Exiting OutlookApplication::OutlookApplication()");
        }


        #region Public methods


        /// <summary>
        /// Returns the static list itself, not a copy, so every instance and every caller sees and
        /// can change the same entries.
        /// </summary>
        public static List<string> OpenedItemsEntryIDs
        {
            get { return OutlookApplication.openedItemsEntryIDs; }
        }

        public Outlook.Application Application
        {
            get { return this.app; }
            set { this.app = value; }
        }

        /// <summary>
        /// Reads the host's version string through Application and parses it with
        /// StringEx.TryParseFloat, passing 0 as its second argument; with no Application it returns
        /// 0 at once.
        /// </summary>
        public double Version
        {
            get
            {
                if (this.Application == null)
                {
                    return 0;
                }
                else
                {
                    return StringEx.TryParseFloat(this.Application.Version, 0);
                }
            }
        }

        /// <summary>
        /// Removes the add-in's top-level popup from the active explorer's menu bar, and also any
        /// popup tagged RECMAddIn. Each lookup goes through FindMenu, which returns null on a miss
        /// or an error, so a menu that is not there is simply skipped.
        /// </summary>
        public void DeleteMenu()
        {
            Log.LogInfo(GeneralCategory, "Entering OutlookApplication::DeleteMenu()");
            OfficeUtl.CommandBarPopup recmPopup = null;

            try
            {
                // With no active explorer window there is no menu bar to search, and nothing is
                // removed.
                if (this.Application.ActiveExplorer() != null)
                {
                    recmPopup = this.FindMenu(this.Application.ActiveExplorer().CommandBars.ActiveMenuBar, OutlookApplication.RecmMenuTag);
                    if (recmPopup != null)
                    {
                        // Passing false to Delete removes the control permanently rather than only
                        // until the application closes.
                        recmPopup.Delete(false);
                    }

                    //Remove old add-in main menu
                    recmPopup = this.FindMenu(this.Application.ActiveExplorer().CommandBars.ActiveMenuBar, "RECMAddIn");
                    if (recmPopup != null)
                    {
                        recmPopup.Delete(false);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("OutlookAddin::DeleteMenus Error:" + ex.Message);
                Log.LogError(GeneralCategory, ex);
            }
            Log.LogInfo(GeneralCategory, "Exiting OutlookApplication::DeleteMenu()");
        }

        /// <summary>
        /// Builds the add-in menu so that repeated calls do not duplicate it: each button is first
        /// looked up by tag under its parent and added only when absent, and every button is hooked
        /// whether found or new. A failure while adding the top-level popup is only logged and
        /// leaves recmMenu null, which skips the whole item-building block.
        /// </summary>
        public void AddMenu()
        {
            Log.LogInfo(GeneralCategory, "Entering OutlookApplication::AddMenu()");
            // storeType is set by CreateRECMFolders2, so that method must run first for a PST
            // store to suppress the menu; any other value lets the menu be built.
            if (this.storeType == StoreType.Pst)
            {
                return;
            }

            // -1 means no anchor was found; the AddMenu helper then appends the popup at the end
            // of the bar instead of inserting it.
            int beforeID = -1;
            //Add the main menu
            try
            {
                Log.LogInfo(GeneralCategory, "OutlookApplication::AddMenu: Add the main menu");
                this.recmMenu = this.FindMenu(this.Application.ActiveExplorer().CommandBars.ActiveMenuBar, OutlookApplication.RecmMenuTag);
                if (this.recmMenu == null)
                {
                    // Example: if the popup with id RecmWinMenuID sits at Index 5, beforeID
                    // becomes 5 and the new popup is inserted at position 5, ahead of it; if that
                    // popup is absent, the value stays -1.
                    beforeID = this.FindMenuIndex(this.Application.ActiveExplorer().CommandBars.ActiveMenuBar, OutlookApplication.RecmWinMenuID);
                    // The top-level popup is added as temporary (last argument true), while every
                    // child control below is added with temp false.
                    this.recmMenu = this.AddMenu(this.Application.ActiveExplorer().CommandBars.ActiveMenuBar,
                    "RE Client Management",
                    OutlookApplication.RecmMenuTag,
                    true,//visible
                    beforeID,//before
                    true
                        );
                }
            }
            catch (System.Exception ex)
            {
                Log.LogError(GeneralCategory, ex);
            }

            //Add the main menu items
            try
            {
                if (this.recmMenu != null)
                {
                    Log.LogInfo(GeneralCategory, "OutlookApplication::AddMenu: Add the main menu items");
                    //Add the show clients menu item
                    this.cbbShowClients = this.FindButton(this.recmMenu, OutlookApplication.RecmShowClientsTag);
                    // Find-then-add keeps repeated AddMenu calls from stacking duplicate buttons
                    // in an existing menu.
                    if (this.cbbShowClients == null)
                    {
                        this.cbbShowClients = this.AddButton(this.recmMenu,
                            OfficeUtl.MsoControlType.msoControlButton,
                            "Show clients",
                            OutlookApplication.RecmShowClientsTag,
                            OfficeUtl.MsoButtonStyle.msoButtonAutomatic,
                            true,//visible
                            false
                            );
                    }
                    // Hooked in both cases, so a button that survives from an earlier build is
                    // wired to this instance too.
                    this.HookEvents(this.cbbShowClients);

                    //Add the new client menu item
                    this.cbbNewClient = this.FindButton(this.recmMenu, OutlookApplication.RecmNewClientTag);
                    if (this.cbbNewClient == null)
                    {
                        this.cbbNewClient = this.AddButton(this.recmMenu,
                            OfficeUtl.MsoControlType.msoControlButton,
                            "New client",
                            OutlookApplication.RecmNewClientTag,
                            OfficeUtl.MsoButtonStyle.msoButtonCaption,
                            true,//visible
                            false
                            );
                    }
                    // BeginGroup draws a separator above this item. It is set on every call,
                    // including for a reused button.
                    this.cbbNewClient.BeginGroup = true;
                    this.HookEvents(this.cbbNewClient);

                    //Add the convert menu
                    if (this.convert == null)
                    {
                        // Popups are reused only through this instance's field, not looked up by
                        // tag, because FindButton matches only CommandBarButton controls; while
                        // the field is null, a new Convert popup is added under the menu.
                        this.convert = this.AddPopup(this.recmMenu,
                                       OfficeUtl.MsoControlType.msoControlPopup,
                                       "Convert",
                                       OutlookApplication.ConvertTag,
                                       OfficeUtl.MsoButtonStyle.msoButtonCaption,
                                       true,//visible
                                       false
                                       );
                    }

                    //Add 'Convert from RECM' sub menu item
                    this.convertFromRECM = this.FindButton(this.convert, OutlookApplication.ConvertFromRECMTag);
                    // Searched inside the Convert popup, so a newly created popup is empty and
                    // both convert buttons are added to it.
                    if (this.convertFromRECM == null)
                    {
                        // Caption and tag agree: ConvertFromRECMTag leads Cbb_Click to
                        // ConvertClientsFromRecmFormat, which opens the copy form with false.
                        this.convertFromRECM = this.AddButton(this.convert,
                                           OfficeUtl.MsoControlType.msoControlButton,
                                           "Convert to Outlook contacts",
                                           OutlookApplication.ConvertFromRECMTag,
                                           OfficeUtl.MsoButtonStyle.msoButtonCaption,
                                           true,//visible
                                           false
                                           );                       
                    }
                    this.HookEvents(this.convertFromRECM);

                    //Add 'Convert to RECM' sub menu item
                    this.convertToRECM = this.FindButton(this.convert, OutlookApplication.ConvertToRECMTag);
                    if (this.convertToRECM == null)
                    {
                        this.convertToRECM = this.AddButton(this.convert,
                        OfficeUtl.MsoControlType.msoControlButton,
                        "Convert To RECM contacts",
                        OutlookApplication.ConvertToRECMTag,
                        OfficeUtl.MsoButtonStyle.msoButtonCaption,
                        true,//visible
                        false
                        );
                    }
                    this.HookEvents(this.convertToRECM);

                    //Add the campaign
                    if (this.campaign == null)
                    {
                        // Same field-based reuse as the Convert popup; its two buttons are then
                        // looked up inside it by tag.
                        this.campaign = this.AddPopup(this.recmMenu,
                                       OfficeUtl.MsoControlType.msoControlPopup,
                                       "Campaigns",
                                       OutlookApplication.CampaignTag,
                                       OfficeUtl.MsoButtonStyle.msoButtonCaption,
                                       true,//visible
                                       false
                                       );
                    }

                    //Add Campaign List menu
                    this.campaignList = this.FindButton(this.campaign, OutlookApplication.CampaignListTag);
                    if (this.campaignList == null)
                    {
                        this.campaignList = this.AddButton(this.campaign,
                                           OfficeUtl.MsoControlType.msoControlButton,
                                           "Campaign Creation and Management",
                                           OutlookApplication.CampaignListTag,
                                           OfficeUtl.MsoButtonStyle.msoButtonCaption,
                                           true,//visible
                                           false
                                           );
                    }
                    this.HookEvents(this.campaignList);


                    //Add pre-built campaign
                    this.campaignImport = this.FindButton(this.campaign, OutlookApplication.CampaignImportTag);
                    if (this.campaignImport == null)
                    {
                        this.campaignImport = this.AddButton(this.campaign,
                                           OfficeUtl.MsoControlType.msoControlButton,
                                           "Import pre-built campaigns",
                                           OutlookApplication.CampaignImportTag,
                                           OfficeUtl.MsoButtonStyle.msoButtonCaption,
                                           true,//visible
                                           false
                                           );
                    }
                    this.HookEvents(this.campaignImport);


                    //Add the configuration
                    if (this.config == null)
                    {
                        this.config = this.AddPopup(this.recmMenu,
                                       OfficeUtl.MsoControlType.msoControlPopup,
                                       "Configuration",
                                       OutlookApplication.ConfigTag,
                                       OfficeUtl.MsoButtonStyle.msoButtonCaption,
                                       true,//visible
                                       false
                                       );
                    }
                    // The separator goes above Configuration, setting the setup entries apart from
                    // the client and campaign entries.
                    this.config.BeginGroup = true;


                    this.configMlsID = this.FindButton(this.config, OutlookApplication.ConfigMlsIDTag);
                    if (this.configMlsID == null)
                    {
                        this.configMlsID = this.AddButton(this.config,
                                           OfficeUtl.MsoControlType.msoControlButton,
                                           "Config MLS URL",
                                           OutlookApplication.ConfigMlsIDTag,
                                           OfficeUtl.MsoButtonStyle.msoButtonCaption,
                                           true,//visible
                                           false
                                           );
                    }
                    this.HookEvents(this.configMlsID);

                    this.configAgentInfo = this.FindButton(this.config, OutlookApplication.ConfigAgentInfoTag);
                    if (this.configAgentInfo == null)
                    {
                        this.configAgentInfo = this.AddButton(this.config,
                                           OfficeUtl.MsoControlType.msoControlButton,
                                           "Agent Information",
                                           OutlookApplication.ConfigAgentInfoTag,
                                           OfficeUtl.MsoButtonStyle.msoButtonCaption,
                                           true,//visible
                                           false
                                           );
                    }
                    this.HookEvents(this.configAgentInfo);

                    //Add the data dictionary
                    if (this.configDataDictionary == null)
                    {
                        this.configDataDictionary = this.AddPopup(this.config,
                                       OfficeUtl.MsoControlType.msoControlPopup,
                                       "Data Dictionary",
                                       OutlookApplication.ConfigDataDictionaryTag,
                                       OfficeUtl.MsoButtonStyle.msoButtonCaption,
                                       true,//visible
                                       false
                                       );
                    }

                    // The four data-dictionary buttons are made through AddDataDictionaryButton
                    // instead of the inline find, add and hook steps. Their tags are the ones
                    // Cbb_Click maps to the ConfigDD methods.
                    this.configDDAgentInfo = this.AddDataDictionaryButton("Agent Information", OutlookApplication.ConfigDDAgentInfoTag);
                    this.configDDClient = this.AddDataDictionaryButton("Clients", OutlookApplication.ConfigDDClientTag);
                    this.configDDListings = this.AddDataDictionaryButton("Listings", OutlookApplication.ConfigDDListingsTag);
                    this.configDDPurchase = this.AddDataDictionaryButton("Purchases", OutlookApplication.ConfigDDPurchaseTag);

                    // Add the register button
                    this.register = this.FindButton(this.recmMenu, OutlookApplication.RegisterTag);
                    if (this.register == null)
                    {
                        // Register and About stay usable even when validation fails, because
                        // Cbb_Click exempts exactly these two tags.
                        this.register = this.AddButton(this.recmMenu,
                            OfficeUtl.MsoControlType.msoControlButton,
                            "Register...",
                            OutlookApplication.RegisterTag,
                            OfficeUtl.MsoButtonStyle.msoButtonCaption,
                            true,//visible
                            false
                            );
                    }
                    this.HookEvents(this.register);

                    // Add the about button
                    this.about = this.FindButton(this.recmMenu, OutlookApplication.AboutTag);
                    if (this.about == null)
                    {
                        this.about = this.AddButton(this.recmMenu,
                            OfficeUtl.MsoControlType.msoControlButton,
                            "About...",
                            OutlookApplication.AboutTag,
                            OfficeUtl.MsoButtonStyle.msoButtonCaption,
                            true,//visible
                            false
                            );
                    }
                    this.about.BeginGroup = true;
                    this.HookEvents(this.about);

                }
            }
            catch (System.Exception ex)
            {
                Log.LogError(GeneralCategory, ex);
                // A failure while building items stops the remaining ones and is logged and shown;
                // controls added before it stay in place.
                MessageBox.Show("OutlookAddin::AddMenu2 Error:" + ex.Message);
            }

            Log.LogInfo(GeneralCategory, "Exiting OutlookApplication::AddMenu()");
        }

        /// <summary>
        /// Finds or creates the clients contact folder and its Listings and Purchases subfolders,
        /// then saves all three entry IDs. withMigration allows the migration prompt when the
        /// configuration marks a migration as scheduled. Errors are only logged, and nothing is
        /// saved when one occurs before Configuration.Save.
        /// </summary>
        public void CreateRECMFolders2(bool withMigration)
        {
            Log.LogInfo(GeneralCategory, "Entering OutlookApplication::CreateRECMFolders2()");

            try
            {
                // Reloaded so that the stored folder entry IDs and the migration flag are current
                // before they are compared.
                Configuration.Load();
                // The Inbox's parent is the top of the default store's folder tree, where the
                // clients folder is looked for by default.
                Outlook.MAPIFolder rootIpmSubtree = (Outlook.MAPIFolder)this.Application.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Parent;
                StoreHelper storeHelper = new StoreHelper();
                // The store type is kept in the field because AddMenu reads it later.
                this.storeType = storeHelper.GetStorePath(rootIpmSubtree.StoreID);
                // A PST store shows the error form and returns before any folder is created or any
                // setting is saved.
                if (this.storeType == StoreType.Pst)
                {
                    MapiErrorForm mef = new MapiErrorForm();
                    mef.ShowDialog();
                    return;
                }

                // Starts from the saved clients folder entry ID; IsFolderCreated may replace it
                // with the ID of a folder it finds by name.
                string entryID = Configuration.AppConfiguration.ClientsFolderEntryID;
                Outlook.MAPIFolder clientsFolder = null;
                Outlook.MAPIFolder folder = null;
                //Check to see if we need to create the Clients folder
                if (!IsFolderCreated(ref entryID, rootIpmSubtree, "Contacts - Real Estate"))
                {
                    Log.LogInfo(GeneralCategory, "Clients folder not found");

                    //Create the new clients folder in the root IPM folder                                       
                    InstallLocationChouser chouser = new InstallLocationChouser();
                    // The dialog picks the parent for a new clients folder. ContactsFolder uses
                    // the default Contacts folder, PublicFolders picks the Inbox's parent again,
                    // and any other result keeps the root found above.
                    chouser.ShowDialog();
                    switch (chouser.Result)
                    {
                        case RECMFoldersLocation.PublicFolders:
                            rootIpmSubtree = (Outlook.MAPIFolder)this.Application.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Parent;
                            break;
                        case RECMFoldersLocation.ContactsFolder:
                            rootIpmSubtree = this.Application.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
                            break;
                    }

                    // The new folder is shown in the address book and gets the client form
                    // published into it.
                    clientsFolder = CreateFolder(rootIpmSubtree,
                        "Contacts - Real Estate",
                        true,// true - show in address book, false - don't
                        "RECMClients",     //The form description is used as the internal as well as the User interface name of the form.
                        "RE Client Manager - Client.oft"
                        );

                    // A freshly created folder needs no migration, so the flag is cleared; it is
                    // saved with the entry IDs below.
                    Configuration.AppConfiguration.MigrationScheduled = "0";
                }
                else
                {
                    Log.LogInfo(GeneralCategory, "Clients folder found");
                    // entryID is either the stored ID or, after a match by name, the ID that
                    // IsFolderCreated found.
                    clientsFolder = Globals.FindFolderByEntryID(entryID, rootIpmSubtree);
                    // Migration is offered only when the caller asks for it and the configuration
                    // holds "1". Answering No changes nothing, so the flag stays set and the
                    // prompt appears again on the next call with migration.
                    if (withMigration && Configuration.AppConfiguration.MigrationScheduled == "1")
                    {
                        Log.LogInfo(GeneralCategory, "Migration");
                        string migrateMsg = "RECM detected that you installed a new version of the product." + System.Environment.NewLine +
                            "Would you like to initiate the migration procedure?";
                        DialogResult res = System.Windows.Forms.MessageBox.Show(migrateMsg, "RECM",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                        if (res == DialogResult.Yes)
                        {
                            MigrationForm migrForm = new MigrationForm(this.Application, this);
                            migrForm.ShowDialog();
                            // The clients folder is looked up afresh under the root once the
                            // migration form has closed.
                            clientsFolder = Globals.FindClientsFolderNoError(rootIpmSubtree);
                        }
                    }
                }
                // If no clients folder was found, reading EntryID throws here, and the catch below
                // logs it, so none of the IDs are saved.
                entryID = clientsFolder.EntryID;
                string listingsEid = Configuration.AppConfiguration.ListingsFolderEntryID;
                string purchasesEid = Configuration.AppConfiguration.PurchasesFolderEntryID;
                //Check to see if we need to create Listings folder
                if (!IsFolderCreated(ref listingsEid, clientsFolder, "Listings"))
                {
                    Log.LogInfo(GeneralCategory, "Listings folder not found");
                    //Create the new listings folder in the Clients folder is created
                    folder = CreateFolder(clientsFolder,
                        "Listings",
                        false,
                        "RECMListings",
                        "RE Client Manager - Listings.oft");
                    // Both subfolders are searched and created under the clients folder, not under
                    // the root. Each uses its own form and is not shown in the address book.
                    listingsEid = folder.EntryID;
                }
                //Check to see if we need to create Purchases folder
                if (!IsFolderCreated(ref purchasesEid, clientsFolder, "Purchases"))
                {
                    Log.LogInfo(GeneralCategory, "Purchases folder not found");
                    //Create the new purchases folder in the Clients folder is created
                    folder = CreateFolder(clientsFolder,
                        "Purchases",
                        false,
                        "RECMPurchase",
                        "RE Client Manager - Purchase.oft");
                    purchasesEid = folder.EntryID;
                }

                //Save the values in persistent settings
                Configuration.AppConfiguration.ClientsFolderEntryID = entryID;
                // These assignments replace the ClientsFolderEntryID that CreateFolder sets for
                // every folder it makes, so the clients ID, not the last subfolder's ID, is what
                // gets saved.
                Configuration.AppConfiguration.ListingsFolderEntryID = listingsEid;
                Configuration.AppConfiguration.PurchasesFolderEntryID = purchasesEid;
                // Save happens only on the success path, and the three IDs are written together.
                Configuration.Save();
            }
            catch (System.Exception ex)
            {
                // Unlike the constructor, failures here show no message box; they only reach the
                // log.
                Log.LogError(GeneralCategory, ex);
            }
            Log.LogInfo(GeneralCategory, "Exiting OutlookApplication::CreateRECMFolders2()");
        }

        /// <param name="parent">The folder inside which the new folder will be created.</param>
        /// <param name="formDescription">It is used as the internal as well as the User interface name of the form.</param>
        /// <param name="formTemplate">OFT template file name, containing only the file name not the path.
        /// The method looks for the template in the \Form directory of the current run directory.</param>
        public Outlook.MAPIFolder CreateFolder(Outlook.MAPIFolder parent, string folderName, bool showInAB, string formDescription, string formTemplate)
        {
            // Creates a contacts-type folder under parent, publishes the form from the given
            // template into that folder's form registry, and makes it the folder's default form
            // for new items. The folder is returned so callers can read its EntryID.
            Log.LogInfo(GeneralCategory, "Entering OutlookApplication::CreateFolder()");
            Outlook.MAPIFolder addedFolder = parent.Folders.Add(folderName, Outlook.OlDefaultFolders.olFolderContacts);
            addedFolder.Description = folderName;
            addedFolder.ShowAsOutlookAB = showInAB;

            // Set for every folder created, including Listings and Purchases; CreateRECMFolders2
            // overwrites it with the clients ID before saving.
            Configuration.AppConfiguration.ClientsFolderEntryID = addedFolder.EntryID;

            // Example: for an assembly in folder D and template T.oft, the template is read from
            // D\Forms\T.oft.
            string path = Assembly.GetExecutingAssembly().Location;
            path = System.IO.Path.GetDirectoryName(path);
            path = System.IO.Path.Combine(path, "Forms");
            // The item serves only to carry its form description; nothing here saves it as a
            // contact.
            Outlook.ContactItem itemNew = (Outlook.ContactItem)this.Application.CreateItemFromTemplate(System.IO.Path.Combine(path, formTemplate), addedFolder);
            // Renaming the form description before publishing sets the name under which the form
            // is registered in the folder.
            itemNew.FormDescription.Name = formDescription;
            itemNew.FormDescription.PublishForm(
                (Outlook.OlFormRegistry)Outlook.OlFormRegistry.olFolderRegistry,
                    addedFolder);
            // The published message class and name become the folder's default post form, so new
            // items created in the folder open with this form.
            SetDefaultFormForFolder(itemNew.FormDescription.MessageClass, itemNew.FormDescription.Name, addedFolder);
            Log.LogInfo(GeneralCategory, "Exiting OutlookApplication::CreateRECMFolders2()");
            return addedFolder;
        }

        /// <summary>
        /// Reports whether a folder exists under parent, first by entry ID and then by exact name.
        /// A name match updates entryID: a stale stored ID with an existing "Listings" folder
        /// returns true, and entryID becomes that folder's EntryID. On false, entryID is left as it
        /// was passed.
        /// </summary>
        public bool IsFolderCreated(ref string entryID, Outlook.MAPIFolder parent, string folderName)
        {
            if (Globals.FindFolderByEntryID(entryID, parent) != null)
            {
                return true;
            }
            else if (Globals.FindFolderByName(folderName, parent) != null)
            {
                // The name lookup runs a second time here to read the folder's ID.
                entryID = Globals.FindFolderByName(folderName, parent).EntryID;
                return true;
            }
            return false;
        }

        #endregion

        #region Members

        #endregion

        #region Private methods

        /**********EVEN HANDLERS******************/

        internal void CleanUp()
        {
            // Releases what the session set up. The timer is stopped before it is disposed so no
            // further Elapsed events fire, the inspector event is detached, and the MAPI accessor
            // created in the constructor logs off.
            Log.LogInfo(GeneralCategory, "Entering OutlookApplication::CleanUp()");
            if (this.timer != null)
            {
                this.timer.Enabled = false;
                this.timer.Dispose();
            }
            // Init may not have run when the start failed part way.
            if (this.inspectors != null)
                this.inspectors.NewInspector -= new Outlook.InspectorsEvents_NewInspectorEventHandler(this.Inspectors_NewInspector);
            this.adxmapiStoreAccessor.LogOff();
            Log.LogInfo(GeneralCategory, "Exiting OutlookApplication::CleanUp()");
        }

        /// <summary>
        /// Called for every new inspector window. Only contact items go further: their entry ID is
        /// recorded once in the shared list, and a form handler is chosen by the exact message
        /// class of the item's form.
        /// </summary>
        private void Inspectors_NewInspector(Outlook.Inspector Inspector)
        {
            Log.LogInfo(GeneralCategory, "Entering OutlookApplication::Inspectors_NewInspector()");
            try
            {
                if (Inspector.CurrentItem != null)
                {
                    object item = Inspector.CurrentItem;
                    Outlook.ContactItem contact = item as Outlook.ContactItem;
                    if (contact != null )
                    {
                        // Contains keeps the list free of duplicates when the same contact is
                        // opened again.
                        if (!OpenedItemsEntryIDs.Contains(contact.EntryID))
                        {
                            OpenedItemsEntryIDs.Add(contact.EntryID);
                        }

                        // A window of another form gets no handler; the last window's handler is not reused.
                        this.formHandler = null;
                        // Matching is an exact string comparison, so only these four classes get a
                        // handler; plain IPM.Contact gets the basic handler.
                        switch (contact.FormDescription.MessageClass)
                        {
                            case "IPM.Contact.RECMClients":
                                // Only the clients handler receives the MAPI accessor.
                                this.formHandler = new ClientsFormHandler(adxmapiStoreAccessor);
                                break;
                            case "IPM.Contact.RECMListings":
                                this.formHandler = new ListingsFormHandler();
                                break;
                            case "IPM.Contact.RECMPurchase":
                                this.formHandler = new PurchasesFormHandler();
                                break;
                            case "IPM.Contact":
                                this.formHandler = new BasicContactFormHandler();
                                break;

                        }

                        if (this.formHandler != null)
                        {
                            // Subscribed before Init, so FormHandler_InspectorClosed can detach
                            // this handler when its window closes.
                            this.formHandler.InspectorClosed += new EventHandler(FormHandler_InspectorClosed);
                            this.formHandler.Init(Inspector);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex);
            }
            Log.LogInfo(GeneralCategory, "Exiting OutlookApplication::Inspectors_NewInspector()");
        }

        private void FormHandler_InspectorClosed(object sender, EventArgs e)
        {
            Log.LogInfo(GeneralCategory, "Entering OutlookApplication::FormHandler_InspectorClosed()");
            //optimisation get rid of () when inspector is closed
            // Another window may have been opened since: detach the handler that closed, not the latest one.
            BaseFormHandler closed = (BaseFormHandler)sender;
            // Removing with a new delegate instance works because delegates compare equal when
            // their target and method match.
            closed.InspectorClosed -= new EventHandler(FormHandler_InspectorClosed);
            if (this.formHandler == closed)
                this.formHandler = null;
            Log.LogInfo(GeneralCategory, "Exiting OutlookApplication::FormHandler_InspectorClosed()");
        }

        /// <summary>
        /// Shows the trial-end form when a tick falls on a later day of the month than the previous
        /// tick. The timer is disabled while the modal form is up, so further ticks do not pile up
        /// more forms, and it is re-enabled after the tick time is stored. Example: previous tick
        /// on the 14th and this one on the 15th gives 14 &lt; 15, so the form shows; two ticks on
        /// the 15th show nothing.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.timer.Enabled = false;
            if (this.previousSignal.Day < e.SignalTime.Day)
            {
                EndTrialForm etf = new EndTrialForm();
                etf.ShowDialog();
            }
            this.previousSignal = e.SignalTime;
            this.timer.Enabled = true;
        }

        //This need to be called first
        private void LoadComboValues()
        {
            // Loads the shared combo value lists from an XML file in the machine-wide application
            // data folder. On first run it instead creates that folder and file with a new
            // ComboManager and grants the local Users group Modify on the file. On success,
            // ComboManager.ComboValuesManager is set before the constructor loads the
            // configuration.
            Log.LogInfo(GeneralCategory, "Entering OutlookApplication::LoadComboValues()");
            try
            {
                // Example: with CommonApplicationData at P, the file is P\RECM\ComboValues.xml.
                string recmPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
                string comboname = System.IO.Path.Combine(recmPath, "ComboValues.xml");
                if (File.Exists(comboname))
                {
                    ComboManager.ComboValuesManager = ObjectXMLSerializer<ComboManager>.Load(comboname, SerializedFormat.Document);
                }
                else
                {
                    if (!System.IO.Directory.Exists(recmPath))
                    {
                        System.IO.Directory.CreateDirectory(recmPath);
                    }
                    // The defaults are saved right away so the next start loads the file instead
                    // of creating it again.
                    ComboManager.ComboValuesManager = new ComboManager();
                    ObjectXMLSerializer<ComboManager>.Save(ComboManager.ComboValuesManager, comboname, SerializedFormat.Document);
                    // The access rule is applied after the file has been saved, because
                    // SetAccessControl works on an existing file.
                    FileSecurity fsec = new FileSecurity();
                    fsec.AddAccessRule(new FileSystemAccessRule("Users", FileSystemRights.Modify, AccessControlType.Allow));
                    
                    System.IO.File.SetAccessControl(comboname, fsec);
                }
            }
            catch (System.Security.Principal.IdentityNotMappedException ex)
            {
                // No "Users" group outside Windows: the file stays with its default access.
                Log.LogError(GeneralCategory, ex);
            }
            catch (System.Exception ex)
            {
                // Other failures are shown and logged; ComboValuesManager then keeps whatever
                // value it already had.
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex);
            }
            Log.LogInfo(GeneralCategory, "Exiting OutlookApplication::LoadComboValues()");
        }

        /// <summary>
        /// Central click handler for every menu button, dispatching on the button's Tag. When
        /// validation fails only Register and About run; any other click returns with no action and
        /// no exit log entry.
        /// </summary>
        private void Cbb_Click(OfficeUtl.CommandBarButton cbb, ref bool cancelDefault)
        {
            Log.LogInfo(GeneralCategory, "Entering OutlookApplication::Cbb_Click()");

            if (!Validator.DoValidation() &&
                cbb.Tag != OutlookApplication.RegisterTag &&
                cbb.Tag != AboutTag)
            {
            }
            else
            {
                Log.LogInfo(GeneralCategory, "Tag: {0}", cbb.Tag);
                try
                {
                    // Each case matches a constant used when the button was created. Exceptions
                    // thrown by the actions are shown and logged, so they do not propagate out of
                    // the click handler.
                    switch (cbb.Tag)
                    {
                        case OutlookApplication.RecmShowClientsTag:
                            this.ShowClients();
                            break;
                        case OutlookApplication.RecmNewClientTag:
                            this.AddClient();
                            break;
                        case OutlookApplication.ConvertToRECMTag:
                            this.ConvertClientsToRecmFormat();
                            break;
                        case OutlookApplication.ConvertFromRECMTag:
                            this.ConvertClientsFromRecmFormat();
                            break;
                        case OutlookApplication.RegisterTag:
                            this.ApplyRegistration();
                            break;
                        case OutlookApplication.AboutTag:
                            this.AboutBox();
                            break;
                        case OutlookApplication.CampaignListTag:
                            this.ShowCampaignList();
                            break;
                        case OutlookApplication.ConfigAgentInfoTag:
                            this.ConfigAgentInfo();
                            break;
                        case OutlookApplication.ConfigDDAgentInfoTag:
                            this.ConfigDDAgentInfo();
                            break;                       
                        case OutlookApplication.ConfigDDClientTag:
                            this.ConfigDDClient();
                            break;
                        case OutlookApplication.ConfigDDListingsTag:
                            this.ConfigDDListings();
                            break;
                        case OutlookApplication.ConfigDDPurchaseTag:
                            this.ConfigDDPurchase();
                            break;
                        case OutlookApplication.ConfigMlsIDTag:
                            this.ConfigMlsID();
                            break;
                        case OutlookApplication.CampaignImportTag:
                            this.ImportPreBuiltCampaigns();
                            break;
                        default:
                            // A tag with no case only reports the button's caption.
                            MessageBox.Show(string.Format("CommandBarButton {0} clicked.", cbb.Caption));
                            Log.LogInfo(GeneralCategory, "CommandBarButton " + cbb.Caption + " clicked.");
                            break;
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    Log.LogError(GeneralCategory, ex);
                }

                Log.LogInfo(GeneralCategory, "Exiting OutlookApplication::Cbb_Click()");
            }
        }

        /// <summary>
        /// Checks the built-in template credentials: the hash of the fixed email and passphrase is
        /// compared with the fixed key. The answer depends only on these constants and
        /// Validator.GenerateHash, so it is the same on every call.
        /// </summary>
        private bool IsFreeCampaignTemplate()
        {
            string email = "free@campaigns.example";
            string key = "FREE-TEMPLATE-KEY";
            string passPhrase = "FREE-TEMPLATE-PASSPHRASE";

            string hash = Validator.GenerateHash(email, passPhrase, "1");

            if (key == hash)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Imports a campaign from a .tmz archive chosen by the user. The archive is unpacked to a
        /// temp folder named after the file, and the first top-level file is read as a binary
        /// Template. After the key check, the campaign is written as XML under the shared Campaigns
        /// folder, and its attachment folder is moved beside it. The temp folder is deleted on
        /// success, by IsValidKeyAndEmail when the check fails, and in the catch on any error.
        /// </summary>
        private void ImportPreBuiltCampaigns()
        {
            Log.LogInfo(GeneralCategory, "Entering OutlookApplication::ImportPreBuiltCampaigns()");
            string tempPath = null;
            try
            {
                try
                {                    
                    OpenFileDialog ofd = new OpenFileDialog();
                    ofd.Filter = "Template files|*.tmz";
                    ofd.Title = "Select template file";

                    // Setting the current directory and loading the campaigns assembly explicitly
                    // put it in the domain before deserialization, where
                    // CurrentDomain_AssemblyResolve can hand it out by simple name.
                    Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    Assembly.Load("REClientManager.Campaigns");

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        // Hooked only after the user confirms the file; the finally block unhooks
                        // it in every case, and removing a handler that was never added does
                        // nothing.
                        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);

                        FastZip zp = new FastZip(); 
                        // Example: choosing Spring.tmz extracts into <temp>\Spring; an existing
                        // folder of that name is reused.
                        tempPath =  Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(ofd.SafeFileName)); 
                        
                        if (!Directory.Exists(tempPath))
                        {
                            Directory.CreateDirectory(tempPath);
                        }

                        zp.ExtractZip(ofd.FileName, tempPath,".");

                        // Only the first file and the first subfolder are used, so an archive is
                        // expected to hold one template file and at most one attachment folder at
                        // its top level.
                        string[] files = Directory.GetFiles(tempPath);
                        string[] folders = Directory.GetDirectories(tempPath);
                       
                        Template template = ObjectXMLSerializer<Template>.Load(files[0], SerializedFormat.Binary);
                        string key = template.TemplateKey;
                        string email = string.Empty;
                        string key1 = string.Empty;
                        string key2 = string.Empty;

                        // IsValidKeyAndEmail deletes the temp folder itself when it returns false,
                        // so nothing more is needed on that path.
                        if (IsValidKeyAndEmail(tempPath, key, ref email, ref key1, ref key2))
                        {
                            string campaignFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
                            campaignFolder = Path.Combine(campaignFolder, "Campaigns");

                            Directory.CreateDirectory(campaignFolder);
                            // A template without an ID gets a new GUID, which names both the
                            // campaign file and its attachment folder.
                            if(string.IsNullOrEmpty(template.Campaign.ID))
                                template.Campaign.ID = Guid.NewGuid().ToString();

                            // The campaign file has no extension; it is named by the ID alone.
                            string serializedFile = Path.Combine(campaignFolder, template.Campaign.ID);
                            
                            #region Fill Campaign items attachments properties

                            foreach (var ci in template.Campaign.CampaignItems)
                            {
                                if (ci.Attachments != null)
                                {
                                    foreach (CampaignItemAttachments cia in ci.Attachments)
                                    {
                                        // ShortFilePath is relative to the Campaigns folder.
                                        // Example: ID abc and file a.pdf give
                                        // abc_Attachment\a.pdf, which matches the folder moved
                                        // into place below.
                                        cia.ShortFilePath = template.Campaign.ID + "_Attachment";
                                        cia.ShortFilePath = Path.Combine(cia.ShortFilePath, cia.FileName);
                                    }
                                }                            
                            }
                            #endregion                          
                          
                            // Written as an XML document, while the template itself was read as
                            // binary.
                            ObjectXMLSerializer<REClientManager.Campaigns.Campaign>.Save(template.Campaign, serializedFile, SerializedFormat.Document);                            

                            //Copy attachment directory
                            if (folders != null && folders.Length > 0)
                            { 
                                // The attachment folder sits next to the campaign file, for
                                // example Campaigns\abc_Attachment.
                                string attachmentFolder = string.Format("{0}_Attachment",serializedFile);                                
                                // A campaign imported again replaces its attachments with the template's.
                                if (Directory.Exists(attachmentFolder))
                                    Directory.Delete(attachmentFolder, true);
                                // The extracted subfolder is moved, not copied, so only the
                                // template file remains for the temp cleanup.
                                Directory.Move(folders[0], attachmentFolder);
                            }


                            MessageBox.Show("Successfully imported", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            //Clean up folder
                            Directory.Delete(tempPath, true);    
                        }       
                    }

                }
                catch (System.Exception ex)
                {
                    // Any failure, from opening the archive to saving, shows one generic message;
                    // the details go to the log, and the temp folder is removed if present.
                    MessageBox.Show("Could not open file or file not in the correct format.", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Log.LogInfo(GeneralCategory, "Could not open file or file not in the correct format");
                    Log.LogError(GeneralCategory, ex);
                    if (tempPath != null && Directory.Exists(tempPath))
                        Directory.Delete(tempPath, true);
                }
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(CurrentDomain_AssemblyResolve);                
                Log.LogInfo(GeneralCategory, "Exiting OutlookApplication::ImportPreBuiltCampaigns()");
            }
        }        

        /// <summary>
        /// Asks for and checks registration data unless the built-in template check passes. For a
        /// paid template, the dialog's trimmed key must equal Validator.GenerateHash of the trimmed
        /// email, the template's own key and "1". A mismatch or a cancelled dialog deletes the temp
        /// folder and returns false.
        /// </summary>
        private bool IsValidKeyAndEmail(string tempPath, string templateKey, ref string email, ref string key, ref string key2)
        {
            
            TemplateRegistration tr = null;
            if (!IsFreeCampaignTemplate())
            {
                tr = new TemplateRegistration();
                if (tr.ShowDialog() == DialogResult.OK)
                {
                    email = tr.Email.Trim();
                    key = tr.Key.Trim();
                    key2 = Validator.GenerateHash(email, templateKey, "1");

                    if (key != key2)
                    {
                        DialogResult result = MessageBox.Show("Invalid registration info", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Error);                       
                        if (result == DialogResult.OK || result == DialogResult.Cancel)
                        {
                            Directory.Delete(tempPath, true);                            
                            return false;
                        }
                    }
                }
                else
                {
                    Directory.Delete(tempPath, true);
                    return false;
                }
            }
            else
            {
                if (key != key2)
                {
                    MessageBox.Show("Invalid registration info", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Directory.Delete(tempPath, true);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Resolves an assembly request by simple name against the assemblies already loaded in the
        /// domain, ignoring version, culture and key. Example: a request for
        /// "REClientManager.Campaigns, Version=…, Culture=neutral" matches the loaded
        /// REClientManager.Campaigns. With no match it returns null, and the load fails as it would
        /// without the handler.
        /// </summary>
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly result = null;
            string dllname = args.Name;
            
            string truncatedName = dllname.Split(',')[0];
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            
            foreach (Assembly assembly in assemblies)
            {
                if (truncatedName == assembly.FullName.Split(',')[0])
                {
                    result = assembly;
                    break;
                }
            }

            return result;                       
                       
        }

        private void ConfigMlsID()
        {
            FormMLSURLConfig fm = new FormMLSURLConfig();
            fm.ShowDialog();
        }

        private void ConfigAgentInfo()
        {
            AgentInformationForm ai = new AgentInformationForm();
            ai.ShowDialog();
        }

        private void ConfigDDAgentInfo()
        {
            // Each data-dictionary entry loads its field definitions from a resource through
            // ObjectXMLSerializer and shows them in a modal DataDictionary with the given title.
            // The four methods differ only in the resource and the title.
            REClientManager.Common.FormSrc form = ObjectXMLSerializer<REClientManager.Common.FormSrc>.Load(REClientManager.Properties.Resources.DDAgentInfo);
            DataDictionary dt = new DataDictionary(form, "Agent Information");
            dt.ShowDialog();
        }
        private void ConfigDDClient()
        {
            REClientManager.Common.FormSrc form = ObjectXMLSerializer<REClientManager.Common.FormSrc>.Load(REClientManager.Properties.Resources.DDClient);
            DataDictionary dt = new DataDictionary(form, "Clients");
            dt.ShowDialog();
        }

        private void ConfigDDListings()
        {
            REClientManager.Common.FormSrc form = ObjectXMLSerializer<REClientManager.Common.FormSrc>.Load(REClientManager.Properties.Resources.DDListings);
            DataDictionary dt = new DataDictionary(form, "Listings");
            dt.ShowDialog();
        }

        private void ConfigDDPurchase()
        {
            REClientManager.Common.FormSrc form = ObjectXMLSerializer<REClientManager.Common.FormSrc>.Load(REClientManager.Properties.Resources.DDPurchase);
            DataDictionary dt = new DataDictionary(form, "Purchases");
            dt.ShowDialog();
        }

        private void ShowCampaignList()
        {
            CampaignsList cl = new CampaignsList(Application);
            cl.ShowDialog();
        }

        private void AboutBox()
        {
            AboutForm abtForm = new AboutForm();
            abtForm.ShowDialog();
        }

        private void ApplyRegistration()
        {
            RegistrationForm regForm = new RegistrationForm();
            regForm.ShowDialog();
        }

        private void ConvertClientsFromRecmFormat()
        {
            // The copy form's flag sets the direction: false converts to Outlook contacts, and
            // true converts to RECM contacts. The form is disposed explicitly because a form shown
            // with ShowDialog is not disposed when it closes.
            CopyContactsForm ccForm = new CopyContactsForm(this.outlookApplicationObject as Outlook.Application, false);
            ccForm.ShowDialog();
            ccForm.Dispose();
        }

        private void ConvertClientsToRecmFormat()
        {
            CopyContactsForm ccForm = new CopyContactsForm(this.outlookApplicationObject as Outlook.Application, true);
            ccForm.ShowDialog();
            ccForm.Dispose();
        }

        /// <summary>
        /// Switches the active explorer to the clients folder found under the default store's root;
        /// if none is found, nothing changes.
        /// </summary>
        private void ShowClients()
        {
            Outlook.MAPIFolder rootIpmSubtree = (Outlook.MAPIFolder)this.Application.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Parent;

            Outlook.MAPIFolder folder = Globals.FindClientsFolder(rootIpmSubtree);
            if (folder == null)
            {
                return;
            }

            this.Application.ActiveExplorer().CurrentFolder = folder;
        }

        /// <summary>
        /// Shows the clients folder first, then opens a new item in it. The message class
        /// IPM.Contact.RECMClients is the one Inspectors_NewInspector maps to ClientsFormHandler,
        /// so the opened window is handled there.
        /// </summary>
        private void AddClient()
        {
            this.ShowClients();

            Outlook.MAPIFolder rootIpmSubtree = (Outlook.MAPIFolder)this.Application.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Parent;

            Outlook.MAPIFolder clientFolder = Globals.FindClientsFolder(rootIpmSubtree);
            if (clientFolder == null)
            {
                return;
            }

            Outlook.ContactItem newItem = (Outlook.ContactItem)clientFolder.Items.Add("IPM.Contact.RECMClients");
            // Display(false) opens the window modelessly, so the click returns at once.
            newItem.Display(false);
        }

        /************************************/

        #region Helpers

        /// <summary>
        /// Adds a popout menu to the target
        /// </summary>
        /// <param name="target">The commandbar (or commandbarcontrol) to add the popout to</param>
        /// <param name="cType">A type of control object</param>
        /// <param name="caption">The caption of the popout on the menu</param>
        /// <param name="tag">The unique identifier</param>
        /// <param name="style">The style of the popout</param>
        /// <param name="visible">Boolean indicating the visible setting of the object</param>
        /// <param name="temp">Boolean indicating whether or not the control is temporary</param>
        /// <returns>The commandbar object</returns>
        private OfficeUtl.CommandBarPopup AddPopup(OfficeUtl.CommandBarPopup target, OfficeUtl.MsoControlType cType, string caption, string tag, OfficeUtl.MsoButtonStyle style,
                                                 bool visible, bool temp)
        {
            // Appends the popup at the end of target's controls. Optional COM arguments are filled
            // with Type.Missing, and every popup gets the shared ReAction string as its OnAction.
            OfficeUtl.CommandBarPopup newPopup = (OfficeUtl.CommandBarPopup)(target.Controls.Add(cType, this.typeMissing, this.typeMissing, this.typeMissing, temp));
            newPopup.Caption = caption;
            newPopup.Tag = tag;
            newPopup.OnAction = OutlookApplication.ReAction;
            newPopup.Visible = visible;
            return newPopup;
        }

        /// <summary>
        /// Finds a particular button in the target
        /// </summary>
        /// <param name="target">The target of search (will only look at the main level of the target)</param>
        /// <param name="btnTag">The tag of the button to look for</param>
        /// <returns>The command bar button found (or null if none is found)</returns>
        private OfficeUtl.CommandBarButton FindButton(OfficeUtl.CommandBar target, string btnTag)
        {
            // Only the direct controls of target are scanned. Controls other than buttons are
            // skipped even with a matching tag, and the first match wins.
            foreach (OfficeUtl.CommandBarControl cbC in target.Controls)
            {
                if (cbC is OfficeUtl.CommandBarButton)
                {
                    if (cbC.Tag == btnTag)
                    {
                        return (OfficeUtl.CommandBarButton)cbC;
                    }
                }
            }

            //Nothions found so send back null
            return null;
        }

        /// <summary>
        /// Finds a particular button in the target
        /// </summary>
        /// <param name="target">The target of search (will only look at the main level of the target)</param>
        /// <param name="btnTag">The tag of the button to look for</param>
        /// <returns>The command bar button found (or null if none is found)</returns>
        private OfficeUtl.CommandBarButton FindButton(OfficeUtl.CommandBarPopup target, string btnTag)
        {
            // Same search as the CommandBar overload; this one takes a popup as the target.
            foreach (OfficeUtl.CommandBarControl cbC in target.Controls)
            {
                if (cbC is OfficeUtl.CommandBarButton)
                {
                    if (cbC.Tag == btnTag)
                    {
                        return (OfficeUtl.CommandBarButton)cbC;
                    }
                }
            }

            //Nothions found so send back null
            return null;
        }

        /// <summary>
        /// Finds a command bar in the command bar collection by name
        /// </summary>
        /// <param name="cbCol">Command bar collection in which to find the command bar</param>
        /// <param name="tbName">Name of the command bar to look for</param>
        /// <returns>The command bar object</returns>
        private OfficeUtl.CommandBar FindCommandBar(OfficeUtl.CommandBars cbCol, string tbName)
        {
            // Exact, case-sensitive comparison on Name; returns null when no bar matches.
            foreach (OfficeUtl.CommandBar bar in cbCol)
            {
                if (bar.Name == tbName)
                {
                    return bar;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a command bar in the command bar collection by id
        /// </summary>
        /// <param name="cbCol">Command bar collection in which to find the command bar</param>
        /// <param name="tbId">Name of the command bar to look for</param>
        /// <returns>The command bar object</returns>
        private OfficeUtl.CommandBar FindCommandBar(OfficeUtl.CommandBars cbCol, int tbId)
        {
            foreach (OfficeUtl.CommandBar bar in cbCol)
            {
                if (bar.Id == tbId)
                {
                    return bar;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a popup menu in the toolbar
        /// </summary>
        /// <param name="target">The commandbar or popup to start the search under</param>
        /// <param name="menuTag">The tag (identifier) of the menu to find</param>
        /// <returns>The command bar popup object representing the menu</returns>
        private OfficeUtl.CommandBarPopup FindMenu(object tgr, string menuTag)
        {
            // tgr must be a CommandBar; anything else fails the cast, lands in the catch with a
            // message box, and yields null just like a miss.
            try
            {
                OfficeUtl.CommandBar target = (OfficeUtl.CommandBar)tgr;
                foreach (OfficeUtl.CommandBarControl cbC in target.Controls)
                {
                    if (cbC is OfficeUtl.CommandBarPopup)
                    {
                        if (cbC.Tag == menuTag)
                        {
                            return (OfficeUtl.CommandBarPopup)cbC;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.LogError(GeneralCategory, ex);
                MessageBox.Show("OutlookAddin::FindMenu Error:" + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Finds a popup menu in the toolbar
        /// </summary>
        /// <param name="target">The commandbar or popup to start the search under</param>
        /// <param name="menuID">The id of the menu to find</param>
        /// <returns>The command bar popup object representing the menu</returns>
        private OfficeUtl.CommandBarPopup FindMenu(object tgr, int menuId)
        {
            // Same search keyed on the control's Id instead of its Tag.
            try
            {
                OfficeUtl.CommandBar target = (OfficeUtl.CommandBar)tgr;
                foreach (OfficeUtl.CommandBarControl cbC in target.Controls)
                {
                    if (cbC is OfficeUtl.CommandBarPopup)
                    {
                        if (cbC.Id == menuId)
                        {
                            return (OfficeUtl.CommandBarPopup)cbC;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.LogError(GeneralCategory, ex);
                MessageBox.Show("OutlookAddin::FindMenu Error:" + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Finds the index of a popup menu for positioning
        /// </summary>
        /// <param name="target">The toolbar to start the search under</param>
        /// <param name="menuID">The id of the menu to find</param>
        private int FindMenuIndex(OfficeUtl.CommandBar target, int menuId)
        {
            // Returns the position of a popup with the given id on target, or -1 when FindControl
            // finds none; the AddMenu helper treats any value of 0 or less as "append".
            int beforeID = -1;

            OfficeUtl.CommandBarControl cbc =
                target.FindControl(OfficeUtl.MsoControlType.msoControlPopup, menuId, this.typeMissing, this.typeMissing, this.typeMissing);

            if (cbc != null)
            {
                beforeID = cbc.Index;
            }

            return beforeID;
        }

        /// <summary>
        /// Adds a command bar button under the target
        /// </summary>
        /// <param name="target">The menubar to add the button to (or command bar control)</param>
        /// <param name="cType">A type of control object</param>
        /// <param name="caption">The caption of the button on the menu</param>
        /// <param name="tag">The unique identifier</param>
        /// <param name="style">The style of the button</param>
        /// <param name="visible">Boolean indicating the visible setting of the object</param>
        /// <param name="temp">Boolean indicating whether or not the control is temporary</param>
        /// <returns>The button object</returns>
        private OfficeUtl.CommandBarButton AddButton(OfficeUtl.CommandBar target, OfficeUtl.MsoControlType cType, string caption, string tag, OfficeUtl.MsoButtonStyle style,
                                                 bool visible, bool temp)
        {
            // Appends the button and applies its caption, tag, style, the shared OnAction string
            // and its visibility; the overload below does the same for a popup target.
            OfficeUtl.CommandBarButton newButton = (OfficeUtl.CommandBarButton)(target.Controls.Add(cType, this.typeMissing, this.typeMissing, this.typeMissing, temp));
            newButton.Caption = caption;
            newButton.Tag = tag;
            newButton.Style = style;
            newButton.OnAction = OutlookApplication.ReAction;
            newButton.Visible = visible;
            return newButton;
        }

        /// <summary>
        /// Adds a command bar button under the target
        /// </summary>
        /// <param name="target">The menubar to add the button to (or command bar control)</param>
        /// <param name="cType">A type of control object</param>
        /// <param name="caption">The caption of the button on the menu</param>
        /// <param name="tag">The unique identifier</param>
        /// <param name="style">The style of the button</param>
        /// <param name="visible">Boolean indicating the visible setting of the object</param>
        /// <param name="temp">Boolean indicating whether or not the control is temporary</param>
        /// <returns>The button object</returns>
        private OfficeUtl.CommandBarButton AddButton(OfficeUtl.CommandBarPopup target, OfficeUtl.MsoControlType cType, string caption, string tag, OfficeUtl.MsoButtonStyle style,
                                                 bool visible, bool temp)
        {
            OfficeUtl.CommandBarButton newButton = (OfficeUtl.CommandBarButton)(target.Controls.Add(cType, this.typeMissing, this.typeMissing, this.typeMissing, temp));
            newButton.Caption = caption;
            newButton.Tag = tag;
            newButton.Style = style;
            newButton.OnAction = OutlookApplication.ReAction;
            newButton.Visible = visible;
            return newButton;
        }

        /// <summary>
        /// Adds a main popup menu to the toolbar at a certain position
        /// </summary>
        /// <param name="target">The toolbar to add the popup to</param>
        /// <param name="caption">The caption of the menu</param>
        /// <param name="tag">The unique identifier used to search for it</param>
        /// <param name="visible">Whether it is visible by default</param>
        /// <param name="before">A number indicating where it should be inserted</param>
        /// <param name="temp">Whether it is a temporary bar or not</param>
        /// <returns>The new menu</returns>
        private OfficeUtl.CommandBarPopup AddMenu(OfficeUtl.CommandBar target, string caption, string tag, bool visible, int before, bool temp)
        {
            // Adds a top-level popup, inserted at position before when that is positive and
            // appended otherwise. Example: before 5 puts the popup at index 5 and moves the
            // control that was there to 6, while -1 appends. A null result is logged and returned,
            // which AddMenu treats as no menu.
            OfficeUtl.CommandBarPopup menu = null;

            if (before > 0)
            {
                menu = (OfficeUtl.CommandBarPopup)(target.Controls.Add(OfficeUtl.MsoControlType.msoControlPopup, this.typeMissing, this.typeMissing, before, temp));
            }
            else
            {
                menu = (OfficeUtl.CommandBarPopup)(target.Controls.Add(OfficeUtl.MsoControlType.msoControlPopup, this.typeMissing, this.typeMissing, this.typeMissing, temp));
            }

            if (menu != null)
            {
                menu.Caption = caption;
                menu.Tag = tag;
                menu.Visible = visible;
            }
            else
            {
                Log.LogError(GeneralCategory, "OutlookAddin::AddMenu: Couldn't add menu!");
            }
            return menu;
        }

        /// <summary>
        /// Enumerate MAPI folders and find subfolders
        /// </summary>
        /// <param name="folderIn"></param>
        /// <returns></returns>
        private string EnumerateStorages(Outlook.MAPIFolder folderIn)
        {
            // Builds a depth-first listing of full folder paths, each followed by CRLF; passing
            // null starts from every top-level store in the session. Example: a store holding
            // Inbox, which holds A, yields the store, Inbox and A paths in that order, each parent
            // before its children.
            string folders = String.Empty;
            if (folderIn == null)
            {
                foreach (Outlook.MAPIFolder folderIn2 in this.Application.Session.Folders)
                {
                    folders = folders + folderIn2.FullFolderPath + "\r\n";
                    folders += this.EnumerateStorages(folderIn2);
                }
            }
            else
            {
                foreach (Outlook.MAPIFolder folderIn2 in folderIn.Folders)
                {
                    folders = folders + folderIn2.FullFolderPath + "\r\n";
                    folders += this.EnumerateStorages(folderIn2);
                }
            }

            return folders;
        }

        /// <summary>
        /// Checks only the immediate subfolders of folderIn for the exact name used when the
        /// clients folder is created.
        /// </summary>
        private bool CheckForInstalledFolders(Outlook.MAPIFolder folderIn)
        {
            foreach (Outlook.MAPIFolder folderIn2 in folderIn.Folders)
            {
                if (folderIn2.Name == "Contacts - Real Estate")
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the default message class and display name of a folder at MAPI level through the
        /// store accessor. A folder the accessor cannot open is skipped, with nothing logged but
        /// the entry and exit lines.
        /// </summary>
        private void SetDefaultFormForFolder(string defaultMessageClass, string defaultDisplayName, Outlook.MAPIFolder folder)
        {
            Log.LogInfo(GeneralCategory, "Entering OutlookApplication::SetDefaultFormForFolder()");

            // PR_DEF_POST_MSGCLASS and PR_DEF_POST_DISPLAYNAME are the standard MAPI properties
            // that hold a folder's default form class and name.
            const uint PR_DEF_POST_MSGCLASS = 0x36E5001E;
            const uint PR_DEF_POST_DISPLAYNAME = 0x36E6001E;

            AddinExpress.MAPI.Folder f = null;
            try
            {
                // Any exception from the lookup is swallowed and treated like a folder the
                // accessor cannot open.
                f = this.adxmapiStoreAccessor.GetMapiFolder(folder);
            }
            catch
            {
                f = null;
            }
            if (f != null)
            {
                Log.LogInfo(GeneralCategory, "SetProperties {0}", folder.Name);

                f.SetProperty(PR_DEF_POST_MSGCLASS, defaultMessageClass);
                Log.LogInfo(GeneralCategory, "SetProperty PR_DEF_POST_MSGCLASS Passed folder {0}", folder.Name);
                f.SetProperty(PR_DEF_POST_DISPLAYNAME, defaultDisplayName);
                Log.LogInfo(GeneralCategory, "SetProperty PR_DEF_POST_DISPLAYNAME Passed folder {0}", folder.Name);
            }
            Log.LogInfo(GeneralCategory, "Exiting OutlookApplication::SetDefaultFormForFolder()");

        }

        #endregion Helpers

        #endregion

        #region Members

        /// <summary>
        /// Static, so opened contact IDs are shared across instances for the life of the process.
        /// Inspectors_NewInspector adds to the list, and no member here removes entries.
        /// </summary>
        private static List<string> openedItemsEntryIDs = new List<string>();

        private Outlook.Application app;

        // Menu definitions
        private OfficeUtl.CommandBarPopup recmMenu = null;
        /// <summary>
        /// Menu controls kept so AddMenu can reuse them on later calls. Buttons are also found
        /// again by tag, while popups are reused only through these fields.
        /// </summary>
        private OfficeUtl.CommandBarButton cbbShowClients;
        private OfficeUtl.CommandBarButton cbbNewClient;
        private OfficeUtl.CommandBarPopup convert;
        private OfficeUtl.CommandBarButton convertToRECM;
        private OfficeUtl.CommandBarButton convertFromRECM;
        private OfficeUtl.CommandBarButton register;
        private OfficeUtl.CommandBarButton about;
        private OfficeUtl.CommandBarButton campaignList;
        private OfficeUtl.CommandBarButton campaignImport;

        private OfficeUtl.CommandBarPopup campaign;

        private OfficeUtl.CommandBarPopup config;
        private OfficeUtl.CommandBarButton configMlsID;
        private OfficeUtl.CommandBarButton configAgentInfo;
        private OfficeUtl.CommandBarPopup configDataDictionary;
        private OfficeUtl.CommandBarButton configDDAgentInfo;
        private OfficeUtl.CommandBarButton configDDClient;
        private OfficeUtl.CommandBarButton configDDListings;
        private OfficeUtl.CommandBarButton configDDPurchase;

        /// <summary>
        /// The timer raises Timer_Elapsed, and previousSignal holds the last tick time it compares
        /// against; CleanUp stops and disposes the timer.
        /// </summary>
        private System.Timers.Timer timer;
        private DateTime previousSignal;

        // This is just an empty value that can be used for missing optional arguments
        private object typeMissing = System.Type.Missing;

        // This can be used to access the outlook object model (although usually only useful from within the store/form)
        private object outlookApplicationObject = null;

        // This is useful for capturing events (e.g. NewMail)
        private AddinExpress.MAPI.ADXMAPIStoreAccessor adxmapiStoreAccessor;

        // Use events from these objects
        private Outlook.Inspectors inspectors;

        /// <summary>
        /// Only the most recently opened handler is referenced here. Inspectors_NewInspector
        /// replaces it, and FormHandler_InspectorClosed clears it only when that same handler
        /// closes.
        /// </summary>
        private BaseFormHandler formHandler = null;     

        #endregion
        /// <summary>
        /// Set by CreateRECMFolders2 from the root folder's store; AddMenu builds nothing while it
        /// is Pst.
        /// </summary>
        private StoreType storeType;
    }
}
