using System;
using System.Windows.Forms;

namespace REClientManager.WindowsForms
{
    /// <summary>
    /// Tells that the trial has ended and offers the registration.
    /// </summary>
    public partial class EndTrialForm : Form
    {
        public EndTrialForm()
        {
            InitializeComponent();
        }

        private void BtnRegister_Click(object sender, EventArgs e)
        {
            using (RegistrationForm regForm = new RegistrationForm())
            {
                this.DialogResult = regForm.ShowDialog();
            }
            this.Close();
        }
    }
}
