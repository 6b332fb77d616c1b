using REClientManager.Common;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace REClientManager.FormHandlers
{
    /// <summary>
    /// Contact form handler whose only override closes the handler when its inspector closes.
    /// </summary>
    class BasicContactFormHandler : BaseFormHandler
    {
        #region Overrides

        /// <summary>
        /// Executed by the item inspector when it closes
        /// </summary>
        protected override void Inspector_Close()
        {
            Close();
        }

        #endregion

    }
}
