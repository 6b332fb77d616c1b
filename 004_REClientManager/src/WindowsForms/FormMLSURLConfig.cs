using System;
using System.Windows.Forms;
using REClientManager.Common;

namespace REClientManager.WindowsForms
{
    /// <summary>
    /// Edits the MLS search link (Configuration.MLSURL); its {0} takes a candidate property's MLS id.
    /// </summary>
    public partial class FormMLSURLConfig : Form
    {
        public FormMLSURLConfig()
        {
            InitializeComponent();
            this.txtMLSURL.Text = Configuration.AppConfiguration.MLSURL;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            Configuration.AppConfiguration.MLSURL = this.txtMLSURL.Text;
            Configuration.Save();
        }
    }
}
