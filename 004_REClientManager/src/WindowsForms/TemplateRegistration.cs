using System;
using System.Windows.Forms;
using REClientManager.Common;

namespace REClientManager.WindowsForms
{
    /// <summary>
    /// Asks the e-mail and key that a pre-built campaign template was registered with.
    /// </summary>
    public partial class TemplateRegistration : Form
    {
        public TemplateRegistration()
        {
            InitializeComponent();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // A bad address would make GenerateHash answer "Invalid email", which as a key would match.
            if (!Validator.IsValidEmail(this.Email.Trim()))
            {
                MessageBox.Show("Please enter a valid e-mail address.", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        public string Email
        {
            get { return this.txtEmail.Text; }
        }

        public string Key
        {
            get { return this.txtKey.Text; }
        }
    }
}
