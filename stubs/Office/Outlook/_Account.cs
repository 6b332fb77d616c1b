// Stand-in for Microsoft.Office.Interop.Outlook._Account: the interface an account is cast to.
namespace Microsoft.Office.Interop.Outlook
{
    public partial interface _Account
    {
        string DisplayName { get; }
    }
}
