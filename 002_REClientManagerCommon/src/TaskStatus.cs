/*
 * Task progress states from NotStarted at zero to Deffered at four, each carrying a Description
 * attribute label.
 */
using System.ComponentModel;

namespace REClientManager.Common
{
    public enum TaskStatus
    {
        [Description("Not Started")]
        NotStarted,
        [Description("In Progress")]
        InProgress,
        [Description("Completed")]
        Completed,
        [Description("Waiting on someone else")]
        WaitingOnSomeoneElse,
        [Description("Deffered")]
        Deffered
    }
}
