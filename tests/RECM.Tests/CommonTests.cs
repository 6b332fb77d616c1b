/*
 * Checks the shared settings file and Configuration's load and save, the trial period and key
 * checks in Validator, the contact filters, enum lists bound to a combo, and the spell checker
 * engine. Settings live in the static Configuration.AppConfiguration and in AppConfiguration.xml
 * under CommonApplicationData. FreshInstall resets both, so each trial or key test starts from
 * default settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using REClientManager.Common;
using REClientManager.Common.SpellChecker;
using Xunit;

namespace RECM.Tests
{
    public class CommonTests
    {
        static readonly string SettingsFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM", "AppConfiguration.xml");

        /// <summary>
        /// Deleting the file and loading again gives defaults, as on a first run. The trial tests
        /// rely on this to get an install date of today.
        /// </summary>
        static void FreshInstall()
        {
            if (File.Exists(SettingsFile))
                File.Delete(SettingsFile);
            Configuration.Load();
        }

        [Fact]
        public void SettingsAreCreatedWithDefaultsAndSaved()
        {
            // The whole RECM folder is removed, so Load has to create both the folder and the
            // file.
            if (Directory.Exists(Path.GetDirectoryName(SettingsFile)))
                Directory.Delete(Path.GetDirectoryName(SettingsFile), true);
            Configuration.Load();
            Assert.True(File.Exists(SettingsFile));
            Assert.Equal("http://www.realtor.com/search/searchresults.aspx?mlslid={0}", Configuration.AppConfiguration.MLSURL);

            Configuration.AppConfiguration.MLSURL = "http://mls.example/{0}";
            Configuration.Save();
            // Clearing the static object makes Load read the saved value back from the file.
            Configuration.AppConfiguration = null;
            Configuration.Load();
            Assert.Equal("http://mls.example/{0}", Configuration.AppConfiguration.MLSURL);
        }

        [Fact]
        public void FreshInstallStartsTheTrial()
        {
            FreshInstall();
            Assert.True(Validator.DoValidation());
            // On the install day, 30 days are left.
            Assert.True(Validator.IsTrial(out DateTime installDate, out int daysLeft));
            Assert.Equal(DateTime.Today, installDate);
            Assert.Equal(30, daysLeft);
        }

        [Fact]
        public void TrialEndsAfterThirtyDays()
        {
            FreshInstall();
            // Value3 holds the install date as Base64 of its invariant-culture text. Setting it 31
            // days back, one day past the 30 days, makes DoValidation fail.
            string installDate = DateTime.Today.AddDays(-31).ToString(CultureInfo.InvariantCulture);
            Configuration.AppConfiguration.Value3 = Convert.ToBase64String(Encoding.ASCII.GetBytes(installDate));
            Configuration.Save();
            Assert.False(Validator.DoValidation());
        }

        [Fact]
        public void WrongKeyIsRefused()
        {
            FreshInstall();
            // A made-up key is refused both by ValidateRegister and by Validate.
            Assert.False(Validator.ValidateRegister("AB-CDEF-GHIJ-KL", "agent@example.com"));
            Assert.False(Validator.Validate("AB-CDEF-GHIJ-KL", "agent@example.com"));
        }

        [Fact]
        public void ContactSearchFiltersNamesAndCompany()
        {
            var smith = new Contact { FirstName = "Anna", LastName = "Smith" };
            var acme = new Contact { FirstName = "Bob", LastName = "Jones", CompanyName = "Acme Homes" };
            var contacts = new List<Contact> { smith, acme };

            // Matching ignores case and accepts part of a name, so SMI finds Smith. The name
            // filter ignores the company, while the other filter includes it. An empty filter
            // returns the very list it was given.
            Assert.Equal(new[] { smith }, Contact.FilterFirstNameLastName("SMI", contacts));
            Assert.Empty(Contact.FilterFirstNameLastName("acme", contacts));
            Assert.Equal(new[] { acme }, Contact.FilterFirstNameLastNameCompany("acme", contacts));
            Assert.Same(contacts, Contact.FilterFirstNameLastNameCompany("", contacts));
        }

        [Fact]
        public void EnumListsBindToACombo()
        {
            var table = Enums.GetEnumItemList(typeof(MergeFields), new object[] { (int)MergeFields.YourSignatureBlock });
            // The table has 5 rows, with Text and Value columns that the combo binds through
            // DisplayMember and ValueMember.
            Assert.Equal(5, table.Rows.Count);
            Assert.Equal("Body", FocusLocation.Body.GetDescription());

            var combo = new ComboBox { BindingContext = new BindingContext(), DisplayMember = "Text", ValueMember = "Value" };
            combo.DataSource = table;
            // Row 1 carries value 1 and the placeholder text for the client's full name.
            combo.SelectedIndex = 1;
            Assert.Equal(1, combo.SelectedValue);
            Assert.Equal("<Client Full Name>", combo.GetItemText(combo.SelectedItem));
        }

        [Fact]
        public void SpellCheckerReportsMisspeltWord()
        {
            var engine = new SpellCheckerEngine();
            // The Mistakes found by Check can still be read after Quit.
            engine.Check("The hous is for sale.");
            engine.Quit();

            var mistake = Assert.Single(engine.Mistakes);
            Assert.Equal("hous", mistake.Text);
            // In the sentence, hous covers characters 4 to 7, so Start is 4 and End is 8, one past
            // the last letter.
            Assert.Equal(4, mistake.Start);
            Assert.Equal(8, mistake.End);
            Assert.Contains("house", mistake.Suggestions);
        }
    }
}
