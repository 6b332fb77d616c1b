using System;
using System.Windows.Forms;

namespace REClientManager.WindowsForms
{
    /// <summary>
    /// Asks the e-mail and key that a pre-built campaign template was registered with: the registration window,
    /// whose OK only refuses a malformed e-mail and leaves the key to the caller.
    /// </summary>
    public class TemplateRegistration : RegistrationForm
    {
        public TemplateRegistration()
        {
            this.btnOK.Text = "OK";
            this.Name = "TemplateRegistration";
            this.Text = "Register campaign template";
        }

        protected override void BtnOK_Click(object sender, EventArgs e)
        {
            if (HasValidEmail())
                this.DialogResult = DialogResult.OK;
        }
    }
}
