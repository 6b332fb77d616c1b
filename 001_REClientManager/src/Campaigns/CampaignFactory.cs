/*
 * Hands out new campaign objects for callers outside the assembly. A new campaign is always a
 * CampaignSerializable, so it has the Items list that XmlSerializer reads and writes. Each item
 * method returns a new, empty item of its kind.
 */
using REClientManager.Campaigns.Serializable;

namespace REClientManager.Campaigns
{
    /// <summary>
    /// Creates campaigns and campaign items, whose constructors are internal.
    /// </summary>
    public static class CampaignFactory
    {
        public static Campaign GetNewCampaign()
        {
            // The declared type is Campaign, but the object is a CampaignSerializable so that its
            // items can be serialised.
            return new CampaignSerializable();
        }

        public static EmailCampaignItem GetNewEmail()
        {
            return new EmailCampaignItem();
        }

        public static TaskCampaignItem GetNewTask()
        {
            return new TaskCampaignItem();
        }

        public static AppointmentCampaignItem GetNewAppointment()
        {
            return new AppointmentCampaignItem();
        }
    }
}
