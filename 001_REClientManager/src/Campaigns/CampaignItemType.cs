namespace REClientManager.Campaigns
{
    /// <summary>
    /// The kind of a campaign item; the number is also the index of its icon (letter, calendar, task).
    /// </summary>
    public enum CampaignItemType
    {
        Email = 0,
        Appointment = 1,
        Task = 2
    }
}
