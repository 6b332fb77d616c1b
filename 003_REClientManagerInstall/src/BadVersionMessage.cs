using System;
using System.Windows.Forms;

namespace REClientManagerInstall
{
    /// <summary>
    /// Tells the user that the installed Outlook is too old (or missing) for RECM.
    /// </summary>
    public partial class BadVersionMessage : Form
    {
        public BadVersionMessage()
        {
            InitializeComponent();
        }

        public void ShowMessage(string text, bool isOutlook11)
        {
            this.lblMessage.Text = text;
            // Outlook 2003 is version 11: only its service pack is missing.
            this.lblServicePack.Visible = isOutlook11;
            this.ShowDialog();
        }
    }
}
