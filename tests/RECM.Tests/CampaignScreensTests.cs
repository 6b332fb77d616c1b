/*
 * Drives the WinForms campaign list, the campaign editor and the email, task and appointment
 * editors against one Outlook.Application and the shared campaigns folder under
 * CommonApplicationData. Controls are found by name (Ctl), private event handlers are invoked by
 * name through reflection (Call), and any form a handler opens is filled in and closed through the
 * callbacks given to Modal.Answer. The constructor empties the folder; xUnit builds a new instance
 * for each test, so every test starts with no saved campaigns. Results are checked on the list
 * views, on the items the editors produce and in the files written to the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RECM.Tests.Helpers;
using REClientManager;
using REClientManager.Campaigns;
using REClientManager.Common;
using REClientManager.WindowsForms;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace RECM.Tests
{
    public class CampaignScreensTests
    {
        /// <summary>
        /// The asserts show that the screens save and delete campaign files here, so the tests
        /// write fixtures here and read results from here.
        /// </summary>
        private static readonly string Folder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM", "Campaigns");

        private readonly Outlook.Application app = new Outlook.Application();

        public CampaignScreensTests()
        {
            // The delete is recursive, so attachment folders left by an earlier test go too.
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);
        }

        /// <summary>
        /// Find searches all nested controls. Single throws when the name is missing or used twice,
        /// so a renamed control fails the test at once.
        /// </summary>
        private static T Ctl<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The handlers are private, so they are looked up with NonPublic binding and called as
        /// (sender, EventArgs.Empty). Sender stays null unless a test passes the control that
        /// fired. A misspelt handler name leaves m null, and the call then throws
        /// NullReferenceException. The handler's return value is passed back.
        /// </summary>
        private static object Call(object target, string handler, object sender = null)
        {
            var m = target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return m.Invoke(target, new object[] { sender, EventArgs.Empty });
        }

        /// <summary>
        /// The campaign is written as a Document file named by its ID in Folder. There the list
        /// screen shows it and the import dialog offers it.
        /// </summary>
        private static REClientManager.Campaigns.Campaign SavedCampaign(string subject, params CampaignItem[] items)
        {
            var c = CampaignFactory.GetNewCampaign();
            c.ID = Guid.NewGuid().ToString();
            c.Subject = subject;
            foreach (var i in items)
                c.AddItem(i);
            ObjectXMLSerializer<REClientManager.Campaigns.Campaign>.Save(c, Path.Combine(Folder, c.ID), SerializedFormat.Document);
            return c;
        }

        private static CampaignItem Email(string subject)
        {
            var e = CampaignFactory.GetNewEmail();
            e.Subject = subject;
            e.DaysOut = 1;
            return e;
        }

        /// <summary>
        /// Clearing first means only the given row is selected when the next handler runs.
        /// </summary>
        private static void Select(ListView lv, int index)
        {
            lv.SelectedItems.Clear();
            lv.Items[index].Selected = true;
        }

        [Fact]
        public void CampaignList_ListsAddsEditsAndDeletesCampaigns()
        {
            var old = SavedCampaign("Old");
            // An attachment folder named after the ID is added, so the delete step can check that
            // it is removed along with the file.
            Directory.CreateDirectory(Path.Combine(Folder, old.ID + "_Attachment"));
            var list = new CampaignsList(app);
            list.Show();
            var lv = Ctl<ListView>(list, "lvCampaigns");
            // The only saved campaign fills row 0 and shows its Subject.
            Assert.Equal("Old", lv.Items[0].Text);

            // The add dialog saves a campaign named New, and the list then shows it after Old.
            Modal.Answer(() => Call(list, "BtnAdd_Click"), f =>
            {
                Ctl<TextBox>(f, "txtCampaignName").Text = "New";
                Modal.Click(f, "btnSave");
            });
            Assert.Equal(new[] { "Old", "New" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text));

            // Row 1 is the campaign just added. Renaming it updates that row in place.
            Select(lv, 1);
            Modal.Answer(() => Call(list, "BtnEdit_Click"), f =>
            {
                Ctl<TextBox>(f, "txtCampaignName").Text = "Renamed";
                Modal.Click(f, "btnSave");
            });
            Assert.Equal("Renamed", lv.Items[1].Text);

            Select(lv, 0);
            // Setting DialogResult to Yes confirms the delete. Afterwards the campaign's file and
            // its attachment folder are both gone.
            Modal.Answer(() => Call(list, "BtnDelete_Click"), f => f.DialogResult = DialogResult.Yes);
            Assert.Equal(new[] { "Renamed" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.False(File.Exists(Path.Combine(Folder, old.ID)));
            Assert.False(Directory.Exists(Path.Combine(Folder, old.ID + "_Attachment")));
            list.Close();
        }

        [Fact]
        public void CampaignEditor_AddsEditsAndSavesItemsWithCopiedAttachments()
        {
            // One small file with known content is attached to every item. After Apply, its copy
            // in Folder is read back and compared.
            string file = Path.Combine(Path.GetTempPath(), "flyer.txt");
            File.WriteAllText(file, "flyer");
            var editor = new REClientManager.WindowsForms.Campaign(CampaignFactory.GetNewCampaign(), app);
            editor.Show();
            // The same BtnAdd_Click handler is called for each button with that button as sender,
            // and each call yields a different item type. Each subject is set to the button name
            // so the rows can be told apart later.
            foreach (var button in new[] { "btnAddEmail", "btnAddTask", "btnAddAppoitment" })
            {
                Modal.Answer(() => Call(editor, "BtnAdd_Click", Ctl<Button>(editor, button)), f =>
                {
                    Ctl<TextBox>(f, "txtSubject").Text = button;
                    ((CampaignItemForm)f).AddAttachment(file);
                    Modal.Click(f, "btnOK");
                });
            }
            var lv = Ctl<ListView>(editor, "lvCampaignItems");
            // Column 0 shows the item type, in the order the items were added.
            Assert.Equal(new[] { "Email", "Task", "Appointment" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text));

            // A name typed before an item is edited is kept.
            Ctl<TextBox>(editor, "txtCampaignName").Text = " Buyers ";
            // Row 1 is the task added second.
            Select(lv, 1);
            Modal.Answer(() => Call(editor, "LvCampaignItems_ItemActivate"), f =>
            {
                Ctl<TextBox>(f, "txtSubject").Text = "Call back";
                Modal.Click(f, "btnOK");
            });
            // Column 1 holds the subjects. After the edit, the expected order is no longer the
            // order of adding: the appointment comes first and the task, now called Call back,
            // comes last.
            Assert.Equal(new[] { "btnAddAppoitment", "btnAddEmail", "Call back" }, lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

            // Apply saves to editor.FileName. The name typed with spaces around it is saved
            // trimmed, as Buyers.
            Call(editor, "BtnApply_Click");
            var saved = ObjectXMLSerializer<REClientManager.Campaigns.Campaign>.Load(editor.FileName, SerializedFormat.Document);
            Assert.Equal("Buyers", saved.Subject);
            Assert.Equal(3, saved.CampaignItems.Count);
            Assert.Contains(saved.CampaignItems, i => i.Subject == "Call back" && i.Type == CampaignItemType.Task);
            // ShortFilePath is relative to Folder. Reading the copy found there shows that the
            // attachment was copied, not only referenced.
            string copy = Path.Combine(Folder, saved.CampaignItems[0].Attachments[0].ShortFilePath);
            Assert.Equal("flyer", File.ReadAllText(copy));
            editor.Close();
        }

        [Fact]
        public void CampaignEditor_ImportsMovesAndDeletesItems()
        {
            var first = Email("First");
            var source = SavedCampaign("Source", first, Email("Second"));
            // The source campaign's attachment is placed in its own ID_Attachment folder. The
            // item's File points at a path the test never creates, so only ShortFilePath leads to
            // the real file.
            string copy = Path.Combine(Folder, source.ID + "_Attachment", "a.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.WriteAllText(copy, "a");
            first.Attachments = new System.Collections.Generic.List<CampaignItemAttachments> {
                new CampaignItemAttachments { File = "/gone/a.txt", FileName = "a.txt", ShortFilePath = Path.Combine(source.ID + "_Attachment", "a.txt") } };
            // The source campaign is saved again because SavedCampaign wrote it before the
            // attachment was set.
            ObjectXMLSerializer<REClientManager.Campaigns.Campaign>.Save(source, Path.Combine(Folder, source.ID), SerializedFormat.Document);
            var editor = new REClientManager.WindowsForms.Campaign(CampaignFactory.GetNewCampaign(), app);
            editor.Show();
            // The first campaign in the import list is the only one saved, and both of its items
            // are brought into the new campaign.
            Modal.Answer(() => Call(editor, "BtnImport_Click"), f =>
            {
                Ctl<ListBox>(f, "lstCampaigns").SelectedIndex = 0;
                Modal.Click(f, "btnOK");
            });
            var lv = Ctl<ListView>(editor, "lvCampaignItems");
            Assert.Equal(2, editor.CampaignObject.CampaignItems.Count);

            // Up moves the selected row to the top and Down moves it back. The subject in column 1
            // shows where the row went.
            string second = lv.Items[1].SubItems[1].Text;
            Select(lv, 1);
            Call(editor, "BtnUp_Click");
            Assert.Equal(second, lv.Items[0].SubItems[1].Text);
            Call(editor, "BtnDown_Click");
            Assert.Equal(second, lv.Items[1].SubItems[1].Text);

            lv.Items[0].Selected = true;
            Modal.Answer(() => Call(editor, "BtnDelete_Click"), f => f.DialogResult = DialogResult.Yes);
            Assert.Empty(editor.CampaignObject.CampaignItems);
            Assert.Empty(lv.Items);
            // After the imported items are deleted, the attachment file of the source campaign
            // must still exist.
            Assert.True(File.Exists(copy));
            editor.Close();
        }

        [Fact]
        public void CampaignEditor_RefusesAnEmptyNameAndTooManyItems()
        {
            var c = CampaignFactory.GetNewCampaign();
            // The campaign is filled to MaxCampaignItems from the settings, so one more add must
            // show a message instead of an item form.
            for (int i = 0; i < REClientManager.Properties.Settings.Default.MaxCampaignItems; i++)
                c.AddItem(Email("Item " + i));
            var editor = new REClientManager.WindowsForms.Campaign(c, app);
            editor.Show();
            string message = null;
            Modal.Answer(() => Call(editor, "BtnAdd_Click", Ctl<Button>(editor, "btnAddEmail")), f => message = Modal.Text(f));
            Assert.StartsWith("This campaign has exceeded the max allowed number of items", message);

            // Apply with an empty name must set an error on the name box and write no file. The
            // ErrorProvider is a private field, so it is read by reflection.
            Call(editor, "BtnApply_Click");
            var errors = (ErrorProvider)typeof(REClientManager.WindowsForms.Campaign)
                .GetField("epCampaign", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
            Assert.Equal("Please enter Campaign Name", errors.GetError(Ctl<TextBox>(editor, "txtCampaignName")));
            Assert.Empty(Directory.GetFiles(Folder));
            editor.Close();
        }

        [Fact]
        public void EmailEditor_ChecksAddressesInsertsMergeFieldsAndWritesTheItem()
        {
            var form = new EmailItem(app);
            form.Show();
            var to = Ctl<TextBox>(form, "txtTo");
            // A To line without a valid address keeps the dialog from closing with OK.
            to.Text = "not an address; ";
            Call(form, "BtnOK_Click");
            Assert.NotEqual(DialogResult.OK, form.DialogResult);

            // Placeholders in angle brackets are accepted next to real addresses in To and CC.
            to.Text = "<Client Email Address>; joe@example.com; ";
            Ctl<TextBox>(form, "txtCC").Text = "<Spouse Email Address>; ";
            var subject = Ctl<TextBox>(form, "txtSubject");
            subject.Text = "Hello ";
            // The caret sits at the end of the subject and the focus location is Subject, so the
            // merge field is inserted after the text already typed there.
            subject.SelectionStart = subject.Text.Length;
            form.FocusLocation = FocusLocation.Subject;
            Ctl<ComboBox>(form, "cboMergeField").SelectedValue = (int)MergeFields.ClientFirstName;
            Call(form, "BtnInsertMergeField_Click");
            form.BodyText = "Dear";
            form.AddAttachment("/tmp/brochure.pdf");
            // Choosing a fixed date and recurrence 3 gives an item with Date set, DaysOut null and
            // Recur 3.
            Ctl<RadioButton>(form, "rdoDate").Checked = true;
            Ctl<DateTimePicker>(form, "dtpDate").Value = new DateTime(2030, 5, 6);
            Ctl<NumericUpDown>(form, "upRecurrence").Value = 3;
            Call(form, "BtnOK_Click");

            Assert.Equal(DialogResult.OK, form.DialogResult);
            var email = (EmailCampaignItem)form.CampaignItem;
            // The subject is the typed text followed by the placeholder for the client's first
            // name.
            Assert.Equal("Hello <Client First Name>", email.Subject);
            Assert.Equal("Dear", email.Body);
            Assert.Equal("<Spouse Email Address>; ", email.CC);
            Assert.Equal(new DateTime(2030, 5, 6), email.Date);
            Assert.Null(email.DaysOut);
            Assert.Equal(3, email.Recur);
            // FileName keeps only the name of the attached file, without its folder.
            Assert.Equal("brochure.pdf", email.Attachments.Single().FileName);
        }

        [Fact]
        public void EmailEditor_PicksContactsAddressesIntoCc()
        {
            // A contact with an address is saved in the default Contacts folder, so the picker
            // shows it as row 0.
            var contact = (Outlook.ContactItem)app.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts).Items.Add(Outlook.OlItemType.olContactItem);
            contact.FirstName = "Ann";
            contact.Email1Address = "ann@example.com";
            contact.Save();
            var form = new EmailItem(app);
            // The form is never shown. BtnTo_Click opens the contact picker, and there the
            // selected contact is sent to Cc.
            Modal.Answer(() => Call(form, "BtnTo_Click"), f =>
            {
                Select(Ctl<ListView>(f, "lvContacts"), 0);
                Modal.Click(f, "btnCc");
                Modal.Click(f, "btnOK");
            });
            Assert.Equal("ann@example.com; ", Ctl<TextBox>(form, "txtCC").Text);
            // To still holds the placeholder that a new form starts with, since the pick went to
            // Cc only.
            Assert.Equal("<Client Email Address>; ", Ctl<TextBox>(form, "txtTo").Text);
        }

        [Fact]
        public void TaskEditor_RefusesAnEndBeforeTheStartAndWritesTheItem()
        {
            var form = new TaskItem(app);
            form.Show();
            Ctl<TextBox>(form, "txtSubject").Text = "Call";
            // A start 5 days out with a due date 3 days out puts the end before the start, so OK
            // is refused. A due date 7 days out passes.
            Ctl<NumericUpDown>(form, "udStartDaysOut").Value = 5;
            Ctl<NumericUpDown>(form, "udDueDaysOut").Value = 3;
            Call(form, "BtnOK_Click");
            Assert.NotEqual(DialogResult.OK, form.DialogResult);

            Ctl<NumericUpDown>(form, "udDueDaysOut").Value = 7;
            // The combos take the int value of the enum, and the item stores that same int.
            Ctl<ComboBox>(form, "cboStatus").SelectedValue = (int)TaskStatus.InProgress;
            Ctl<ComboBox>(form, "cboPriority").SelectedValue = (int)TaskPriority.High;
            Call(form, "BtnOK_Click");

            var task = (TaskCampaignItem)form.CampaignItem;
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("Call", task.Subject);
            Assert.Equal(5, task.StartDaysOut);
            Assert.Equal(7, task.DueDaysOut);
            // With days-out scheduling, StartDate stays null.
            Assert.Null(task.StartDate);
            Assert.Equal((int)TaskStatus.InProgress, task.Status);
            Assert.Equal((int)TaskPriority.High, task.Priority);
        }

        [Fact]
        public void AppointmentEditor_RefusesAnEndBeforeTheStartAndWritesTheItem()
        {
            var form = new AppoitmentItem(app);
            form.Show();
            Ctl<TextBox>(form, "txtSubject").Text = "Showing";
            Ctl<RadioButton>(form, "rdoDate").Checked = true;
            Ctl<DateTimePicker>(form, "dtpStartDate").Value = new DateTime(2030, 5, 6);
            // An end one day before the start is refused. Moving it to one day after the start is
            // accepted.
            Ctl<DateTimePicker>(form, "dtpEndDate").Value = new DateTime(2030, 5, 5);
            Call(form, "BtnOK_Click");
            Assert.NotEqual(DialogResult.OK, form.DialogResult);

            Ctl<DateTimePicker>(form, "dtpEndDate").Value = new DateTime(2030, 5, 7);
            // For an all-day event StartTime stays null, and the fixed date mode leaves
            // StartDaysOut null.
            Ctl<CheckBox>(form, "chkAllDay").Checked = true;
            Ctl<TextBox>(form, "txtLocation").Text = "12 Main St";
            Ctl<NumericUpDown>(form, "upRecurrence").Value = 2;
            Call(form, "BtnOK_Click");

            var appointment = (AppointmentCampaignItem)form.CampaignItem;
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(new DateTime(2030, 5, 6), appointment.StartDate);
            Assert.Equal(new DateTime(2030, 5, 7), appointment.EndDateTime);
            Assert.Null(appointment.StartDaysOut);
            Assert.True(appointment.AllDayEvent);
            Assert.Null(appointment.StartTime);
            Assert.Equal("12 Main St", appointment.Location);
            Assert.Equal(2, appointment.Recur);
        }

        [Fact]
        public void Log_WritesALineToTheConfiguredFileWhenLoggingIsOn()
        {
            string recm = Path.GetDirectoryName(Folder);
            // The settings file is written to the RECM folder, the parent of Folder, with
            // LoggingEnabled given as the string 1.
            var settings = new Configuration { LoggingEnabled = "1" };
            ObjectXMLSerializer<Configuration>.Save(settings, Path.Combine(recm, "AppConfiguration.xml"), SerializedFormat.Document);
            // The log goes to RECM Logs beside the assembly that holds CampaignsList. An old log
            // is deleted so the text found can only come from this run.
            string log = Path.Combine(Path.GetDirectoryName(typeof(CampaignsList).Assembly.Location), "RECM Logs", "RECMOutlookIO.log");
            if (File.Exists(log))
                File.Delete(log);

            // Rerunning Log's static constructor through TypeInitializer makes it read the
            // settings just saved, even if an earlier test already initialised the class.
            typeof(Log).TypeInitializer.Invoke(null, null);
            Log.LogInfo("General", "campaign saved");

            Assert.Contains("campaign saved", File.ReadAllText(log));
        }
    }
}
