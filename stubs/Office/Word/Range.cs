// Stands in for Word's Range (Microsoft.Office.Interop.Word): a stretch of a document's text, with
// spelling errors and suggestions from Hunspell (WeCantSpell.Hunspell, Debian's en_US dictionary).
using System.Linq;
using System.Text.RegularExpressions;
using WeCantSpell.Hunspell;

namespace Microsoft.Office.Interop.Word
{
    public partial class Range
    {
        private const string DictionaryPath = "/usr/share/hunspell/en_US.dic";

        private static WordList dictionary;

        private readonly Document document;

        internal Range(Document document, int start, int end)
        {
            this.document = document;
            this.Start = start;
            this.End = end;
        }

        public int Start { get; set; }

        public int End { get; set; }

        public Document Document
        {
            get { return this.document; }
        }

        public string Text
        {
            get { return this.document.Text.Substring(this.Start, this.End - this.Start); }
            set
            {
                this.document.Text = this.document.Text.Remove(this.Start, this.End - this.Start).Insert(this.Start, value);
                this.End = this.Start + value.Length;
            }
        }

        public WdLanguageID LanguageID { get; set; }

        public WdLanguageID LanguageIDOther { get; set; }

        public Find Find
        {
            get { return new Find(this); }
        }

        /// <summary>
        /// The misspelt words of the range, each as a range of its own.
        /// </summary>
        public ProofreadingErrors SpellingErrors
        {
            get
            {
                // This list is indexed from 0, while Word's ProofreadingErrors is indexed from 1.
                ProofreadingErrors errors = new ProofreadingErrors();
                foreach (Match word in Regex.Matches(this.Text, @"\p{L}+(['’]\p{L}+)*"))
                {
                    // The en_US Hunspell dictionary is always used here, and LanguageID is only
                    // stored. Word checks spelling in the language set on the range.
                    if (!Dictionary.Check(word.Value))
                    {
                        errors.Add(new Range(this.document, this.Start + word.Index, this.Start + word.Index + word.Length));
                    }
                }
                return errors;
            }
        }

        private static WordList Dictionary
        {
            get { return dictionary ?? (dictionary = WordList.CreateFromFiles(DictionaryPath)); }
        }

        public void InsertAfter(string Text)
        {
            this.document.Text = this.document.Text.Insert(this.End, Text);
            this.End += Text.Length;
        }

        public SpellingSuggestions GetSpellingSuggestions(ref object CustomDictionary, ref object IgnoreUppercase,
            ref object MainDictionary, ref object SuggestionMode, ref object CustomDictionary2, ref object CustomDictionary3,
            ref object CustomDictionary4, ref object CustomDictionary5, ref object CustomDictionary6, ref object CustomDictionary7,
            ref object CustomDictionary8, ref object CustomDictionary9, ref object CustomDictionary10)
        {
            // All thirteen arguments are ignored here, so custom dictionaries, IgnoreUppercase and
            // SuggestionMode have no effect, unlike in Word.
            SpellingSuggestions suggestions = new SpellingSuggestions();
            suggestions.AddRange(Dictionary.Suggest(this.Text).Select(s => new SpellingSuggestion(s)));
            return suggestions;
        }
    }
}
