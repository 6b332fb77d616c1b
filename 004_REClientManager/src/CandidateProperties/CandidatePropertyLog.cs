/*
 * A plain record of one candidate property, with every detail held as text and a Guid as its
 * identity.
 */
using System;

namespace REClientManager.CandidateProperties
{
    /// <summary>
    /// One candidate property of a purchase, written as a PropertyLog element.
    /// </summary>
    public class CandidatePropertyLog
    {
        /// <summary>
        /// Each new log gets a fresh Guid. A reader that sets Guid after construction replaces it
        /// with the stored value.
        /// </summary>
        public CandidatePropertyLog()
        {
            this.Guid = Guid.NewGuid();
        }

        public Guid Guid { get; set; }

        public string Address { get; set; }

        public string StreetAddress { get; set; }

        public string PropertyID { get; set; }

        public string ListPrice { get; set; }

        public string Ranking { get; set; }

        public string Features { get; set; }

        public string Likes { get; set; }

        public string Dislikes { get; set; }

        public string YourThoughts { get; set; }
    }
}
