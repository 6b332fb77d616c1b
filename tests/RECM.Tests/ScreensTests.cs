/*
 * Drives the add-in's own dialogs (registration, about, end of trial, store error, agent
 * information and data dictionary) with no Outlook item behind them. Show opens each form modally
 * through Modal.Answer, lets the test fill the form itself, and collects the texts of any dialogs
 * the form raises. FreshTrial removes the settings file and reruns validation so that the
 * registration and about tests start from a new trial. Results are read back either through
 * Configuration.Load or from the files the forms write under the shared RECM folder in common
 * application data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using RECM.Tests.Helpers;
using REClientManager.Common;
using REClientManager.WindowsForms;
using Xunit;

namespace RECM.Tests
{
    public class ScreensTests
    {
        /// <summary>
        /// The shared settings folder that FreshTrial and the form tests read and write.
        /// </summary>
        static readonly string Recm = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");

        // No settings file: DoValidation starts a 30-day trial from today with no key ("-1").
        static void FreshTrial()
        {
            // The folder is created first because File.Delete throws when the directory is
            // missing, though not when only the file is.
            Directory.CreateDirectory(Recm);
            File.Delete(Path.Combine(Recm, "AppConfiguration.xml"));
            Validator.DoValidation();
        }

        // Shows the form, lets `fill` work it, and returns the texts of the dialogs it opens.
        static List<string> Show(Form form, Action<Form> fill)
        {
            // Only forms other than the one under test reach `opened`, in the order they appear;
            // the form under test goes to `fill`.
            var opened = new List<string>();
            Modal.Answer(() => form.ShowDialog(), f =>
            {
                if (f == form)
                    fill(f);
                else
                    opened.Add(Modal.Text(f));
            });
            return opened;
        }

        [Theory]
        [InlineData("agent@example.com", "AB-CDEF-GHIJ-KL", "Invalid registration info")]
        [InlineData("agent@example.com", " ", "Please enter the registration key.")]
        [InlineData("agent", "Invalid email", "Please enter a valid e-mail address.")]
        public void Register_refuses_and_stores_nothing(string email, string key, string message)
        {
            // Each case is refused with exactly one message: a well-formed email with a wrong key,
            // a blank key, or a malformed email.
            FreshTrial();
            var opened = Show(new RegistrationForm(), f =>
            {
                Modal.Find<TextBox>(f, "txtEmail").Text = email;
                Modal.Find<TextBox>(f, "txtKey").Text = key;
                Modal.Click(f, "btnOK");
            });
            Assert.Equal(new[] { message }, opened);
            Configuration.Load();
            // Both fields still hold the "-1" that the fresh trial wrote, so a refused
            // registration leaves the settings unchanged.
            Assert.Equal(("-1", "-1"), (Configuration.AppConfiguration.Value, Configuration.AppConfiguration.Value4));
        }

        [Fact]
        public void About_shows_version_and_trial_days_left()
        {
            FreshTrial();
            Show(new AboutForm(), f =>
            {
                // The checks run while the form is open, right after a fresh trial, which is why
                // the full 30 days are left.
                Assert.Equal("Version 3.6.0.0", Modal.Find<Label>(f, "lblVersion").Text);
                Assert.Equal("Trial version: 30 days left", Modal.Find<Label>(f, "lblLicence").Text);
            });
        }

        [Fact]
        public void Trial_end_offers_registration_and_store_error_shows()
        {
            string trial = null, store = null;
            var opened = Show(new EndTrialForm(), f =>
            {
                trial = Modal.Find<Label>(f, "lblMessage").Text;
                // Clicking register opens the registration form, whose text is the only dialog
                // recorded.
                Modal.Click(f, "btnRegister");
            });
            Show(new MapiErrorForm(), f => store = Modal.Find<Label>(f, "lblMessage").Text);
            Assert.Contains("trial period has ended", trial);
            Assert.Equal(new[] { "Register RE Client Manager" }, opened);
            Assert.Contains("personal folders (PST)", store);
        }

        [Fact]
        public void Agent_information_saved_and_shown_again()
        {
            string folder = Path.Combine(Recm, "AgentInformation");
            // The folder is removed so that the second form can only show what the first one
            // saved.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Show(new AgentInformationForm(), f =>
            {
                Modal.Find<TextBox>(f, "txtAgentName").Text = "Jane Agent";
                // Only a photo is set, so the logo is expected to stay empty after the reload.
                Modal.Find<PictureBox>(f, "pbPhoto").Image = new Bitmap(8, 8);
                Modal.Click(f, "btnSave");
            });
            Show(new AgentInformationForm(), f =>
            {
                Assert.Equal("Jane Agent", Modal.Find<TextBox>(f, "txtAgentName").Text);
                Assert.NotNull(Modal.Find<PictureBox>(f, "pbPhoto").Image);
                Assert.Null(Modal.Find<PictureBox>(f, "pbLogo").Image);
            });
            // The photo is stored as photo.jpg in the agent information folder.
            Assert.True(File.Exists(Path.Combine(folder, "photo.jpg")));
        }

        [Fact]
        public void Data_dictionary_records_for_listings_added_and_saved()
        {
            string file = Path.Combine(Recm, "DataDictionary", "Listings");
            if (File.Exists(file))
                File.Delete(file);
            // The form's page and field lists come from the DDListings XML resource, deserialized
            // into FormSrc.
            string xml = new ResourceManager("REClientManager.Properties.Resources", typeof(DataDictionary).Assembly).GetString("DDListings");
            Show(new DataDictionary(ObjectXMLSerializer<FormSrc>.Load(xml), "Listings"), f =>
            {
                Modal.Find<TextBox>(f, "txtMergeField").Text = "RECMListing_Number";
                Modal.Find<ComboBox>(f, "cboPage").SelectedIndex = 0;
                Modal.Find<ComboBox>(f, "cboField").SelectedIndex = 0;
                Modal.Find<ComboBox>(f, "cboSpecialCondition").SelectedItem = "NumberBeforeTextCondition";
                Modal.Click(f, "btnAdd");
                Modal.Click(f, "btnSave");
            });
            // The first page and first field resolve to the Listings page, its General tab and the
            // listing number combo, which the single saved record carries.
            var r = Assert.Single(ObjectXMLSerializer<List<DictionaryRecord>>.Load(file, SerializedFormat.Document));
            Assert.Equal(("RECMListing_Number", "Listings", "General", "Combo_Listings_ListingNbr", "NumberBeforeTextCondition"),
                (r.MergeField, r.SourcePage, r.SourceTab, r.SourceField, r.SpecialCondition));
        }
    }
}
