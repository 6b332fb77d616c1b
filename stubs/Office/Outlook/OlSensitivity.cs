// Stand-in for Microsoft.Office.Interop.Outlook.OlSensitivity (the Office host is not rebuilt): an item's sensitivity.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlSensitivity
    {
        olNormal = 0,
        olPersonal = 1,
        olPrivate = 2,
        olConfidential = 3
    }
}
