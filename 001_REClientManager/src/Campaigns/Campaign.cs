using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using REClientManager.Campaigns.Serializable;

namespace REClientManager.Campaigns
{
    [Serializable]
    [XmlInclude(typeof(CampaignSerializable))]
    public class Campaign
    {
        #region Campaign Factory

        /// <summary>
        /// Creates an instance of a Campaign, this should remain internal and only used by the CampaignFactory
        /// </summary>
        internal Campaign()
        {
            // Starts empty so lookups and adds work before any items exist.
            campaignItems = new List<CampaignItem>();
        }

        #endregion

        #region Variables

        private List<CampaignItem> campaignItems;

        #endregion

        #region Public Properties

        ///<summary>
        /// The unique ID identifier of the campaign for this user
        ///</summary>
        public virtual string ID
        {
            get;set;
        }

        ///<summary>
        /// The user-recognizable name of the campaign
        ///</summary>
        public virtual string Subject
        {
            get;set;
        }

        /// <summary>
        /// The CampaignItems (e.g. emails, appointments or tasks) defined in this campaign
        /// </summary>
        [XmlIgnore]
        public virtual IList<CampaignItem> CampaignItems
        {
            // Builds a new ReadOnlyList wrapper on every get. Changes go through AddItem and
            // DeleteCampaignItemByID.
            get { return new ReadOnlyList<CampaignItem>(campaignItems); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Add an item to this campaign.
        /// </summary>
        /// <param name="item">The CampaignItem (email, appointment, or task) to add</param>
        public void AddItem(CampaignItem item)
        {
            // Duplicates are found by Id, not by reference. A null item throws here before
            // anything is added.
            if (ContainsCampaignItemByID(item.Id)) throw new InvalidOperationException("You cannot add one item more than once");

            campaignItems.Add(item);
        }

        /// <summary>
        /// Returns a list of emails, this does not affect this campaign.
        /// </summary>
        public IList<CampaignItem> GetEmails()
        {
            var campaignItems = GetByType(CampaignItemType.Email);
            return campaignItems;
        }

        /// <summary>
        /// Returns a list of appointments, this does not affect this campaign.
        /// </summary>
        public IList<CampaignItem> GetAppointments()
        {
            var campaignItems = GetByType(CampaignItemType.Appointment);
            return campaignItems;
        }

        /// <summary>
        /// Returns a list of tasks, this does not affect this campaign.
        /// </summary>
        public IList<CampaignItem> GetTasks()
        {
            var campaignItems = GetByType(CampaignItemType.Task);
            return campaignItems;
        }

        public bool ContainsCampaignItemByID(Guid id)
        {
            var items = from ci in campaignItems where ci.Id == id select ci;

            // Scans the whole list, so each AddItem costs one pass over the existing items.
            return items.Count() > 0;
        }

        public CampaignItem GetCampaignItemByID(Guid id)
        {
            // Returns null when no item has this Id.
            var item = (from ci in campaignItems where ci.Id == id select ci).FirstOrDefault();

            return item;
        }

        public void DeleteCampaignItemByID(Guid id)
        {
          // For an unknown Id, ci is null and Remove finds nothing, so the delete quietly does
          // nothing.
          var ci = this.GetCampaignItemByID(id);
          this.campaignItems.Remove(ci);
        }

        protected void SetCampaignItems(List<CampaignItem> items)
        {
            // Keeps the caller's list itself, with no copy and no duplicate check. Later changes
            // to that list show up in this campaign.
            campaignItems = items;
        }

        protected List<CampaignItem> GetCampaignItems()
        {
            return campaignItems;
        }
        
        private IList<CampaignItem> GetByType(CampaignItemType type)
        {
          // ToList copies the matches, so editing the returned list leaves the campaign alone. The
          // items themselves are shared.
          var items = (from c in campaignItems where c.Type == type select c).ToList();
          return items;
        }

        #endregion
    }
}
