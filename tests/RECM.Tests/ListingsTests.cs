// Listings form jobs (issue 5): each test opens a listing contact through ListingsFormHandler.Init, as Outlook's
// NewInspector does, and raises the stand-in form controls' events; dialogs are answered through Modal.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Extensibility;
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
    /// Each test makes a client in "Contacts - Real Estate" and an unsaved listing in its Listings
    /// subfolder. Open displays the listing and runs ListingsFormHandler.Init on its inspector; C
    /// reaches a control on a named form page; Reopen closes with save and opens again, so what a
    /// test reads afterwards comes from the saved item. Files the form keeps are expected under
    /// Recm, and the test's own input and output files go under Work.
    /// </summary>
    public class ListingsTests
    {
        /// <summary>
        /// Page names, used as keys of the inspector's ModifiedFormPages.
        /// </summary>
        private const string Info = "Property Information", Agreements = "Agreements", Offer = "Offer", Contacts = "Contacts";
        private static readonly string Recm = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
        private static readonly string Work = Path.Combine(Path.GetTempPath(), "recm-listings");

        private readonly Application app = new Application();
        private readonly ContactItem client, listing;
        /// <summary>
        /// Set by Open; each Reopen replaces it.
        /// </summary>
        private Inspector inspector;

        public ListingsTests()
        {
            // Both folders are deleted before each test so images, value lists, attachment lists
            // or a data dictionary from an earlier test cannot change the outcome.
            if (Directory.Exists(Recm))
                Directory.Delete(Recm, true);
            if (Directory.Exists(Work))
                Directory.Delete(Work, true);
            Directory.CreateDirectory(Work);
            // The value-list manager is static, so a new one keeps lists edited by one test out of
            // the next.
            ComboManager.ComboValuesManager = new ComboManager();
            MAPIFolder clients = ((MAPIFolder)app.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Parent).Folders.Add("Contacts - Real Estate", OlDefaultFolders.olFolderContacts);
            client = (ContactItem)clients.Items.Add("IPM.Contact.RECMClients");
            client.FullName = "Ann Lee";
            // Two lines; the tests expect the first, "12 Oak St", as the street used for the
            // transaction name, e.g. FileAs "Ann Lee 12 Oak St".
            client.HomeAddress = "12 Oak St\r\nSpringfield, IL 62701";
            client.Save();
            // Not saved here: the save test expects no EntryID while its saves are refused.
            listing = (ContactItem)clients.Folders.Add("Listings", OlDefaultFolders.olFolderContacts).Items.Add("IPM.Contact.RECMListings");
        }

        // A listing already linked to the client and saved, as the save check wants it.
        private void SaveLinked()
        {
            // The link is the client's EntryID; the transaction name is the client's street line.
            listing.ItemProperties["AssociatedClient"].Value = client.EntryID;
            listing.ItemProperties["TransactionName"].Value = "12 Oak St";
            listing.Save();
        }

        private void Open()
        {
            listing.Display(false);
            // The newest inspector is the last one; Inspectors is indexed from 1.
            inspector = app.Inspectors[app.Inspectors.Count];
            // Init on a linked, well-formed listing must show no dialog.
            Assert.Empty(Modal.Run(() => new ListingsFormHandler().Init(inspector)));
            // The text box is set from the stored property so a save from the form keeps the same
            // transaction name.
            C(Info, "txtTransactionName").Text = (string)listing.ItemProperties["TransactionName"].Value;
        }

        private void Reopen()
        {
            // Closing with olSave must raise no dialog; opening again then shows what was saved.
            Assert.Empty(Modal.Run(() => inspector.Close(OlInspectorClose.olSave)));
            Open();
        }

        private ControlClass C(string page, string name)
        {
            return (ControlClass)((UserForm)inspector.ModifiedFormPages[page]).Controls._GetItemByName(name);
        }

        [Fact]
        public void OpenedContactsGetTheirHandlerWhichClosingDetaches()
        {
            var addin = new OutlookAddin();
            Array custom = new object[0];
            Modal.Run(() => addin.OnConnection(app, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom));
            // The add-in's private app object and its formHandler field are read by reflection;
            // `handler` reads the field anew on each call.
            object outlookApp = typeof(OutlookAddin).GetField("app", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(addin);
            Func<object> handler = () => outlookApp.GetType().GetField("formHandler", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(outlookApp);
            var contact = (ContactItem)app.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items.Add();
            // The message class decides the handler: a plain contact gets BasicContactFormHandler,
            // an RECMClients item ClientsFormHandler and an RECMListings item ListingsFormHandler.
            foreach (var opened in new[] { Tuple.Create(contact, typeof(BasicContactFormHandler)), Tuple.Create(client, typeof(ClientsFormHandler)), Tuple.Create(listing, typeof(ListingsFormHandler)) })
            {
                Modal.Run(() => opened.Item1.Display(false));
                Assert.IsType(opened.Item2, handler());
                Modal.Run(() => app.Inspectors[1].Close(OlInspectorClose.olDiscard));
                Assert.Null(handler());
            }
            // The closed listing's handler no longer checks its saves.
            Assert.Empty(Modal.Run(() => listing.Save()));
            // Two windows closed out of order: each close detaches its own handler.
            Modal.Run(() => contact.Display(false));
            Modal.Run(() => client.Display(false));
            // Inspectors[2] is the client, opened second, so it is closed first.
            Modal.Run(() => app.Inspectors[2].Close(OlInspectorClose.olDiscard));
            Modal.Run(() => app.Inspectors[1].Close(OlInspectorClose.olDiscard));
            Assert.Null(handler());
            // A contact of another form opened next to a client gets no handler: the client's is not moved onto it.
            contact.MessageClass = "IPM.Contact.Other";
            Modal.Run(() => client.Display(false));
            Modal.Run(() => contact.Display(false));
            Assert.Null(handler());
            addin.OnDisconnection(ext_DisconnectMode.ext_dm_UserClosed, ref custom);
        }

        [Fact]
        public void SaveNeedsClientAndTransactionNameThenSetsFileAs()
        {
            Open();
            // The first refusal: no client is linked yet.
            Assert.Contains("Please link to client", Modal.Run(() => listing.Save()));
            // The client picker lists the one client; its first row is chosen.
            Modal.Run(() => C(Info, "btnSelectClient").FireClick(), f =>
            {
                Modal.Find<ListView>(f, "lvClients").Items[0].Selected = true;
                Modal.Click(f, "btnOK");
            });
            C(Info, "ckbListingUseHomeAddress").Value = true;
            // Turning the box on copies the client's home address to the listing and locks the
            // Address control.
            Assert.Empty(Modal.Run(() => C(Info, "ckbListingUseHomeAddress").FireChange()));
            Assert.Equal(client.HomeAddress, listing.HomeAddress);
            Assert.True(C(Info, "Address").Locked);
            // Linked but still without a name, the save is refused and the item stays unsaved.
            Assert.Contains("Please enter transaction name", Modal.Run(() => listing.Save()));
            Assert.Null(listing.EntryID);

            C(Info, "chkUseStreetAddress").Value = true;
            // Using the street address supplies the transaction name, so the save passes and
            // FileAs is the full name, a space and the street: "Ann Lee 12 Oak St".
            Assert.Empty(Modal.Run(() => C(Info, "chkUseStreetAddress").FireChange()));
            Assert.Empty(Modal.Run(() => listing.Save()));
            Assert.Equal("Ann Lee 12 Oak St", listing.FileAs);
            Assert.Equal("Ann Lee", listing.ItemProperties["ActualClientName"].Value);
            Reopen();
            // After reopening, the FullName control's Tag holds the linked client's EntryID.
            Assert.Equal(client.EntryID, C(Info, "FullName").Tag);
        }

        [Fact]
        public void PickedDatesGetOneReminderEachAndClearOfferDeletesThem()
        {
            Items calendar = app.Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items;
            listing.ItemProperties["Schedule Office Tour"].Value = new DateTime(2027, 3, 4);
            Open();
            // A reminder on an unsaved listing first asks to save; answering No creates no
            // appointment.
            Assert.Equal(new[] { "You have to save the listing first! Do you wish to save it now?" },
                Modal.Run(() => C(Agreements, "btnRemindScheduleOfficeTour").FireClick(), f => f.DialogResult = DialogResult.No));
            Assert.Equal(0, calendar.Count);
            Modal.Run(() => inspector.Close(OlInspectorClose.olDiscard));

            // The same value Clear Offer is expected to write back into Deadline Closing at the
            // end.
            listing.ItemProperties["Schedule Office Tour"].Value = new DateTime(4501, 1, 1);
            listing.ItemProperties["Deadline Closing"].Value = new DateTime(2027, 6, 1);
            SaveLinked();
            Open();
            // The date picked in the calendar dialog replaces the stored tour date.
            Modal.Run(() => C(Agreements, "btnScheduleOfficeTour").FireClick(), f =>
            {
                Modal.Find<MonthCalendar>(f, "calendar").SetDate(new DateTime(2027, 3, 5));
                Modal.Click(f, "btnOK");
            });
            Assert.Equal(new DateTime(2027, 3, 5), listing.ItemProperties["Schedule Office Tour"].Value);
            Modal.Run(() => C(Agreements, "btnRemindScheduleOfficeTour").FireClick());
            // Reminding again after the date changes still leaves one tour appointment, now on 6
            // March; with the closing reminder the calendar holds 2.
            listing.ItemProperties["Schedule Office Tour"].Value = new DateTime(2027, 3, 6);
            Modal.Run(() => C(Agreements, "btnRemindScheduleOfficeTour").FireClick());
            Modal.Run(() => C(Offer, "btnRemindDeadlineClosing").FireClick());
            Assert.Equal(2, calendar.Count);
            var tour = (AppointmentItem)calendar[1];
            Assert.Equal("Office Tour: Ann Lee - 12 Oak St", tour.Subject);
            Assert.Equal(new DateTime(2027, 3, 6), tour.Start);
            // The tour appointment's EntryID is kept on the listing.
            Assert.Equal(tour.EntryID, listing.ItemProperties["RemindScheduleOfficeTourEntryID"].Value);

            // Answering Yes clears the offer: the closing reminder is deleted, leaving the tour,
            // and Deadline Closing is reset.
            Modal.Run(() => C(Offer, "btnClearOffer").FireClick(), f => f.DialogResult = DialogResult.Yes);
            Assert.Equal(1, calendar.Count);
            Assert.Equal(new DateTime(4501, 1, 1), listing.ItemProperties["Deadline Closing"].Value);
        }

        [Fact]
        public void CommissionAndFeesFollowPriceAndPercents()
        {
            Open();
            // The values go straight into the item's properties; leaving the sale price box
            // recomputes from them.
            listing.ItemProperties["Price List"].Value = 250000.0;
            listing.ItemProperties["Price Sale"].Value = 300000.0;
            listing.ItemProperties["Commission Seller Agent %"].Value = 0.03;
            listing.ItemProperties["Fee Referral Percent"].Value = 0.25;
            listing.ItemProperties["Fee Office Percentage"].Value = 0.1;
            Assert.Empty(Modal.Run(() => C(Info, "txtSalePrice").FireExit()));
            // Commission uses the sale price, not the list price: 300000 × 0.03 = 9000; both fees
            // are percentages of that commission: 9000 × 0.25 = 2250 and 9000 × 0.1 = 900.
            Assert.Equal(9000.0, (double)listing.ItemProperties["Commission Seller Agent $"].Value, 6);
            Assert.Equal(2250.0, (double)listing.ItemProperties["Fee Refferal Dollar"].Value, 6);
            Assert.Equal(900.0, (double)listing.ItemProperties["Fee Office Dollar"].Value, 6);
            listing.ItemProperties["Commission Seller Agent $"].Value = 6000.0;
            Assert.Empty(Modal.Run(() => C(Info, "txtCommissionSADollar").FireExit()));
            // Leaving the commission dollar box works backwards from the sale price: 6000 / 300000
            // = 0.02.
            Assert.Equal(0.02, (double)listing.ItemProperties["Commission Seller Agent %"].Value, 6);
        }

        [Fact]
        public void PhotoIsCopiedShownPreviewedKeptAndDeleted()
        {
            string photo = Path.Combine(Work, "house.jpg");
            // A real JPEG, so the form can load it as a picture.
            using (var bmp = new Bitmap(80, 60))
                bmp.Save(photo, System.Drawing.Imaging.ImageFormat.Jpeg);
            SaveLinked();
            Open();
            Modal.Run(() => C(Info, "btnBrowseListingPhoto1").FireClick(), f => Modal.PickFile(f, photo));
            // The Tag holds the path of a copy under Recm's Images folder, not the picked file.
            string copy = C(Info, "imgListingPhoto1").Tag;
            Assert.Equal(Path.Combine(Recm, "Images"), Path.GetDirectoryName(copy));
            Assert.True(File.Exists(copy));
            // The name box shows the file name without its extension.
            Assert.Equal("house", C(Info, "txtListingPhoto1").Text);
            Reopen();
            Assert.Equal(copy, C(Info, "imgListingPhoto1").Tag);
            Assert.NotNull(C(Info, "imgListingPhoto1").Picture);
            var shown = new List<Form>();
            // Every form shown is collected; the double-click must show exactly one, the preview.
            Modal.Run(() => C(Info, "imgListingPhoto1").FireDblClick(), shown.Add);
            Assert.IsType<ImagePreview>(shown.Single());
            // Deleting removes the copied file, and after reopening the Tag is empty.
            Modal.Run(() => C(Info, "btnDeleteImage1").FireClick());
            Assert.False(File.Exists(copy));
            Reopen();
            Assert.True(string.IsNullOrEmpty(C(Info, "imgListingPhoto1").Tag));
        }

        [Fact]
        public void WebLinkOpensOnlyAValidUrl()
        {
            Open();
            C(Info, "txtLinkPropertyWebsite").Text = "www.example.com";
            Assert.Contains("Enter valid URL for Property Website and make sure it starts with 'http://'",
                Modal.Run(() => C(Info, "btnBrowsePropertyWebsite").FireClick()));
            // A valid URL goes to the shell, which on this machine has no browser to open it with.
            C(Info, "txtLinkPropertyWebsite").Text = "http://www.example.com/home";
            Assert.Throws<System.ComponentModel.Win32Exception>(() => Modal.Run(() => C(Info, "btnBrowsePropertyWebsite").FireClick()));
        }

        [Fact]
        public void ValueListsAreEditedKeptAndSubdivisionsFollowTheArea()
        {
            SaveLinked();
            Open();
            // Choosing the combo's edit entry and raising Change opens the value editor, where
            // each CRLF-separated line becomes one value.
            Action<ControlClass, string, string> edit = (combo, text, lines) =>
            {
                combo.Text = text;
                Modal.Run(() => combo.FireChange(), f => { Modal.Find<TextBox>(f, "txtValues").Text = lines; Modal.Click(f, "btnOK"); });
            };
            edit(C(Info, "cboArea"), Globals.EditItemText, "North\r\nSouth");
            C(Info, "cboArea").Text = "North";
            Assert.Empty(Modal.Run(() => C(Info, "cboArea").FireChange()));
            // Subdivisions are edited while North is the area, so Elm Park belongs to North.
            edit(C(Info, "cboSubdivision"), Globals.EditItemText, "Elm Park");
            Assert.Equal("", C(Info, "cboSubdivision").Text);
            // The Subdivision text is cleared; its two entries are Elm Park and the edit entry.
            Assert.Equal(2, C(Info, "cboSubdivision").ListCount);
            C(Info, "cboArea").Text = "South";
            Assert.Empty(Modal.Run(() => C(Info, "cboArea").FireChange()));
            // South has no subdivisions, leaving only the edit entry.
            Assert.Equal(1, C(Info, "cboSubdivision").ListCount);

            // Loading ComboValues.xml into the static manager shows the edited lists were written
            // to disk.
            ComboManager.ComboValuesManager = ObjectXMLSerializer<ComboManager>.Load(Path.Combine(Recm, "ComboValues.xml"), SerializedFormat.Document);
            Reopen();
            // The values come first and the edit entry last.
            Assert.Equal(new object[] { "North", "South", Globals.EditItemText },
                Enumerable.Range(0, 3).Select(i => C(Info, "cboArea").get_List(i, 0)));

            // A kept list is replaced whatever order the lists were added in.
            var manager = new ComboManager();
            // "c" is added first, so Update has to find it by ComboID rather than by position; it
            // returns true and the stored list becomes the new instance.
            foreach (string id in new[] { "c", "a", "b" })
                manager.Add(new ComboValues { ComboID = id });
            var replaced = new ComboValues { ComboID = "c" };
            Assert.True(manager.Update(replaced));
            Assert.Same(replaced, manager.Get("c"));
        }

        [Fact]
        public void MarketingDocumentAndReportAreFilledFromTheDataDictionaryAndTheTemplateKept()
        {
            Directory.CreateDirectory(Path.Combine(Recm, "DataDictionary"));
            // Each record maps a merge field in the template to a listing property; the Beds
            // record adds singular and plural words for a number.
            ObjectXMLSerializer<List<DictionaryRecord>>.Save(new List<DictionaryRecord>
            {
                new DictionaryRecord { MergeField = "RECMListing_Name", SourceField = "TransactionName" },
                new DictionaryRecord { MergeField = "RECMListing_Beds", SourceField = "Bedrooms", SpecialCondition = "NumberBeforeTextCondition", Singular = "bedroom", Plural = "bedrooms" }
            }, Path.Combine(Recm, "DataDictionary", "Listings"), SerializedFormat.Document);
            string template = Path.Combine(Work, "flyer.dot"), doc = Path.Combine(Work, "flyer.doc");
            File.WriteAllText(template, "For sale: RECMListing_Name, RECMListing_Beds.");
            listing.ItemProperties["Bedrooms"].Value = 3;
            SaveLinked();
            Open();
            Modal.Run(() => C(Agreements, "btnBrowseMarketingDoc").FireClick(), f => Modal.PickFile(f, template));
            // Any dialog other than a message box is the save dialog, answered with the output
            // path.
            var texts = Modal.Run(() => C(Agreements, "btnGenerateMarketingDoc").FireClick(), f =>
            {
                if (f.GetType().Name != "MessageBoxForm")
                    Modal.PickFile(f, doc);
            });
            Assert.Equal(new[] { "The report has beed succesfully generated." }, texts);
            // RECMListing_Name takes TransactionName "12 Oak St", and RECMListing_Beds takes
            // Bedrooms 3 followed by the plural "bedrooms".
            Assert.Equal("For sale: 12 Oak St, 3 bedrooms.", File.ReadAllText(doc));
            Reopen();
            // After reopening, the browsed template is the first entry of the marketing template
            // list.
            Assert.Equal(template, C(Agreements, "cmbSelectMarketingTemplate").get_List(0, 0));

            // A report from the template typed into its combo, not browsed.
            string report = Path.Combine(Work, "report.doc");
            // The report template is typed into its combo rather than browsed, and the same merge
            // is expected.
            C(Agreements, "cmbSelectReportsTemplate").Text = template;
            Modal.Run(() => C(Agreements, "btnGenerateListingReports").FireClick(), f =>
            {
                if (f.GetType().Name != "MessageBoxForm")
                    Modal.PickFile(f, report);
            });
            Assert.Equal("For sale: 12 Oak St, 3 bedrooms.", File.ReadAllText(report));
        }

        [Fact]
        public void AttachmentsAreAddedOpenedAndRemoved()
        {
            string file = Path.Combine(Work, "offer.doc");
            File.WriteAllText(file, "offer");
            SaveLinked();
            Open();
            Modal.Run(() => C(Agreements, "btnAttach").FireClick(), f => Modal.PickFile(f, file));
            ControlClass list = C(Agreements, "listboxAttachments");
            // The list shows the attached file's name.
            Assert.Equal("offer.doc", list.get_List(0, 0));
            list.ListIndex = 0;
            Assert.Empty(Modal.Run(() => list.FireDblClick()));
            Reopen();
            list = C(Agreements, "listboxAttachments");
            // The attachment is still listed after saving and reopening.
            Assert.Equal(1, list.ListCount);
            list.ListIndex = 0;
            Assert.Empty(Modal.Run(() => C(Agreements, "btnRemoveAttachment").FireClick()));
            Assert.Equal(0, list.ListCount);
            // The attachment list kept under Recm's Listings folder is empty after the removal.
            Assert.Empty(ObjectXMLSerializer<List<REClientManager.Common.Attachment>>.Load(Path.Combine(Recm, "Listings", "ListingsAttachments"), SerializedFormat.Document));
        }

        [Fact]
        public void TransactionContactIsLookedUpRestoredOpenedGivenAnAppointmentAndCleared()
        {
            var bob = (ContactItem)app.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items.Add();
            bob.FullName = "Bob Roe";
            bob.CompanyName = "Title Co";
            bob.MobileTelephoneNumber = "555-0101";
            bob.Save();
            SaveLinked();
            Open();
            // The lookup lists contacts; its first row, Bob, is chosen.
            Modal.Run(() => C(Contacts, "btnContactLookupTitle").FireClick(), f =>
            {
                Modal.Find<ListView>(f, "lvContacts").Items[0].Selected = true;
                Modal.Click(f, "btnOK");
            });
            Assert.Equal("Title Co", C(Contacts, "txtContactTitleCompany").Text);
            Modal.Run(() => listing.Save());
            // Bob's mobile number changes after the listing was saved with the link.
            bob.MobileTelephoneNumber = "555-0202";
            bob.Save();
            Reopen();
            Assert.Equal("Bob Roe", C(Contacts, "txtContactTitleName").Text);
            // The reopened form shows the new number, so the test expects the fields to be read
            // from the linked contact rather than from what was stored at lookup.
            Assert.Equal("555-0202", C(Contacts, "txtContactTitleCell").Text);

            Assert.Empty(Modal.Run(() => C(Contacts, "btnContactOpenTitle").FireClick()));
            Assert.Contains(app.Inspectors.Cast<Inspector>(), i => i.CurrentItem == bob);
            Assert.Empty(Modal.Run(() => C(Contacts, "btnContactApptTitle").FireClick()));
            // The appointment is the newest inspector's item.
            var appt = (AppointmentItem)app.Inspectors.Cast<Inspector>().Last().CurrentItem;
            Assert.Equal("Title/Escrow Officer Bob Roe", appt.Subject);
            Assert.Empty(Modal.Run(() => C(Contacts, "btnContactClearTitle").FireClick()));
            Assert.Equal("", C(Contacts, "txtContactTitleName").Text);
            // Clearing empties both the name and its Tag.
            Assert.True(string.IsNullOrEmpty(C(Contacts, "txtContactTitleName").Tag));
        }
        [Fact]
        public void SaveIsRefusedOnceTheLinkedClientIsDeleted()
        {
            SaveLinked();
            Open();
            // The client is deleted after the listing's form was opened.
            client.Delete();
            Assert.Equal(new[] { "The contact associated with this listing has been removed" }, Modal.Run(() => listing.Save()));
            // The refused save also empties the client name on the form.
            Assert.Equal("", C(Info, "FullName").Text);
        }

        [Fact]
        public void PhotoWhoseFileIsGoneIsDroppedOnOpen()
        {
            // Photo 2 points at a file that does not exist.
            listing.ItemProperties["imgListingPhoto2Tag"].Value = Path.Combine(Work, "gone.jpg");
            SaveLinked();
            listing.Display(false);
            // The listing's window is the only inspector.
            inspector = app.Inspectors[1];
            Assert.Equal(new[] { "The picture file \"gone.jpg\" has been deleted." }, Modal.Run(() => new ListingsFormHandler().Init(inspector)));
            // Init clears the property after reporting the missing file.
            Assert.Null(listing.ItemProperties["imgListingPhoto2Tag"].Value);
        }
    }
}
