/*
 * Runs the add-in's whole lifecycle against an Outlook application object: Start connects a new
 * OutlookAddin after startup, and Run wraps each action in Modal.Answer. Run logs every dialog in
 * `dialogs`, by type name or by text for message boxes, and answers the install location chooser
 * with the given button. Menus, Item, Captions and Buttons walk the "RE Client Management" popup
 * on the active explorer's menu bar. Handler uses reflection to read which form handler the add-in
 * attached to the last opened window. The constructor deletes the settings and combo-values files,
 * so each test begins as a first run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using RECM.Tests.Helpers;
using REClientManager;
using REClientManager.Common;
using REClientManager.WindowsForms;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace RECM.Tests
{
    // The start as Outlook does it: OnConnection (not at Outlook's own start, so it runs OnStartupComplete), the menu's
    // buttons clicked, OnDisconnection.
    public class StartTests
    {
        static readonly string Recm = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");

        /// <summary>
        /// A new Outlook object per test; its Session, explorer and Inspectors are what the add-in
        /// is given.
        /// </summary>
        readonly Outlook.Application outlook = new Outlook.Application();
        readonly List<string> dialogs = new List<string>();
        /// <summary>
        /// OnConnection and OnDisconnection take this array by ref, so it has to be a variable.
        /// </summary>
        Array custom = new object[0];

        // No settings: a fresh trial, no RECM folders known.
        public StartTests()
        {
            // The folder is created so that the deletes don't throw when it is missing.
            Directory.CreateDirectory(Recm);
            File.Delete(Path.Combine(Recm, "AppConfiguration.xml"));
            File.Delete(Path.Combine(Recm, "ComboValues.xml"));
        }

        Outlook.MAPIFolder Root
        {
            // The Inbox's parent is the store root, where the clients folder lives when personal
            // folders is chosen.
            get { return outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Parent; }
        }

        CommandBarControls MenuBar
        {
            get { return outlook.ActiveExplorer().CommandBars.ActiveMenuBar.Controls; }
        }

        // Runs `open`, answering the location chooser with `chooserButton` and handing other dialogs to `answer`;
        // the types of the dialogs (and MessageBox texts) are recorded in `dialogs`.
        void Run(Action open, string chooserButton = "btnPersonalFolders", Action<Form> answer = null)
        {
            Modal.Answer(open, f =>
            {
                dialogs.Add(f.GetType().Name == "MessageBoxForm" ? Modal.Text(f) : f.GetType().Name);
                // The chooser is always answered with `chooserButton`, and `answer` never sees it.
                if (f is InstallLocationChouser)
                    Modal.Click(f, chooserButton);
                else if (answer != null)
                    answer(f);
            });
        }

        OutlookAddin Start(string chooserButton = "btnPersonalFolders")
        {
            var addin = new OutlookAddin();
            // The connected add-in is returned so that tests can disconnect it or read its form
            // handler.
            Run(() => addin.OnConnection(outlook, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom), chooserButton);
            return addin;
        }

        List<CommandBarControl> Menus()
        {
            // Returns a list rather than a single item so that tests can check for no menu or for
            // a duplicate.
            return MenuBar.Cast<CommandBarControl>().Where(c => c.Caption == "RE Client Management").ToList();
        }

        CommandBarButton Item(string path)
        {
            // Each '>'-separated part selects the first child with that caption one popup deeper;
            // the cast to a button fails if the path ends on a popup.
            CommandBarControl control = Menus().Single();
            foreach (string part in path.Split('>'))
                control = ((CommandBarPopup)control).Controls.Cast<CommandBarControl>().First(c => c.Caption == part);
            return (CommandBarButton)control;
        }

        static IEnumerable<string> Captions(CommandBarPopup popup)
        {
            // Walks depth-first, giving each caption before its children, with the parent's
            // caption and '>' prefixed: Configuration, then Data Dictionary, then Clients yields
            // "Configuration>Data Dictionary>Clients".
            foreach (CommandBarControl c in popup.Controls)
            {
                yield return c.Caption;
                if (c is CommandBarPopup)
                    foreach (string sub in Captions((CommandBarPopup)c))
                        yield return c.Caption + ">" + sub;
            }
        }

        static IEnumerable<CommandBarButton> Buttons(CommandBarPopup popup)
        {
            // Flattens the menu into its leaf buttons, descending into every popup.
            return popup.Controls.Cast<CommandBarControl>()
                .SelectMany(c => c is CommandBarPopup ? Buttons((CommandBarPopup)c) : new[] { (CommandBarButton)c });
        }

        [Theory]
        [InlineData("btnPersonalFolders", "Mailbox - Agent")]
        [InlineData("btnContacts", "Contacts")]
        public void First_start_asks_where_creates_the_folders_with_their_forms_and_adds_the_menu(string button, string parent)
        {
            // Personal folders places the clients folder under the store root, and Contacts places
            // it under the Contacts folder.
            Start(button);

            // On a first run the location chooser is the only dialog shown.
            Assert.Equal(new[] { "InstallLocationChouser" }, dialogs);
            var clients = Globals.FindFolderByName("Contacts - Real Estate", Root);
            Assert.Equal(parent, clients.Parent.Name);
            Assert.Equal("IPM.Contact.RECMClients", clients.DefaultMessageClass);
            Assert.Equal("IPM.Contact.RECMListings", Globals.FindFolderByName("Listings", clients).DefaultMessageClass);
            Assert.Equal("IPM.Contact.RECMPurchase", Globals.FindFolderByName("Purchases", clients).DefaultMessageClass);
            Assert.Equal(new[] { "Show clients", "New client", "Convert", "Convert>Convert to Outlook contacts",
                "Convert>Convert To RECM contacts", "Campaigns", "Campaigns>Campaign Creation and Management",
                "Campaigns>Import pre-built campaigns", "Configuration", "Configuration>Config MLS URL",
                "Configuration>Agent Information", "Configuration>Data Dictionary",
                "Configuration>Data Dictionary>Agent Information", "Configuration>Data Dictionary>Clients",
                "Configuration>Data Dictionary>Listings", "Configuration>Data Dictionary>Purchases", "Register...",
                "About..." }, Captions((CommandBarPopup)Menus().Single()));
            // The first start also writes the combo values file that the constructor deleted.
            Assert.True(File.Exists(Path.Combine(Recm, "ComboValues.xml")));
        }

        [Fact]
        public void A_PST_store_gets_the_store_error_and_neither_folders_nor_menu()
        {
            // Marks the session's store as a PST store, which gets the error form instead of the
            // setup.
            outlook.Session.StoreID = Outlook.NameSpace.PstStoreID;
            Start();
            Assert.Equal(new[] { "MapiErrorForm" }, dialogs);
            Assert.Null(Globals.FindFolderByName("Contacts - Real Estate", Root));
            Assert.Empty(Menus());
        }

        [Fact]
        public void Outlook_before_9_is_refused()
        {
            outlook.Version = "8.5.0.1234";
            // The too-old version makes OnConnection throw, and no menu is left behind.
            Assert.Throws<ApplicationException>(() => Start());
            Assert.Empty(Menus());
        }

        [Fact]
        public void Second_start_finds_the_folders_and_keeps_one_menu_which_shutdown_removes()
        {
            Start();
            dialogs.Clear();
            OutlookAddin second = Start();

            // The second start finds the folders known from the first run, so no chooser appears
            // and no second clients folder or menu is added.
            Assert.Empty(dialogs);
            Assert.Single(Menus());
            Assert.Single(Root.Folders.Cast<Outlook.MAPIFolder>(), f => f.Name == "Contacts - Real Estate");
            // Disconnecting removes the menu; a contact window opened afterwards gets no form
            // handler from the disconnected add-in.
            second.OnDisconnection(ext_DisconnectMode.ext_dm_UserClosed, ref custom);
            Assert.Empty(Menus());
            Run(() => ((Outlook.ContactItem)outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts).Items.Add()).Display(false));
            Assert.Null(Handler(second));
        }

        [Fact]
        public void Start_after_a_new_version_migrates_the_items_into_new_folders()
        {
            Start();
            var old = Globals.FindFolderByName("Contacts - Real Estate", Root);
            // A saved client in the current folder shows where migration moves existing items.
            var client = (Outlook.ContactItem)old.Items.Add();
            client.Save();
            Configuration.Load();
            // The flag is saved to the settings file so that the next OnConnection sees the
            // migration is scheduled.
            Configuration.AppConfiguration.MigrationScheduled = "1";
            Configuration.Save();
            dialogs.Clear();

            // The migration form is answered with Migrate, and every other dialog with Yes.
            Run(() => new OutlookAddin().OnConnection(outlook, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom), answer: f =>
            {
                if (f is MigrationForm)
                    Modal.Click(f, "btnMigrate");
                else
                    f.DialogResult = DialogResult.Yes;
            });

            Assert.Equal("MigrationForm", dialogs[1]);
            // The existing folder is renamed with " (old version)", a new clients folder with
            // Listings is created, and the client is moved into the new folder.
            Assert.Equal("Contacts - Real Estate (old version)", old.Name);
            var clients = Globals.FindFolderByName("Contacts - Real Estate", Root);
            Assert.Same(clients, client.Parent);
            Assert.NotNull(Globals.FindFolderByName("Listings", clients));
            Configuration.Load();
            // Afterwards the flag is reset to "0", and the settings hold both the new folder's and
            // the old folder's EntryIDs.
            Assert.Equal(("0", clients.EntryID, old.EntryID), (Configuration.AppConfiguration.MigrationScheduled,
                Configuration.AppConfiguration.ClientsFolderEntryID, Configuration.AppConfiguration.ClientsFolderEntryIDMigration));
        }

        // The form handler the add-in gave the last opened item window.
        static object Handler(OutlookAddin addin)
        {
            // Reads the private field "app" of the add-in and then its private "formHandler"; if
            // either field is renamed, GetField returns null and this helper throws.
            object app = typeof(OutlookAddin).GetField("app", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(addin);
            return app.GetType().GetField("formHandler", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app);
        }

        [Fact]
        public void Show_clients_selects_the_clients_folder_and_New_client_gets_the_clients_handler()
        {
            OutlookAddin addin = Start();
            // Show clients switches the explorer to the clients folder; New client opens the first
            // inspector with a clients item and the clients handler.
            Item("Show clients").Execute();
            Assert.Equal("Contacts - Real Estate", outlook.ActiveExplorer().CurrentFolder.Name);

            Item("New client").Execute();
            var client = (Outlook.ContactItem)outlook.Inspectors[1].CurrentItem;
            Assert.Equal("IPM.Contact.RECMClients", client.MessageClass);
            Assert.Equal("ClientsFormHandler", Handler(addin).GetType().Name);
        }

        [Theory]
        [InlineData("Listings", "ListingsFormHandler")]
        [InlineData("Purchases", "PurchasesFormHandler")]
        public void A_new_item_in_Listings_or_Purchases_gets_its_forms_handler(string folder, string handler)
        {
            OutlookAddin addin = Start();
            var clients = Globals.FindFolderByName("Contacts - Real Estate", Root);
            // The handler is chosen from the folder the new item is opened in.
            Run(() => ((Outlook.ContactItem)Globals.FindFolderByName(folder, clients).Items.Add()).Display(false));
            Assert.Equal(handler, Handler(addin).GetType().Name);
        }

        [Theory]
        [InlineData("Convert>Convert to Outlook contacts", "CopyContactsForm")]
        [InlineData("Convert>Convert To RECM contacts", "CopyContactsForm")]
        [InlineData("Campaigns>Campaign Creation and Management", "CampaignsList")]
        [InlineData("Configuration>Config MLS URL", "FormMLSURLConfig")]
        [InlineData("Configuration>Agent Information", "AgentInformationForm")]
        [InlineData("Configuration>Data Dictionary>Agent Information", "DataDictionary")]
        [InlineData("Configuration>Data Dictionary>Clients", "DataDictionary")]
        [InlineData("Configuration>Data Dictionary>Listings", "DataDictionary")]
        [InlineData("Configuration>Data Dictionary>Purchases", "DataDictionary")]
        [InlineData("Register...", "RegistrationForm")]
        [InlineData("About...", "AboutForm")]
        public void Each_menu_item_opens_its_screen(string item, string screen)
        {
            Start();
            dialogs.Clear();
            // Each item opens exactly one form, recorded by its type name; both Convert items
            // share one form, and so do the four Data Dictionary items.
            Run(() => Item(item).Execute());
            Assert.Equal(new[] { screen }, dialogs);
        }

        [Theory]
        [InlineData("agent@example.com", "AB-CDEF-GHIJ-KL", "Invalid registration info")]
        [InlineData("nobody", "Invalid email", "Please enter a valid e-mail address.")]
        [InlineData(null, null, "Could not open file or file not in the correct format.")] // no template inside
        public void Import_refuses_a_wrong_template_or_key_and_removes_the_unpacked_files(string email, string key, string refusal)
        {
            string source = Path.Combine(Path.GetTempPath(), "recm-tmz"), tmz = Path.Combine(Path.GetTempPath(), "Open House.tmz");
            string unpacked = Path.Combine(Path.GetTempPath(), "Open House");
            if (Directory.Exists(source))
                Directory.Delete(source, true);
            // The archive holds an Attachments folder and a "template" file; in the null case that
            // file is plain text, so it can't be loaded.
            Directory.CreateDirectory(Path.Combine(source, "Attachments"));
            File.WriteAllText(Path.Combine(source, "Attachments", "flyer.txt"), "flyer");
            var template = new Template { TemplateKey = "open-house", Campaign = REClientManager.Campaigns.CampaignFactory.GetNewCampaign() };
            template.Campaign.ID = Guid.NewGuid().ToString();
            if (email == null)
                File.WriteAllText(Path.Combine(source, "template"), "not a template");
            else
                ObjectXMLSerializer<Template>.Save(template, Path.Combine(source, "template"), SerializedFormat.Binary);
            // Packs the source folder, subfolders included, into the .tmz file that the import
            // dialog is answered with.
            new ICSharpCode.SharpZipLib.Zip.FastZip().CreateZip(tmz, source, true, null);
            Start();
            dialogs.Clear();

            Run(() => Item("Campaigns>Import pre-built campaigns").Execute(), answer: f =>
            {
                if (f is TemplateRegistration)
                {
                    // The registration form is filled and confirmed; the file dialog is answered
                    // with the archive path.
                    Modal.Find<TextBox>(f, "txtEmail").Text = email;
                    Modal.Find<TextBox>(f, "txtKey").Text = key;
                    Modal.Click(f, "btnOK");
                }
                else if (f.GetType().Name == "DialogForm")
                {
                    Modal.PickFile(f, tmz);
                }
            });

            // An unreadable template is refused before registration is asked for; otherwise the
            // refusal comes after the registration form.
            Assert.Equal(email == null ? new[] { "DialogForm", refusal } : new[] { "DialogForm", "TemplateRegistration", refusal }, dialogs);
            // Whatever the refusal, the archive unpacked beside it in the temp folder is removed,
            // and no campaign file is saved under its ID.
            Assert.False(Directory.Exists(unpacked));
            Assert.False(File.Exists(Path.Combine(Recm, "Campaigns", template.Campaign.ID)));
        }

        [Fact]
        public void Trial_over_leaves_only_Register_and_About_working()
        {
            Validator.DoValidation();
            // Writes the trial start as the Base64 of the date's ASCII text from 40 days ago,
            // beyond the 30-day trial, so the trial counts as over.
            Configuration.AppConfiguration.Value3 = Convert.ToBase64String(Encoding.ASCII.GetBytes(DateTime.Today.AddDays(-40).ToString(CultureInfo.InvariantCulture)));
            Configuration.Save();
            Start();
            Outlook.MAPIFolder current = outlook.ActiveExplorer().CurrentFolder;
            dialogs.Clear();
            // Every leaf button is clicked; only Register and About open a form, and the others
            // neither change the current folder nor open an item window.
            foreach (CommandBarButton button in Buttons((CommandBarPopup)Menus().Single()))
                Run(() => button.Execute());

            Assert.Equal(new[] { "RegistrationForm", "AboutForm" }, dialogs);
            Assert.Same(current, outlook.ActiveExplorer().CurrentFolder);
            Assert.Equal(0, outlook.Inspectors.Count);
        }

        [Fact]
        public void Example_prints_the_menu_and_opens_a_named_item()
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is captured and restored in finally, even if Main throws.
            Console.SetOut(output);
            try
            {
                // With no arguments Main prints the menu tree, indented two spaces per level; with
                // a caption it runs that menu item.
                Run(() => RECMHost.Program.Main(new string[0]));
                Run(() => RECMHost.Program.Main(new[] { "About..." }));
            }
            finally
            {
                Console.SetOut(console);
            }

            // Carriage returns are removed so that the check holds whatever the newline style.
            Assert.Contains("RE Client Management\n  Show clients\n", output.ToString().Replace("\r", ""));
            Assert.Contains("    Data Dictionary\n      Agent Information\n", output.ToString().Replace("\r", ""));
            // Each Main call shows the location chooser, so it appears twice, followed by the
            // about form from the second call.
            Assert.Equal(new[] { "InstallLocationChouser", "InstallLocationChouser", "AboutForm" }, dialogs);
        }
    }
}
