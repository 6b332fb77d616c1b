// Stand-in for Microsoft.Office.Interop.Outlook.RecurrencePattern: how an appointment recurs.
namespace Microsoft.Office.Interop.Outlook
{
    public partial class RecurrencePattern
    {
        /// <summary>
        /// Only these three settings exist here; Outlook's RecurrencePattern has many more.
        /// </summary>
        internal RecurrencePattern(AppointmentItem appointment)
        {
            RecurrenceType = OlRecurrenceType.olRecursWeekly;
            DayOfMonth = appointment.Start.Day;
            MonthOfYear = appointment.Start.Month;
        }

        public OlRecurrenceType RecurrenceType { get; set; }

        public int DayOfMonth { get; set; }

        public int MonthOfYear { get; set; }
    }
}
