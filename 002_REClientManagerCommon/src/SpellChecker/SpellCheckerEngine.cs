using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;

namespace REClientManager.Common.SpellChecker
{
    /// <summary>
    /// Class for Spell Checking
    /// </summary>
    public class SpellCheckerEngine
    {  
        //language 
        private const WdLanguageID LANGUAGEID = WdLanguageID.wdEnglishUS;

        /// <summary>
        /// Shared by all instances and set to Type.Missing by Initialize, so every ref argument
        /// below is passed to Word as an omitted parameter.
        /// </summary>
        private static object optional = null;

        private Application wordApp = null;
        private List<Mistake> mistakes;
        private string text = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public SpellCheckerEngine()
        {
            Initialize();
        }

        /// <summary>
        /// public property so that we can return mistakes to our winform 
        /// through other methods later
        /// </summary>
        public List<Mistake> Mistakes
        {
            get { return this.mistakes; }
            set { this.mistakes = value; }
        }

        /// <summary>
        /// Check text for errors
        /// </summary>
        /// <param name="text">Text to check</param>
        public void Check(string text)
        {
            this.text = text;

            // Every call adds a blank document to the same Word instance to hold the text, and
            // closes it once checked.
            Document doc = this.wordApp.Documents.Add(
                ref optional,
                ref optional,
                ref optional,
                ref optional);

            Range range = doc.Range(ref optional, ref optional);

            range.InsertAfter(text);

            // Both language properties are set so every word is checked as US English.
            range.LanguageID =
                range.LanguageIDOther = LANGUAGEID;

            ProofreadingErrors proofErrors = range.SpellingErrors;

            if (proofErrors.Count > 0)
            {
                foreach (Range proofError in proofErrors)
                {

                    Range subRange = proofError as Range;
                    Mistake mistake = new Mistake();
                    mistake.Text = subRange.Text;
                    // Start and End are character positions in the Word document, which holds only
                    // the checked text.
                    mistake.Start = subRange.Start;
                    mistake.End = subRange.End;

                    SpellingSuggestions speSuggestions = subRange.GetSpellingSuggestions(ref optional,
                        ref optional,
                        ref optional,
                        ref optional,
                        ref optional,
                        ref optional,
                        ref optional,
                        ref optional,
                        ref optional,
                        ref optional,
                        ref optional,
                        ref optional,
                        ref optional);

                    //populate suggestions by going through and adding to 
                    //our colleciton
                    if (speSuggestions.Count > 0)
                    {
                        foreach (SpellingSuggestion suggestion in speSuggestions)
                        {
                            // Suggestions stays null when Word offers no corrections, so callers
                            // must test for null.
                            if (mistake.Suggestions == null)
                            {
                                mistake.Suggestions = new List<string>();
                            }
                            mistake.Suggestions.Add(suggestion.Name);
                        }
                    }

                    // Results build up across calls; nothing here clears the list between checks.
                    this.mistakes.Add(mistake);
                }

            }

            object saveChanges = false;
            doc.Close(ref saveChanges, ref optional, ref optional);
        }

       
        /// <summary>
        /// close word application gracefully
        /// </summary>
        public void Quit()
        {
            // False tells Word to close without saving or asking about the added documents.
            object saveChanges = false;
            this.wordApp.Quit(ref saveChanges, ref optional, ref optional); 
        }

        private void Initialize()
        {
            optional = Type.Missing;
            // Each engine starts its own Word instance, which keeps running until Quit is called.
            this.wordApp = new ApplicationClass();
            mistakes = new List<Mistake>(); 
        }
    }
}
