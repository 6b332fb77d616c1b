// Stand-in for Microsoft.Office.Interop.Outlook.MailItem (and the _MailItem interface it serves): an e-mail message.
namespace Microsoft.Office.Interop.Outlook
{
    public partial class MailItem : OutlookItem, _MailItem
    {
        public MailItem(Application application, MAPIFolder parent, string messageClass)
            : base(application, parent, messageClass)
        {
            SendUsingAccount = application.Session.Accounts[1];
        }

        /// <summary>The account that sends the message: the session's first (default) account for a new message.</summary>
        public Account SendUsingAccount { get; set; }
    }
}
