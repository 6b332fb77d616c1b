using Microsoft.Office.Interop.Outlook;

namespace REClientManager.Common
{
    public static partial class Utils
    {
        /// <summary>
        /// Closes an item the add-in opened; with discardChanges its unsaved changes are dropped, else they are saved.
        /// </summary>
        public static void CloseItem(ContactItem item, bool discardChanges)
        {
            if (item != null)
            {
                item.Close(discardChanges ? OlInspectorClose.olDiscard : OlInspectorClose.olSave);
            }
        }
    }
}
