using System.Collections.Generic;

namespace REClientManager.Common.SpellChecker
{
    /// <summary>
    /// A misspelt word: its text, its start and end positions in the checked text, and the
    /// suggested corrections (null when there are none).
    /// </summary>
    public class Mistake
    {
        public string Text { get; set; }

        public int Start { get; set; }

        public int End { get; set; }

        public List<string> Suggestions { get; set; }
    }
}
