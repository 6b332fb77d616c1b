// Stands in for Microsoft Word's Application (Microsoft.Office.Interop.Word): the version and visibility that
// WordTemplates reads and sets (Word 2016).
namespace Microsoft.Office.Interop.Word
{
    public partial class Application
    {
        public string Version
        {
            get { return "16.0"; }
        }

        public bool Visible { get; set; }
    }
}
