// Purchases form jobs (issue 6): each test opens a purchase contact through PurchasesFormHandler.Init, as Outlook's
// NewInspector does, and raises the stand-in form controls' events; dialogs are answered through Modal.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Vbe.Interop.Forms;
using RECM.Tests.Helpers;
using REClientManager;
using REClientManager.Common;
using REClientManager.FormHandlers;
using Xunit;
using Application = Microsoft.Office.Interop.Outlook.Application;
using ComboBox = System.Windows.Forms.ComboBox;
using ListView = System.Windows.Forms.ListView;
using TextBox = System.Windows.Forms.TextBox;

namespace RECM.Tests
{
    /// <summary>
    /// xUnit creates a new instance for every test, so the constructor's folder wipe and its new
    /// client and purchase give each test its own starting state; the tests in one class run one
    /// after another.
    /// </summary>
    public class PurchasesTests
    {
        /// <summary>
        /// Page names used by C as keys into the inspector's ModifiedFormPages.
        /// </summary>
        private const string Req = "Requirements", Contacts = "Contacts", Candidates = "Candidate Properties", Offer = "Offer";
        /// <summary>
        /// Folder where the add-in writes its settings, data dictionaries and attachment lists; the
        /// constructor deletes it so that no earlier test's files are read.
        /// </summary>
        private static readonly string Recm = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
        /// <summary>
        /// Scratch folder for templates, generated documents, attachments and the browse script; it
        /// is recreated empty for every test.
        /// </summary>
        private static readonly string Work = Path.Combine(Path.GetTempPath(), "recm-purchases");

        private readonly Application app = new Application();
        /// <summary>
        /// The client is saved, so it has an EntryID that can be linked; the purchase is never
        /// saved here, so its EntryID stays null until a test saves it.
        /// </summary>
        private readonly ContactItem client, purchase;
        /// <summary>
        /// Set by Open and replaced by every Reopen, so C always reads controls from the current
        /// window.
        /// </summary>
        private Inspector inspector;

        public PurchasesTests()
        {
            // Both folders are deleted before Configuration.Load, so the load finds no settings
            // left from an earlier run.
            if (Directory.Exists(Recm))
                Directory.Delete(Recm, true);
            if (Directory.Exists(Work))
                Directory.Delete(Work, true);
            Directory.CreateDirectory(Work);
            Configuration.Load();
            ComboManager.ComboValuesManager = new ComboManager();
            // The deadline tests compare a cleared deadline with OutlookItem.NoDate, so the
            // field's default has to be that same value.
            ItemProperties.UserFieldDefaults["Deadline Closing"] = OutlookItem.NoDate;
            // The real-estate contacts folder is created under the Inbox's parent, the store root,
            // and Purchases is created as a contacts subfolder inside it.
            MAPIFolder clients = ((MAPIFolder)app.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Parent).Folders.Add("Contacts - Real Estate", OlDefaultFolders.olFolderContacts);
            client = (ContactItem)clients.Items.Add("IPM.Contact.RECMClients");
            client.FullName = "Ann Lee";
            client.Save();
            purchase = (ContactItem)clients.Folders.Add("Purchases", OlDefaultFolders.olFolderContacts).Items.Add("IPM.Contact.RECMPurchase");
        }

        // A purchase already linked to the client and saved, as the save check wants it.
        private void SaveLinked()
        {
            // The save check accepts the purchase only with AssociatedClient holding the client's
            // EntryID and a non-empty transaction name; this helper sets both and saves.
            purchase.ItemProperties["AssociatedClient"].Value = client.EntryID;
            purchase.ItemProperties["Purchase Transaction Name"].Value = "Buy Home";
            purchase.Save();
        }

        private void Open()
        {
            // Display(false) opens the window without blocking, and the newest window is the last
            // one in the 1-based Inspectors collection, so indexing it by Count picks that window.
            purchase.Display(false);
            inspector = app.Inspectors[app.Inspectors.Count];
            new PurchasesFormHandler().Init(inspector);
        }

        private void Reopen()
        {
            // Closing with olSave can raise the save check's dialogs, so the close runs inside
            // Modal.Run; opening again then rebuilds the form from the stored item, which shows
            // what was persisted.
            Modal.Run(() => inspector.Close(OlInspectorClose.olSave));
            Open();
        }

        private ControlClass C(string page, string name)
        {
            // Looks up a control by name on a form page; ControlClass provides the Fire* methods
            // that raise the control's events.
            return (ControlClass)((UserForm)inspector.ModifiedFormPages[page]).Controls._GetItemByName(name);
        }

