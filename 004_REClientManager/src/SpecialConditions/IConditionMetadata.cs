/*
 * Declares the Name and Description keys that special-condition exports carry as metadata, and the
 * merge contract they implement.
 */
using REClientManager.Common;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace REClientManager.SpecialConditions
{
    public interface IConditionMetadata
    {
        string Name { get; }

        string Description { get; }
    }
    
    public interface INumericCondition
    {
        string Merge(Outlook.ContactItem ci, DictionaryRecord field);
    }
}
