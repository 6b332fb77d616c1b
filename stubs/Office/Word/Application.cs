// Stands in for Microsoft Word's Application and ApplicationClass (Microsoft.Office.Interop.Word):
// an in-memory Word whose documents are plain text.
namespace Microsoft.Office.Interop.Word
{
    public partial class Application
    {
        private readonly Documents documents = new Documents();

        public Documents Documents
        {
            get { return this.documents; }
        }

        /// <summary>
        /// Closes every open document; SaveChanges true saves those that have a file.
        /// </summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            foreach (Document document in this.documents.ToArray())
            {
                document.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
            }
        }
    }

    public partial class ApplicationClass : Application
    {
    }
}
