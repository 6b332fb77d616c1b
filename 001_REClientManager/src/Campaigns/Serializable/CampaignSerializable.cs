using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace REClientManager.Campaigns.Serializable
{
    /// <summary>
    /// The campaign that is written and read: Items carries the campaign items, each as its own type,
    /// through XmlSerializer.
    /// </summary>
    [Serializable]
    public class CampaignSerializable : Campaign
    {
        internal CampaignSerializable()
        {
        }

        [XmlArrayItem(typeof(EmailCampaignItem))]
        [XmlArrayItem(typeof(AppointmentCampaignItem))]
        [XmlArrayItem(typeof(TaskCampaignItem))]
        public List<CampaignItem> Items
        {
            get { return GetCampaignItems(); }
            set { SetCampaignItems(value); }
        }
    }
}
