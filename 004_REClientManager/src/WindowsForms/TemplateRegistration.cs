using System.Windows.Forms;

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
