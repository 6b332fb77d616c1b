using System.Runtime.CompilerServices;

// The tests reach the add-in's internal classes (Log, Settings, CampaignItemFromFactory).
[assembly: InternalsVisibleTo("RECM.Tests")]
