using System;
using REClientManager.Common;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace REClientManager.Campaigns
{
    /// <summary>
    /// Base class for all types of CampaignItems
    /// </summary>
    [Serializable]
    public abstract class CampaignItem
    {
        private Guid id;

        private int recur;

        #region Constructors

        /// <summary>
        /// Creates an instance of a CampaignItem with a new Guid
        /// </summary>
        internal CampaignItem() 
        {
            // Every item starts with a new Guid. Derived types can replace it only through SetID,
            // because Id has no setter.
            this.id = Guid.NewGuid();
        }
        
        internal CampaignItem(CampaignItemType type) : this()
        {
          this.Type = type;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the Guid that is used to uniquely identify this item
        /// </summary>
        public virtual Guid Id
        {
            get { return id; }
        }

        /// <summary>
        /// The Id as XML writes and reads it (XmlSerializer needs a public setter).
        /// </summary>
        [XmlElement("Id")]
        public Guid XmlId
        {
            get { return id; }
            set { SetID(value); }
        }

        /// <summary>
        /// Not written to XML. Type is set only by a derived class constructor, so the concrete
        /// class decides it.
        /// </summary>
        [XmlIgnore]
        public virtual CampaignItemType Type
        {
          get;
          private set;
        }

        public virtual List<CampaignItemAttachments> Attachments
        {
            get;
            set;
        }

        public virtual int? DaysOut
        {
            get;
            set;
        }

        public virtual DateTime? Date
        {
            get;
            set;
        }

        public virtual int Recur
        {
            get { return recur; }
            set
            {
                // A value of 0 is stored as 1, so Recur never reads 0 after a set. Any other
                // value, including a negative one, is kept as given.
                if(value == 0)
                {
                    this.recur = 1;
                }
                else
                {
                    this.recur = value;
                }

            }
        }

        public virtual string Subject
        {
            get;
            set;
        }

        public virtual string Body
        {
            get;
            set;
        }
    
        #endregion

        /// <summary>
        /// Replaces the Guid assigned at construction.
        /// </summary>
        protected void SetID(Guid id)
        {
            this.id = id;
        }
    }
}
