/*
 * Event data that carries the search text after a change; the text is set once, when the object is
 * built.
 */
using System;

namespace REClientManager.Common
{
    public class SearchTextChangedEventArgs : EventArgs
    {
        public SearchTextChangedEventArgs(string newText)
        {
            this.NewText = newText;
        }

        public string NewText { get; private set; }
    }
}
