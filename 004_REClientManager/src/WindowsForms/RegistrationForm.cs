using System;
using System.Windows.Forms;
using REClientManager.Common;

namespace REClientManager.WindowsForms
{
    /// <summary>
    /// Registers the add-in: a key that Validator accepts for the e-mail is stored, any other is refused.
    /// </summary>
    public partial class RegistrationForm : Form
    {
        public RegistrationForm()
        {
            InitializeComponent();
        }

        public string Email
        {
            get { return this.txtEmail.Text; }
        }

        public string Key
        {
            get { return this.txtKey.Text; }
        }

        protected virtual void BtnOK_Click(object sender, EventArgs e)
        {
            string email = this.Email.Trim();
            string key = this.Key.Trim();
            if (key.Length == 0)
            {
                MessageBox.Show("Please enter the registration key.", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!HasValidEmail())
                return;
            if (!Validator.ValidateRegister(key, email))
            {
                MessageBox.Show("Invalid registration info", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Validator.SetRegistry(key, DateTime.Today, Validator.IsBetaKey(key, email) || Validator.IsExtendedTrialKey(key, email), email);
            MessageBox.Show("Thank you for registering RE Client Manager.", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// A bad address would make GenerateHash answer "Invalid email", which as a key would match: it is refused
        /// with a message.
        /// </summary>
        protected bool HasValidEmail()
        {
            if (Validator.IsValidEmail(this.Email.Trim()))
                return true;
            MessageBox.Show("Please enter a valid e-mail address.", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }
}
