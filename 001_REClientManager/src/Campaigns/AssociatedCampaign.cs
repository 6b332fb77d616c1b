/*
 * Groups a campaign ID and subject with their items; the constructor starts Items empty so adding
 * needs no null check, unless the setter replaces it.
 */
using System;
using System.Collections.Generic;

namespace REClientManager.Campaigns 
{
    public class AssociatedCampaign
    {
        public AssociatedCampaign() 
        {
          Items = new List<AssociatedCampaignItem>();
        }

        public String CampaignID
        {
            get;
            set;
        }

        public String Subject
        {
            get;
            set;
        }

        public List<AssociatedCampaignItem> Items
        {
            get;
            set;
        }
    }
}
