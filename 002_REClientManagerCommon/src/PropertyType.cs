/*
 * Enumerates property value kinds; only the first seven carry a Description label.
 */
using System.ComponentModel;

namespace REClientManager.Common
{
    public enum PropertyType
    {
        [Description("Text")]           	Text,
        [Description("Number")]          	Number,
        [Description("Enumerated")]      	Enumerated,
        /// <summary>
        /// Setting 4 skips 3; later members count on, so Percent is 5 and Keywords 14.
        /// </summary>
        [Description("File")]            	File = 4,
        [Description("Percent")]         	Percent,
        [Description("Currency")]        	Currency,
        [Description("EntryID")]         	EntryID,
        					Boolean,
        					Date,
        					DateTime,
        					Time,
        					Recipient,
        					Keywords,
    }
}
