// Stands in for Word's Document (Microsoft.Office.Interop.Word): a plain text held in memory.
using System.IO;

namespace Microsoft.Office.Interop.Word
{
    public partial class Document
    {
        private readonly Documents documents;

        internal Document(Documents documents, string fullName, string text)
        {
            this.documents = documents;
            this.FullName = fullName;
            this.Text = text;
        }

        /// <summary>
        /// The file the document was opened from or saved to (null for a new one).
        /// </summary>
        public string FullName { get; private set; }

        public Range Content
        {
            get { return new Range(this, 0, this.Text.Length); }
        }

        internal string Text { get; set; }

        /// <summary>
        /// The range from Start to End; a missing Start or End means the start or end of the document.
        /// </summary>
        public Range Range(ref object Start, ref object End)
        {
            return new Range(this, Start is int ? (int)Start : 0, End is int ? (int)End : this.Text.Length);
        }

        /// <summary>
        /// Writes the text to the file FileName.
        /// </summary>
        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            this.FullName = (string)FileName;
            File.WriteAllText(this.FullName, this.Text);
        }

        /// <summary>
        /// Closes the document; SaveChanges true first saves it to its file.
        /// </summary>
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            if (true.Equals(SaveChanges) && this.FullName != null)
            {
                File.WriteAllText(this.FullName, this.Text);
            }
            this.documents.Remove(this);
        }
    }
}
