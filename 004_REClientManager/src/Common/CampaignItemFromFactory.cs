/*
 * Builds the campaign item editor form for a task, appointment or email and hands it the Outlook
 * application. The kind is chosen either from a button's Tag string or from a CampaignItemType
 * value; both overloads map the same three kinds to the same three form classes and throw
 * InvalidOperationException for anything else.
 */
using System;
using System.Windows.Forms;

using REClientManager.Campaigns;
using REClientManager.WindowsForms;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace REClientManager.Common
{
    internal static class CampaignItemFromFactory
    {
        internal static CampaignItemForm GetForm(
            Button button,
            Outlook.Application app)
        {
            if (button == null)
            {
                throw new ArgumentNullException(
                    "button",
                    "Argument cannot be null");
            }

            // The Tag is read with "as String", so a null or non-string Tag matches no case and
            // reaches the exception; matching is case-sensitive, so "Task" is rejected.
            switch (button.Tag as String)
            {
                case "task":

                    return new TaskItem(app);

                case "appointment":

                    return new AppoitmentItem(app);
                    
                case "email":

                    return new EmailItem(app);
            }

            throw new InvalidOperationException("Unknown form type");
        }

        internal static CampaignItemForm GetForm(
            CampaignItemType type,
            Outlook.Application app)
        {
            switch (type)
            {
                case CampaignItemType.Task:

                    return new TaskItem(app);

                case CampaignItemType.Appointment:

                    return new AppoitmentItem(app);

                case CampaignItemType.Email:

                    return new EmailItem(app);
            }

            throw new InvalidOperationException("Unknown form type");
        }
    }
}
