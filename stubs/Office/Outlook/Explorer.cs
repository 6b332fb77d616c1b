// Stand-in for Microsoft.Office.Interop.Outlook.Explorer: Outlook's main window, with its menu bar and current folder.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
    public partial class Explorer
    {
        internal Explorer(Application application)
        {
            Application = application;
            CommandBars = new CommandBars();
            CurrentFolder = application.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
        }

        public Application Application { get; private set; }

        public CommandBars CommandBars { get; private set; }

        public MAPIFolder CurrentFolder { get; set; }
    }
}
