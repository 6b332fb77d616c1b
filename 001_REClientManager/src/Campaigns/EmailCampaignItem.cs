/*
 * An email step of a campaign, whose kind is fixed to CampaignItemType.Email, with settable
 * recipient and account text.
 */
using System;

namespace REClientManager.Campaigns
{
    [Serializable]
    public class EmailCampaignItem : CampaignItem
    {
        /// <summary>
        /// Outside this assembly, new email items come only through CampaignFactory.GetNewEmail.
        /// </summary>
        internal EmailCampaignItem() : base(CampaignItemType.Email)
        {
        }

        public virtual string To
        {
            get;
            set;
        }

        public virtual string CC
        {
            get;
            set;
        }

        public virtual string AccountDisplayName
        {
            get;
            set;
        }
    }
}
