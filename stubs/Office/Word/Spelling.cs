// Stands in for Word's ProofreadingErrors, SpellingSuggestions and SpellingSuggestion
// (Microsoft.Office.Interop.Word).
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public partial class ProofreadingErrors : List<Range>
    {
    }

    public partial class SpellingSuggestions : List<SpellingSuggestion>
    {
    }

    public partial class SpellingSuggestion
    {
        internal SpellingSuggestion(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }
}
