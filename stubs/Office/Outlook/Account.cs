// Stand-in for Microsoft.Office.Interop.Outlook.Account (and the _Account interface it serves): a mail account of the session.
namespace Microsoft.Office.Interop.Outlook
{
    public partial class Account : _Account
    {
        public Account(string displayName)
        {
            DisplayName = displayName;
        }

        public string DisplayName { get; set; }
    }
}