        private void AddCandidate(string address, string mlsID)
        {
            // The add button takes the address from the purchase's BusinessAddress and the MLS id
            // from the text box; the tests then expect BusinessAddress to be cleared.
            purchase.BusinessAddress = address;
            C(Candidates, "txtCandidateAddMLSID").Text = mlsID;
            C(Candidates, "btnCandidateAddMLSID").FireClick();
        }

        [Fact]
        public void SaveNeedsClientAndTransactionNameThenSetsFileAs()
        {
            Open();
            // Modal.Run returns the texts of the dialogs shown; the first save is refused because
            // no client is linked yet.
            Assert.Contains("Please link to client", Modal.Run(() => purchase.Save()));
            // Selecting the first row in the client chooser and clicking OK puts the client's name
            // in FullName and its EntryID in that box's Tag, as checked after the reopen.
            Modal.Run(() => C(Req, "btnSelectClient").FireClick(), f =>
            {
                Modal.Find<ListView>(f, "lvClients").Items[0].Selected = true;
                Modal.Click(f, "btnOK");
            });
            Assert.Equal("Ann Lee", C(Req, "FullName").Text);
            Assert.Contains("Please enter transaction name", Modal.Run(() => purchase.Save()));
            // A null EntryID proves that neither refused save stored the item.
            Assert.Null(purchase.EntryID);

            purchase.ItemProperties["Purchase Transaction Name"].Value = "Buy Home";
            // No dialog is shown on success; FileAs becomes the client name, a space, then the
            // transaction name.
            Assert.Empty(Modal.Run(() => purchase.Save()));
            Assert.Equal("Ann Lee Buy Home", purchase.FileAs);
            Assert.Equal("Ann Lee", purchase.ItemProperties["ActualClientName"].Value);
            Reopen();
            Assert.Equal(client.EntryID, C(Req, "FullName").Tag);
        }

        [Fact]
        public void RequirementAndOfferValueListsAreEditedAndSubdivisionsFollowTheArea()
        {
            Open();
            // Setting a combo's Text to Globals.EditItemText and firing Change opens the values
            // editor; txtValues takes one value per CRLF-separated line, and OK stores the values.
            Action<ControlClass, string> edit = (combo, lines) =>
            {
                combo.Text = Globals.EditItemText;
                Modal.Run(() => combo.FireChange(), f => { Modal.Find<TextBox>(f, "txtValues").Text = lines; Modal.Click(f, "btnOK"); });
            };
            edit(C(Req, "cboReqArea"), "North\r\nSouth");
            edit(C(Offer, "cboArea"), "East");
            // An area is chosen first so that the subdivision values edited next belong to that
            // area.
            C(Offer, "cboArea").Text = "East";
            C(Offer, "cboArea").FireChange();
            edit(C(Offer, "cboSubdivision"), "Elm Park");
            Reopen();
            // ListCount is one more than the number of values typed: North and South give 3, with
            // South at row 1, and the single offer area East gives 2.
            Assert.Equal(3, C(Req, "cboReqArea").ListCount);
            Assert.Equal("South", C(Req, "cboReqArea").get_List(1, 0));
            Assert.Equal(2, C(Offer, "cboArea").ListCount);
        }

        [Fact]
        public void ContactRoleIsLookedUpRestoredOpenedGivenAnAppointmentAndCleared()
        {
            // Created in the default Contacts folder, which the attorney lookup dialog lists.
            var bob = (ContactItem)app.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items.Add();
            bob.FullName = "Bob Roe";
            bob.CompanyName = "Law Co";
            bob.Save();
            SaveLinked();
            Open();
            // Picking the first contact in the lookup fills the role's boxes from that contact,
            // including the company.
            Modal.Run(() => C(Contacts, "btnContactLookupAttorney").FireClick(), f =>
            {
                Modal.Find<ListView>(f, "lvContacts").Items[0].Selected = true;
                Modal.Click(f, "btnOK");
            });
            Assert.Equal("Law Co", C(Contacts, "txtContactAttorneyCompany").Text);
            Modal.Run(() => purchase.Save());
            // The phone number is changed only after the purchase was saved; seeing it after the
            // reopen shows that the role boxes are refilled from the linked contact when the form
            // opens.
            bob.BusinessTelephoneNumber = "555-0202";
            bob.Save();
            Reopen();
            Assert.Equal("Bob Roe", C(Contacts, "txtContactAttorneyName").Text);
            Assert.Equal("555-0202", C(Contacts, "txtContactAttorneyWork").Text);

            // The open button displays the linked contact in a window of its own.
            C(Contacts, "btnContactOpenAttorney").FireClick();
            Assert.Contains(app.Inspectors.Cast<Inspector>(), i => i.CurrentItem == bob);
            C(Contacts, "btnContactApptAttorney").FireClick();
            // The appointment button opens a new appointment in the last window, with the subject
            // "Attorney " followed by the contact's full name.
            Assert.Equal("Attorney Bob Roe", ((AppointmentItem)app.Inspectors.Cast<Inspector>().Last().CurrentItem).Subject);
            C(Contacts, "btnContactClearAttorney").FireClick();
            Assert.Equal("", C(Contacts, "txtContactAttorneyName").Text);
            // Clearing empties both the name and the link in its Tag.
            Assert.True(string.IsNullOrEmpty(C(Contacts, "txtContactAttorneyName").Tag));
        }

