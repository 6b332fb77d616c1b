// Stand-in for Microsoft.Office.Interop.Outlook.TaskItem: a task (Subject, Body, Save... from OutlookItem).
namespace Microsoft.Office.Interop.Outlook
{
    public partial class TaskItem : OutlookItem
    {
        public TaskItem(Application application, MAPIFolder parent, string messageClass)
            : base(application, parent, messageClass)
        {
        }
    }
}
