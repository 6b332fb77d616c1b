/*
 * An empty campaign item type with no members or behaviour.
 */
namespace REClientManager.Campaigns
{
    public class AssociatedCampaignItem
    {
    }
}
