namespace REClientManager.Common
{
    /// <summary>
    /// Stored as int in TaskCampaignItem.Priority; the values follow Outlook's importance.
    /// </summary>
    public enum TaskPriority
    {
        Low,
        Normal,
        High
    }
}
