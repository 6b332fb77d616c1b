// Stand-in for Microsoft.Office.Interop.Outlook._MailItem: the interface a mail item is cast to.
namespace Microsoft.Office.Interop.Outlook
{
    public partial interface _MailItem
    {
        Account SendUsingAccount { get; set; }

        void Delete();
    }
}
