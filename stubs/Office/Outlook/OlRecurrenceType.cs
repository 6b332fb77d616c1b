// Stand-in for Microsoft.Office.Interop.Outlook.OlRecurrenceType (the Office host is not rebuilt): the recurrence of an appointment.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlRecurrenceType
    {
        olRecursDaily = 0,
        olRecursWeekly = 1,
        olRecursMonthly = 2,
        olRecursMonthNth = 3,
        olRecursYearly = 5,
        olRecursYearNth = 6
    }
}
