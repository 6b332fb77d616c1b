using System;
using System.Reflection;
using System.Windows.Forms;
using REClientManager.Common;

namespace REClientManager.WindowsForms
{
    /// <summary>
    /// Shows the product, version and copyright from the add-in's assembly attributes and the licence state.
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            this.lblProduct.Text = "RE Client Manager (" + GetAttribute<AssemblyTitleAttribute>(assembly).Title + ")";
            this.lblVersion.Text = "Version " + assembly.GetName().Version;
            this.lblCopyright.Text = GetAttribute<AssemblyCopyrightAttribute>(assembly).Copyright;
            this.lblLicence.Text = GetLicenceText();
        }

        private static T GetAttribute<T>(Assembly assembly) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(assembly, typeof(T));
        }

        private static string GetLicenceText()
        {
            DateTime date;
            int daysLeft;
            if (Validator.IsTrial(out date, out daysLeft))
                return string.Format("Trial version: {0} days left", daysLeft);
            if (!Validator.Validate(Configuration.AppConfiguration.Value, Configuration.AppConfiguration.Value4))
                return "The trial period has ended. Please register.";
            if (Validator.IsBetaKey(out date))
                return "Registered edition: " + Globals.BetaVersion;
            if (Validator.IsExtendedTrialKey(out date))
                return "Registered edition: " + Globals.ExtendedTrialVersion;
            return "Registered edition: " + Globals.ReleaseVersion;
        }
    }
}