        [Fact]
        public void CandidatePropertyIsAddedSelectedLoggedShownKeptAndRemoved()
        {
            SaveLinked();
            Open();
            // Adding a candidate clears BusinessAddress and copies the MLS id into the purchase's
            // MLSID field.
            AddCandidate("1 Elm St\r\nSpringfield", "MLS1");
            Assert.Equal("", purchase.BusinessAddress);
            Assert.Equal("MLS1", purchase.ItemProperties["MLSID"].Value);
            // Candidates are matched by address, so the same address is refused even with a
            // different MLS id.
            Assert.Equal(new[] { "Address already exists." }, Modal.Run(() => AddCandidate("1 Elm St\r\nSpringfield", "MLS2")));
            AddCandidate("2 Oak St", "");
            // The candidate list is an mscomctl ListView, whose ListItems and ListSubItems are
            // 1-based.
            var list = (mscomctl.ListView)C(Candidates, "lvCandidateProperties");
            Assert.Equal(2, list.ListItems.Count);

            // Row 2 holds the first candidate added; clicking it copies the full address into
            // OtherAddress and enables browse.
            C(Candidates, "lvCandidateProperties").FireItemClick(list.ListItems[2]);
            Assert.Equal("1 Elm St\r\nSpringfield", purchase.OtherAddress);
            Assert.True(C(Candidates, "btnCandidateBrowseProperty").Enabled);
            foreach (var field in new[] { "Ranking", "Features", "Likes", "Dislikes", "Your Thoughts" })
                purchase.ItemProperties["Candidate " + field].Value = field;
            purchase.ItemProperties["MLSID"].Value = "MLS9";
            // Save log writes the purchase's Candidate fields and MLSID into the selected row;
            // sub-item 2 shows the MLS id and sub-item 1 the first address line.
            C(Candidates, "btnSaveLog").FireClick();
            Assert.Equal("MLS9", list.ListItems[2].ListSubItems[2].Text);

            C(Req, "FullName").Text = "Ann Lee";
            C(Candidates, "btnCandidateShowings").FireClick();
            // The showing subject is built from the FullName box, ": Showing ", and the first line
            // of the selected address.
            Assert.Equal("Ann Lee: Showing 1 Elm St", ((AppointmentItem)app.Inspectors.Cast<Inspector>().Last().CurrentItem).Subject);

            C(Candidates, "lvCandidateProperties").FireItemClick(list.ListItems[1]);
            // Choosing the other candidate loads that candidate's own fields, which were never
            // set, so Likes reads null.
            Assert.Null(purchase.ItemProperties["Candidate Likes"].Value);
            Modal.Run(() => purchase.Save());
            Reopen();
            list = (mscomctl.ListView)C(Candidates, "lvCandidateProperties");
            Assert.Equal(2, list.ListItems.Count);
            // After the reopen the row is found by its address text, not by position; the logged
            // fields come back with it.
            C(Candidates, "lvCandidateProperties").FireItemClick(list.ListItems.Cast<mscomctl.ListItem>().Single(i => i.ListSubItems[1].Text == "1 Elm St"));
            Assert.Equal("Likes", purchase.ItemProperties["Candidate Likes"].Value);
            // Removing deletes the selected row, moves the remaining row up to 1 and disables
            // browse because nothing is selected.
            C(Candidates, "btnCandidateRemoveProperty").FireClick();
            Assert.Equal("2 Oak St", list.ListItems[1].ListSubItems[1].Text);
            Assert.Equal(1, list.ListItems.Count);
            Assert.False(C(Candidates, "btnCandidateBrowseProperty").Enabled);
        }

