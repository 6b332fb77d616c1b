// Stands in for Word's Documents collection (Microsoft.Office.Interop.Word): the open documents.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Word
{
    public partial class Documents : IEnumerable
    {
        private readonly List<Document> documents = new List<Document>();

        public int Count
        {
            get { return this.documents.Count; }
        }

        /// <summary>
        /// A new document, holding the text of the Template file when one is given.
        /// </summary>
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            // Reads Template as plain text, where Word bases the document on the template's
            // formatted content.
            string template = Template as string;
            return this.Add(new Document(this, null, template == null ? string.Empty : File.ReadAllText(template)));
        }

        /// <summary>
        /// Opens the text file FileName.
        /// </summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            string path = (string)FileName;
            // Reads the file as raw text whatever its format, where Word parses .doc or .docx.
            return this.Add(new Document(this, path, File.ReadAllText(path)));
        }

        public IEnumerator GetEnumerator()
        {
            return this.documents.GetEnumerator();
        }

        internal Document[] ToArray()
        {
            return this.documents.ToArray();
        }

        internal void Remove(Document document)
        {
            this.documents.Remove(document);
        }

        private Document Add(Document document)
        {
            this.documents.Add(document);
            return document;
        }
    }
}
