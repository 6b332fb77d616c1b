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

        private void BtnOK_Click(object sender, EventArgs e)
        {
            string email = this.txtEmail.Text.Trim();
            string key = this.txtKey.Text.Trim();
            if (key.Length == 0)
            {
                MessageBox.Show("Please enter the registration key.", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A bad address would make GenerateHash answer "Invalid email", which as a key would match.
            if (!Validator.IsValidEmail(email))
            {
                MessageBox.Show("Please enter a valid e-mail address.", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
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
    }
}
