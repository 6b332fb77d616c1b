/*
 * Exercises CopyContactsForm in both directions: with toRecm true it copies contacts from a plain
 * folder into the RECM Clients folder, and with false it copies clients out into a folder the user
 * picks. The constructor builds the folder tree, stores the RECM folders' EntryIDs in
 * Configuration and installs a static PickFolderHandler that answers each folder prompt from the
 * `picks` queue, so a test enqueues folders in the order the form will ask. Run shows the form
 * through Modal.Answer, hands it to the test's action and collects the text of every other dialog,
 * which the tests compare as the run's outcome. Dispose removes the handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RECM.Tests.Helpers;
using REClientManager;
using REClientManager.Common;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace RECM.Tests
{
    // CopyContactsForm as the add-in's Convert menu items open it: new CopyContactsForm(app, toRecm), ShowDialog, Dispose.
    public class ConversionTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for every test, so each test gets its own
        /// Application.
        /// </summary>
        private readonly Outlook.Application app = new Outlook.Application();
        private readonly Outlook.MAPIFolder contacts, clients, listings, other;
        /// <summary>
        /// Answers for the folder picker, first in first out; once it is empty the handler returns
        /// null.
        /// </summary>
        private readonly Queue<Outlook.MAPIFolder> picks = new Queue<Outlook.MAPIFolder>();

        public ConversionTests()
        {
            // The RECM folders as the add-in's start creates them, their EntryIDs kept in the settings.
            contacts = app.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
            // The new folders are created beside the default Contacts folder, under its parent.
            var root = (Outlook.MAPIFolder)contacts.Parent;
            clients = root.Folders.Add("Contacts - Real Estate", Outlook.OlDefaultFolders.olFolderContacts);
            listings = clients.Folders.Add("Listings", Outlook.OlDefaultFolders.olFolderContacts);
            var purchases = clients.Folders.Add("Purchases", Outlook.OlDefaultFolders.olFolderContacts);
            other = root.Folders.Add("Old contacts", Outlook.OlDefaultFolders.olFolderContacts);
            Configuration.Load();
            Configuration.AppConfiguration.ClientsFolderEntryID = clients.EntryID;
            Configuration.AppConfiguration.ListingsFolderEntryID = listings.EntryID;
            Configuration.AppConfiguration.PurchasesFolderEntryID = purchases.EntryID;
            Configuration.Save();
            // Each prompt takes the next queued folder: with listings then other queued, one
            // Select Folder click is refused for listings and then gets other.
            Outlook.NameSpace.PickFolderHandler = s => picks.Count > 0 ? picks.Dequeue() : null;
        }

        public void Dispose()
        {
            // The handler is static, so it is cleared to keep a later test from dequeuing from
            // this instance's queue.
            Outlook.NameSpace.PickFolderHandler = null;
        }

        /// <summary>
        /// The message class picks the kind of item; the contact is saved before returning, and
        /// callers that set more fields save it again.
        /// </summary>
        private static Outlook.ContactItem Add(Outlook.MAPIFolder folder, string messageClass, string first, string last, string company = null)
        {
            var c = (Outlook.ContactItem)folder.Items.Add(messageClass);
            c.FirstName = first;
            c.LastName = last;
            c.CompanyName = company;
            c.Save();
            return c;
        }

        private static T Ctl<T>(Form f, string name) where T : Control
        {
            return Modal.Find<T>(f, name);
        }

        /// <summary>
        /// Each row becomes "text,first subitem", which the tests expect as "Last,First", e.g.
        /// "Smith,John".
        /// </summary>
        private static string[] Rows(Form f)
        {
            return Ctl<ListView>(f, "lvContacts").Items.Cast<ListViewItem>().Select(i => i.Text + "," + i.SubItems[1].Text).ToArray();
        }

        // Opens the form as the add-in does; `act` works it once it is shown. Returns the message boxes' texts.
        private List<string> Run(bool toRecm, Action<CopyContactsForm> act)
        {
            var messages = new List<string>();
            // An exception raised on the UI thread while the form is shown lands in the list as
            // its full text, so a test's exact comparison of messages fails and shows it.
            ThreadExceptionEventHandler failed = (s, e) => messages.Add(e.Exception.ToString());
            Application.ThreadException += failed;
            var form = new CopyContactsForm(app, toRecm);
            // The private worker is read by reflection so the run can be waited on after the form
            // closes and checked to be idle.
            var worker = (BackgroundWorker)typeof(CopyContactsForm).GetField("backgroundWorker", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            Modal.Answer(() =>
            {
                form.ShowDialog();
                form.Dispose();
                Wait(() => worker.IsBusy);
            }, f =>
            {
                // The form goes to the action; any other form, such as a message box, is recorded
                // by its text in the order shown.
                if (f == form)
                    act(form);
                else
                    messages.Add(Modal.Text(f));
            });
            Application.ThreadException -= failed;
            Assert.False(worker.IsBusy);
            return messages;
        }

        private static void Click(Control c)
        {
            // CheckBox has no public PerformClick, so its protected OnClick is invoked to raise
            // Click as a user click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        // Clicks Convert Selected and waits for the run, whose end closes the form.
        private static void Convert(Form f)
        {
            Ctl<Button>(f, "btnConvert").PerformClick();
            Wait(() => f.Visible);
        }

        private static void Wait(Func<bool> busy)
        {
            // Pumps messages so the worker's events and the form's closing run on this thread;
            // after 500 turns of 10 ms it returns even if still busy, leaving the caller's
            // assertions to catch that.
            for (int i = 0; i < 500 && busy(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void ToRecm_CopiesCheckedContactsIntoClientsAndDeletesOriginals()
        {
            var smith = Add(contacts, "IPM.Contact", "John", "Smith", "Acme");
            smith.Email1Address = "john@example.com";
            smith.Birthday = new DateTime(1970, 5, 1);
            // Saved again because email and birthday are set after Add's own save.
            smith.Save();
            Add(contacts, "IPM.Contact", "Ann", "Smithers");
            Add(contacts, "IPM.Contact", "Bob", "Jones");
            // A listing item in the same folder is not a plain contact, so the form does not list
            // it.
            Add(contacts, "IPM.Contact.RECMListings", "Not", "Plain");

            var messages = Run(true, f =>
            {
                Assert.Equal(new[] { "Jones,Bob", "Smith,John", "Smithers,Ann" }, Rows(f));
                // The search ignores case here: "smi" keeps Smith and Smithers and drops Jones.
                Ctl<REClientManager.Controls.SearchUserControl>(f, "UcSearch").SearchText = "smi";
                Assert.Equal(new[] { "Smith,John", "Smithers,Ann" }, Rows(f));
                foreach (ListViewItem row in Ctl<ListView>(f, "lvContacts").Items)
                    row.Checked = true;
                Ctl<CheckBox>(f, "ckbDeleteContacts").Checked = true;
                Convert(f);
            });

            Assert.Equal(new[] { "Selected contacts successfuly converted" }, messages);
            var copies = clients.Items.Cast<Outlook.ContactItem>().OrderBy(c => c.LastName).ToList();
            Assert.Equal(new[] { "Smith", "Smithers" }, copies.Select(c => c.LastName));
            Assert.All(copies, c => Assert.Equal("IPM.Contact.RECMClients", c.MessageClass));
            Assert.Equal("john@example.com", copies[0].Email1Address);
            Assert.Equal("Acme", copies[0].CompanyName);
            // Birthday is carried into the "Client Birthday" user property.
            Assert.Equal(new DateTime(1970, 5, 1), copies[0].ItemProperties["Client Birthday"].Value);
            // Jones was never checked and the listing item never listed, so only they remain; the
            // converted originals were deleted.
            Assert.Equal(new[] { "Jones", "Plain" }, contacts.Items.Cast<Outlook.ContactItem>().Select(c => c.LastName).OrderBy(n => n));
        }

        [Fact]
        public void ToRecm_CopiesFromAPickedFolderButRefusesListings()
        {
            Add(contacts, "IPM.Contact", "Bob", "Jones");
            Add(other, "IPM.Contact", "Old", "Friend");
            // Listings is queued first so the first pick is refused; the second pick takes other.
            picks.Enqueue(listings);
            picks.Enqueue(other);

            var messages = Run(true, f =>
            {
                Ctl<Button>(f, "btnSelectFolder").PerformClick();
                Assert.Equal("Old contacts", Ctl<Label>(f, "lblFolderName").Text);
                Assert.Equal(new[] { "Friend,Old" }, Rows(f));
                Click(Ctl<CheckBox>(f, "ckbAll"));
                Convert(f);
            });

            Assert.Equal(new[] { "Please select folder different from RECM folders", "Selected contacts successfuly converted" }, messages);
            Assert.Equal("Friend", clients.Items.Cast<Outlook.ContactItem>().Single().LastName);
            // Delete Contacts was left unchecked, so the original stays.
            Assert.Equal(1, other.Items.Count);
        }

        [Fact]
        public void ToOutlook_CopiesClientsBackIntoAPickedFolderButRefusesRecmFolders()
        {
            var one = Add(clients, "IPM.Contact.RECMClients", "Client", "One");
            one.ItemProperties["Client Birthday"].Value = new DateTime(1980, 2, 3);
            one.Save();
            Add(clients, "IPM.Contact.RECMClients", "Client", "Two");
            Add(contacts, "IPM.Contact", "Bob", "Jones");
            picks.Enqueue(clients);
            picks.Enqueue(other);

            var messages = Run(false, f =>
            {
                // Before any pick the label names the default Contacts folder while the rows come
                // from Clients; Jones in Contacts is not listed.
                Assert.Equal("Contacts", Ctl<Label>(f, "lblFolderName").Text);
                Assert.Equal(new[] { "One,Client", "Two,Client" }, Rows(f));
                Ctl<Button>(f, "btnSelectFolder").PerformClick();
                Assert.Equal("Old contacts", Ctl<Label>(f, "lblFolderName").Text);
                Click(Ctl<CheckBox>(f, "ckbAll"));
                Convert(f);
            });

            Assert.Equal(new[] { "Please select folder different from RECM folders", "Selected contacts successfuly converted" }, messages);
            var copies = other.Items.Cast<Outlook.ContactItem>().OrderBy(c => c.LastName).ToList();
            Assert.Equal(new[] { "One", "Two" }, copies.Select(c => c.LastName));
            Assert.All(copies, c => Assert.Equal("IPM.Contact", c.MessageClass));
            // "Client Birthday" goes back into Birthday; Two had none, so its copy gets NoDate.
            Assert.Equal(new DateTime(1980, 2, 3), copies[0].Birthday);
            Assert.Equal(Outlook.OutlookItem.NoDate, copies[1].Birthday);
            Assert.Equal(2, clients.Items.Count);
        }

        [Fact]
        public void Cancel_StopsTheRun()
        {
            // Twenty contacts make the run long enough to cancel part way through.
            for (int i = 0; i < 20; i++)
                Add(contacts, "IPM.Contact", "First", "Last" + i);

            var messages = Run(true, f =>
            {
                Click(Ctl<CheckBox>(f, "ckbAll"));
                Ctl<Button>(f, "btnConvert").PerformClick();
                // Once the run starts, the progress panel is the control at point (20, 20).
                Assert.Same(Ctl<Panel>(f, "pnlProgress"), f.GetChildAtPoint(new System.Drawing.Point(20, 20)));
                Wait(() => clients.Items.Count == 0);
                Ctl<Button>(f, "btnCancel").PerformClick();
                Wait(() => f.Visible);
            });

            Assert.Equal(new[] { "Operation canceled" }, messages);
            // Cancelled after the first copy appeared and before all were made, so between 1 and
            // 19 of the 20 are copied.
            Assert.InRange(clients.Items.Count, 1, 19);
        }

        [Fact]
        public void ToOutlook_WithoutTheClientsFolderIsRefused()
        {
            // Renamed and its EntryID cleared, so the form has no way to find the clients folder.
            clients.Name = "Renamed";
            Configuration.AppConfiguration.ClientsFolderEntryID = null;
            Configuration.Save();

            var messages = Run(false, f => { });

            Assert.Equal(new[] { "The main RECM folder could not be found. Please restart the application in order to create it automaticaly." }, messages);
        }
    }
}