        [Fact]
        public void ConfiguredMlsUrlIsSavedAndUsedByBrowse()
        {
            // The "site" is a script in the work folder, so the shell runs it and the test sees what was opened.
            string url = Path.Combine(Work, "mls-{0}.sh"), opened = Path.Combine(Work, "opened");
            // The script writes the path it was started with to a new file and then renames it, so
            // the polling loop never reads a half-written file; the chmod makes it runnable.
            File.WriteAllText(string.Format(url, "MLS1"), "#!/bin/sh\necho \"$0\" > " + opened + ".new && mv " + opened + ".new " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + string.Format(url, "MLS1")).WaitForExit();
            Open();
            // The URL holds a {0} placeholder; reloading the configuration afterwards shows that
            // the dialog saved it to the settings file.
            Modal.Run(() => C(Candidates, "btnConfigMLSURL").FireClick(), f =>
            {
                Modal.Find<TextBox>(f, "txtMLSURL").Text = url;
                Modal.Click(f, "btnOK");
            });
            Configuration.Load();
            Assert.Equal(url, Configuration.AppConfiguration.MLSURL);

            AddCandidate("1 Elm St", "MLS1");
            // Browse fills the placeholder with the selected candidate's MLS id and starts the
            // result through the shell.
            C(Candidates, "btnCandidateBrowseProperty").FireClick();
            // The started process runs on its own, so the test polls up to 50 times at 100 ms,
            // about 5 seconds, for its output.
            for (int i = 0; i < 50 && !File.Exists(opened); i++)
                System.Threading.Thread.Sleep(100);
            Assert.Equal(string.Format(url, "MLS1"), File.ReadAllText(opened).Trim());
        }

        [Fact]
        public void DeadlineGetsReminderAndClearOfferEmptiesTheOfferAndDeletesIt()
        {
            Items calendar = app.Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items;
            purchase.ItemProperties["Deadline Closing"].Value = new DateTime(2027, 6, 1);
            Open();
            // A purchase that was never saved is refused a reminder, and no appointment is
            // created.
            Assert.Equal(new[] { "You have to save the purchase first!" }, Modal.Run(() => C(Offer, "btnRemindDeadlineClosing").FireClick()));
            Assert.Equal(0, calendar.Count);
            // Discarding closes the window without storing the deadline set above.
            Modal.Run(() => inspector.Close(OlInspectorClose.olDiscard));

            purchase.ItemProperties["Deadline Closing"].Value = OutlookItem.NoDate;
            SaveLinked();
            Open();
            // The deadline button opens a calendar picker, and the date chosen there is written to
            // Deadline Closing.
            Modal.Run(() => C(Offer, "btnDeadlineClosing").FireClick(), f =>
            {
                Modal.Find<MonthCalendar>(f, "calendar").SetDate(new DateTime(2027, 6, 1));
                Modal.Click(f, "btnOK");
            });
            Assert.Equal(new DateTime(2027, 6, 1), purchase.ItemProperties["Deadline Closing"].Value);
            C(Req, "FullName").Text = "Ann Lee";
            C(Req, "txtTransactionName").Text = "Buy Home";
            // Clicking twice still leaves exactly one calendar item, whose EntryID the purchase
            // keeps in DeadlineClosingEntryID; its subject is name, " - ", transaction name, ":
            // Closing Deadline".
            Modal.Run(() => C(Offer, "btnRemindDeadlineClosing").FireClick());
            Modal.Run(() => C(Offer, "btnRemindDeadlineClosing").FireClick());
            var appt = (AppointmentItem)calendar.Cast<object>().Single();
            Assert.Equal("Ann Lee - Buy Home: Closing Deadline", appt.Subject);
            Assert.Equal(appt.EntryID, purchase.ItemProperties["DeadlineClosingEntryID"].Value);

            purchase.ItemProperties["Purchase Price Total"].Value = 300000.0;
            // After a Yes to the confirmation, the clear deletes the linked appointment, empties
            // the offer fields and resets the deadline to NoDate.
            Modal.Run(() => C(Offer, "btnClearOffer").FireClick(), f => f.DialogResult = DialogResult.Yes);
            Assert.Equal(0, calendar.Count);
            Assert.Null(purchase.ItemProperties["Purchase Price Total"].Value);
            Assert.Equal(OutlookItem.NoDate, purchase.ItemProperties["Deadline Closing"].Value);
        }

