using System.ComponentModel;
using System.Xml.Serialization;

namespace REClientManager.Common
{
    /// <summary>
    /// One mail-merge field mapping, naming the Outlook source of the value and the singular and
    /// plural wording used by numeric conditions.
    /// </summary>
    [DataObject]
    public class DictionaryRecord
    {
        #region Variables

        // Mail Merge record
        private string mergeField;
        private string sourcePage;
        private string sourceTab;
        /// <summary>
        /// Used by NumberBeforeTextCondition as the key into the contact's ItemProperties.
        /// </summary>
        private string sourceField;
        private string singular;
        private string plural;
        private string specialCondition;

        // Property type
        private PropertyType propType;

        #endregion

        #region Properties

        /// <summary>
        /// MergeField, e.g. RECMClient_Address or RECMClient_SecondaryEmailAddress, RECMAgentInfo_AgentName etc...
        /// </summary>
        public string MergeField { get => mergeField; set => mergeField = value; }

        /// <summary>
        /// SourcePage, e.g. MainContactInfo or...
        /// </summary>
        public string SourcePage { get => sourcePage; set => sourcePage = value; }

        /// <summary>
        /// SourceTab, e.g. MailingAddress or ...
        /// </summary>
        public string SourceTab { get => sourceTab; set => sourceTab = value; }

        /// <summary>
        /// SourceField, e.g. FirstName or BusinessAddress or ...
        /// </summary>
        public string SourceField { get => sourceField; set => sourceField = value; }
        /// <summary>
        /// Wording placed after the number when the value is exactly 1.
        /// </summary>
        public string Singular { get => singular; set => singular = value; }
        /// <summary>
        /// Wording placed after the number for every other integer, including 0 and negatives.
        /// </summary>
        public string Plural { get => plural; set => plural = value; }
        public string SpecialCondition { get => specialCondition; set => specialCondition = value; }

        /// <summary>
        /// Property type
        /// </summary>
        public PropertyType PropertyType { get => propType; set => propType = value; }

        #endregion
    }
}
