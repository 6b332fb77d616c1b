// Stands in for Word's enumerations (Microsoft.Office.Interop.Word) that the code uses.
namespace Microsoft.Office.Interop.Word
{
    public enum WdLanguageID
    {
        wdEnglishUS = 1033
    }

    public enum WdReplace
    {
        wdReplaceNone = 0,
        wdReplaceOne = 1,
        wdReplaceAll = 2
    }
}