        [Fact]
        public void CommissionAndFeesFollowPriceAndPercents()
        {
            Open();
            purchase.ItemProperties["Purchase Price - Current"].Value = 300000.0;
            purchase.ItemProperties["Commission Buyer Agent %"].Value = 0.03;
            purchase.ItemProperties["Fee Referral Percent"].Value = 0.25;
            // Leaving the price box recalculates from fractions: 300000 × 0.03 = 9000 commission,
            // and the referral fee is 0.25 of that commission, 9000 × 0.25 = 2250.
            C(Offer, "txtPurchasePriceCurrent").FireExit();
            Assert.Equal(9000.0, (double)purchase.ItemProperties["Commission Buyer Agent $"].Value, 6);
            Assert.Equal(2250.0, (double)purchase.ItemProperties["Fee Refferal Dollar"].Value, 6);
            purchase.ItemProperties["Commission Buyer Agent $"].Value = 6000.0;
            // Leaving the dollar box derives the percent back from the price: 6000 / 300000 =
            // 0.02.
            C(Offer, "txtCommissionBADollar").FireExit();
            Assert.Equal(0.02, (double)purchase.ItemProperties["Commission Buyer Agent %"].Value, 6);
        }

        [Fact]
        public void MarketingDocumentAndReportAreFilledFromTheDataDictionaryAndTheTemplatesKept()
        {
            Directory.CreateDirectory(Path.Combine(Recm, "DataDictionary"));
            // One dictionary record maps a merge field name to the purchase's transaction name;
            // generation replaces that name in the template text with the field's value.
            ObjectXMLSerializer<List<DictionaryRecord>>.Save(new List<DictionaryRecord>
            {
                new DictionaryRecord { MergeField = "RECMPurchase_Name", SourceField = "Purchase Transaction Name" }
            }, Path.Combine(Recm, "DataDictionary", "Purchases"), SerializedFormat.Document);
            string template = Path.Combine(Work, "offer.dot"), doc = Path.Combine(Work, "offer.doc");
            File.WriteAllText(template, "Offer for RECMPurchase_Name.");
            SaveLinked();
            Open();
            // The file dialog is answered with the template path, which the form keeps as its
            // template.
            Modal.Run(() => C(Req, "btnBrowseMarketingDoc").FireClick(), f => Modal.PickFile(f, template));
            // File dialogs are answered with the output path, and message boxes are only recorded;
            // the document's text shows the merged value from SaveLinked.
            var texts = Modal.Run(() => C(Req, "btnGenerateMarketingDoc").FireClick(), f =>
            {
                if (f.GetType().Name != "MessageBoxForm")
                    Modal.PickFile(f, doc);
            });
            Assert.Equal(new[] { "The report has beed succesfully generated." }, texts);
            Assert.Equal("Offer for Buy Home.", File.ReadAllText(doc));
            // The document is deleted so that the report step has to write it again itself.
            File.Delete(doc);
            Modal.Run(() => C(Req, "btnBrowseListingReports").FireClick(), f => Modal.PickFile(f, template));
            Modal.Run(() => C(Req, "btnGenerateListingReports").FireClick(), f =>
            {
                if (f.GetType().Name != "MessageBoxForm")
                    Modal.PickFile(f, doc);
            });
            Assert.Equal("Offer for Buy Home.", File.ReadAllText(doc));
            Reopen();
            // Both template paths are still in their combos at row 0 after the reopen.
            Assert.Equal(template, C(Req, "cmbMarketingTemplate").get_List(0, 0));
            Assert.Equal(template, C(Req, "cmbSelectReport").get_List(0, 0));
        }

        [Fact]
        public void AttachmentsAreAddedOpenedAndTheSelectedOneRemoved()
        {
            string a = Path.Combine(Work, "a.doc"), b = Path.Combine(Work, "b.doc");
            File.WriteAllText(a, "a");
            File.WriteAllText(b, "b");
            Open();
            Modal.Run(() => C(Req, "btnAttach").FireClick(), f => Modal.PickFile(f, a));
            Modal.Run(() => C(Req, "btnAttach").FireClick(), f => Modal.PickFile(f, b));
            ControlClass list = C(Req, "listboxAttachments");
            // Row 1 is the second file attached; a double click on the selected row opens it.
            list.ListIndex = 1;
            list.FireDblClick();
            Reopen();
            list = C(Req, "listboxAttachments");
            // The list shows only file names, and the order survives the reopen.
            Assert.Equal("b.doc", list.get_List(1, 0));
            list.ListIndex = 0;
            C(Req, "btnRemoveAttachment").FireClick();
            Assert.Equal("b.doc", list.get_List(0, 0));
            // Removing row 0 leaves only the second file, both in the list and in the attachment
            // list saved under the RECM Purchases folder.
            Assert.Equal("b.doc", ObjectXMLSerializer<List<REClientManager.Common.Attachment>>.Load(Path.Combine(Recm, "Purchases", "PurchaseAttachments"), SerializedFormat.Document).Single().FileName);
        }
    }
}
