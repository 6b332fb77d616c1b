// Stand-in for Microsoft.Office.Interop.Outlook.OlInspectorClose (the Office host is not rebuilt): what closing an item or inspector does with changes.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlInspectorClose
    {
        olSave = 0,
        olDiscard = 1,
        olPromptForSave = 2
    }
}
