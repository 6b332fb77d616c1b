/*
 * Wraps one Word instance, started when the object is built, and one document. Open loads the
 * document, Replace fills it, SaveAs writes it, and CloseDocument closes it and quits Word.
 * Replace must follow a successful Open and needs the constructor that takes the dictionary and
 * contact, because it reads both. Open and SaveAs report a failure through a message box, the log
 * and a false result, whereas Replace and CloseDocument let exceptions through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.Windows.Forms;
using REClientManager.SpecialConditions;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;

namespace REClientManager.Common
{
    /// <summary>
    /// Fills a Word template from a contact through a data dictionary: each record's MergeField name in the document
    /// becomes the value of its SourceField on the item, or what the special condition of that name (an MEF export
    /// in SpecialConditions) makes of it. Also opens attached documents in Word.
    /// </summary>
    public class WordTemplates
    {
        private const string GeneralCategory = "General";

        /// <summary>
        /// Type.Missing fills each optional COM argument that is left to Word's default.
        /// </summary>
        private static object missing = Type.Missing;

        private List<DictionaryRecord> dictionary;
        private Outlook.ContactItem item;
        private Word.Application wordApp;
        private Word.Document document;

        /// <summary>
        /// ComposeParts in Replace fills this; it stays null until then, and GetValue runs only
        /// after that.
        /// </summary>
        [ImportMany]
        private IEnumerable<Lazy<INumericCondition, IConditionMetadata>> conditions = null;

        public WordTemplates()
        {
            // Each instance starts its own Word application through COM, and CloseDocument quits
            // it.
            this.wordApp = new Word.ApplicationClass();
        }

        public WordTemplates(List<DictionaryRecord> dictionary, Outlook.ContactItem item)
            : this()
        {
            this.dictionary = dictionary;
            this.item = item;
        }

        /// <summary>
        /// Word 2007 (12) and later read and write .docx and .dotx.
        /// </summary>
        public bool IsDocXSupported
        {
            // The parse uses the invariant culture so the dot is always read as a decimal point:
            // "14.0" gives 14, which is true here.
            get { return double.Parse(this.wordApp.Version, CultureInfo.InvariantCulture) >= 12; }
        }

        /// <summary>
        /// Opens a document to show it (visible), or a new document from a template to fill.
        /// </summary>
        public bool Open(string path, bool visible)
        {
            try
            {
                object fileName = path;
                // Documents.Open edits the file itself and shows Word. Documents.Add makes a new,
                // unsaved document based on the file and leaves Word hidden, so the template
                // itself is not changed.
                if (visible)
                {
                    this.document = this.wordApp.Documents.Open(ref fileName, ref missing, ref missing, ref missing,
                      ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                      ref missing, ref missing, ref missing, ref missing, ref missing);
                    this.wordApp.Visible = true;
                }
                else
                {
                    this.document = this.wordApp.Documents.Add(ref fileName, ref missing, ref missing, ref missing);
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "RECM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogError(GeneralCategory, ex);
                return false;
            }
        }

        public bool Replace()
        {
            // A new container is built on each call. The catalog covers only this assembly, so
            // only conditions exported here are found.
            CompositionContainer container = new CompositionContainer(new AssemblyCatalog(typeof(WordTemplates).Assembly));
            container.ComposeParts(this);
            // Longer names first, so a name that begins another one does not eat part of it.
            List<DictionaryRecord> records = new List<DictionaryRecord>(this.dictionary);
            // For example, with "Name" (4 characters) and "Name2" (5 characters), "Name2" is
            // handled first. Records of equal length keep no fixed order.
            records.Sort((a, b) => b.MergeField.Length.CompareTo(a.MergeField.Length));
            foreach (DictionaryRecord record in records)
            {
                object findText = record.MergeField;
                object replaceWith = GetValue(record);
                object matchCase = true;
                object replace = Word.WdReplace.wdReplaceAll;
                // With matchCase only exact-case matches are replaced, and wdReplaceAll replaces
                // every match in the document's main text. A null or empty value removes the merge
                // field.
                this.document.Content.Find.Execute(ref findText, ref matchCase, ref missing, ref missing, ref missing,
                  ref missing, ref missing, ref missing, ref missing, ref replaceWith, ref replace, ref missing,
                  ref missing, ref missing, ref missing);
            }
            return true;
        }

        private string GetValue(DictionaryRecord record)
        {
            // A named condition takes priority over the plain field. A name with no matching
            // export falls through to the source field.
            if (!string.IsNullOrEmpty(record.SpecialCondition))
            {
                foreach (Lazy<INumericCondition, IConditionMetadata> condition in this.conditions)
                {
                    // The export is created lazily, only for the first condition whose name
                    // matches.
                    if (condition.Metadata.Name == record.SpecialCondition)
                    {
                        return condition.Value.Merge(this.item, record);
                    }
                }
            }
            Outlook.ItemProperty property = this.item.ItemProperties[record.SourceField];
            // A null property or value becomes an empty string. Any other value uses its ToString,
            // so numbers and dates follow the current culture.
            return property == null || property.Value == null ? string.Empty : property.Value.ToString();
        }

        public bool SaveAs(string path)
        {
            try
            {
                object fileName = path;
                // If this fails, the document stays open, and CloseDocument is still needed to
                // quit Word.
                this.document.SaveAs(ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing,
                  ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                  ref missing, ref missing, ref missing);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "RECM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogError(GeneralCategory, ex);
                return false;
            }
        }

        public void CloseDocument()
        {
            // With false, the document's unsaved changes are dropped and Word quits without
            // saving. After this call the Word instance can no longer be used.
            object saveChanges = false;
            this.document.Close(ref saveChanges, ref missing, ref missing);
            this.wordApp.Quit(ref saveChanges, ref missing, ref missing);
        }
    }
}
