// Stand-in for Microsoft.Office.Interop.Outlook.OlMailingAddress (the Office host is not rebuilt): a contact's selected mailing address.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlMailingAddress
    {
        olNone = 0,
        olHome = 1,
        olBusiness = 2,
        olOther = 3
    }
}
