// Stand-in for Microsoft.Office.Interop.Outlook.OlImportance (the Office host is not rebuilt): an item's importance.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlImportance
    {
        olImportanceLow = 0,
        olImportanceNormal = 1,
        olImportanceHigh = 2
    }
}
