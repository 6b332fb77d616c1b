// Stand-in for Microsoft.Office.Interop.Outlook.OlFormRegistry (the Office host is not rebuilt): where a form is published.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlFormRegistry
    {
        olDefaultRegistry = 0,
        olPersonalRegistry = 2,
        olFolderRegistry = 3,
        olOrganizationRegistry = 4
    }
}
