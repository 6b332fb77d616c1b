// Stands in for Word's Find (Microsoft.Office.Interop.Word): find and replace in a range's text.
using System;

namespace Microsoft.Office.Interop.Word
{
    public partial class Find
    {
        private readonly Range range;

        internal Find(Range range)
        {
            this.range = range;
        }

        /// <summary>
        /// Finds FindText in the range. With Replace wdReplaceOne or wdReplaceAll the first or every
        /// occurrence becomes ReplaceWith; with no replacement the range moves to the text found.
        /// </summary>
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl)
        {
            string findText = (string)FindText;
            string replaceWith = ReplaceWith as string ?? string.Empty;
            WdReplace replace = Replace is WdReplace ? (WdReplace)Replace : WdReplace.wdReplaceNone;
            StringComparison comparison = true.Equals(MatchCase) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int index = this.range.Text.IndexOf(findText, comparison);
            if (index < 0)
            {
                return false;
            }
            if (replace == WdReplace.wdReplaceNone)
            {
                this.range.Start += index;
                this.range.End = this.range.Start + findText.Length;
                return true;
            }
            do
            {
                int end = this.range.End;
                new Range(this.range.Document, this.range.Start + index, this.range.Start + index + findText.Length).Text = replaceWith;
                this.range.End = end - findText.Length + replaceWith.Length;
                index = this.range.Text.IndexOf(findText, index + replaceWith.Length, comparison);
            }
            while (replace == WdReplace.wdReplaceAll && index >= 0);
            return true;
        }
    }
}
