// Stand-in for Microsoft.Office.Interop.Outlook.AppointmentItem: a calendar item; GetRecurrencePattern() makes it recurring.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    public partial class AppointmentItem : OutlookItem
    {
        private RecurrencePattern recurrencePattern;

        public AppointmentItem(Application application, MAPIFolder parent, string messageClass)
            : base(application, parent, messageClass)
        {
        }

        public DateTime Start
        {
            get { return GetDate("Start"); }
            set { SetValue("Start", value); }
        }

        public bool AllDayEvent
        {
            get { return (bool)GetValue("AllDayEvent", false); }
            set { SetValue("AllDayEvent", value); }
        }

        public bool IsRecurring
        {
            get { return recurrencePattern != null; }
        }

        /// <summary>The item's recurrence (weekly from Start until changed), created on the first call as Outlook does.</summary>
        public RecurrencePattern GetRecurrencePattern()
        {
            if (recurrencePattern == null)
            {
                recurrencePattern = new RecurrencePattern(this);
            }
            return recurrencePattern;
        }
    }
}
