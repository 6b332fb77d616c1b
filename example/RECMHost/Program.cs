using System;
using Extensibility;
using Microsoft.Office.Core;
using REClientManager;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace RECMHost
{
    /// <summary>
    /// Does Outlook's part for the RE Client Manager add-in and no more: starts the Outlook stand-in, loads the add-in,
    /// prints its menu (no argument) or clicks the menu items named on the command line in turn, then unloads it.
    /// </summary>
    public static class Program
    {
        private const string MenuCaption = "RE Client Management";

        [STAThread]
        public static int Main(string[] args)
        {
            Outlook.Application outlook = new Outlook.Application();
            OutlookAddin addin = new OutlookAddin();
            Array custom = new object[0];

            // Not ext_cm_Startup, so OnConnection goes on to OnStartupComplete as Outlook's later load does.
            addin.OnConnection(outlook, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);
            CommandBarPopup menu = Find(outlook.ActiveExplorer().CommandBars.ActiveMenuBar.Controls, MenuCaption) as CommandBarPopup;
            int result = 0;
            if (menu == null)
            {
                Console.Error.WriteLine("The add-in added no \"" + MenuCaption + "\" menu.");
                result = 1;
            }
            else if (args.Length == 0)
            {
                Print(menu, string.Empty);
            }
            else
            {
                foreach (string caption in args)
                {
                    // "Data Dictionary>Clients" names an item inside a sub-menu.
                    CommandBarControl control = menu;
                    foreach (string part in caption.Split('>'))
                    {
                        control = control is CommandBarPopup ? Find(((CommandBarPopup)control).Controls, part.Trim()) : null;
                    }
                    CommandBarButton button = control as CommandBarButton;
                    if (button == null)
                    {
                        Console.Error.WriteLine("No menu item \"" + caption + "\".");
                        result = 1;
                        continue;
                    }
                    Console.WriteLine("Clicking \"" + caption + "\"");
                    button.Execute();
                }
            }

            addin.OnDisconnection(ext_DisconnectMode.ext_dm_UserClosed, ref custom);
            return result;
        }

        /// <summary>The control with this caption, searched in the controls and inside their popups.</summary>
        private static CommandBarControl Find(CommandBarControls controls, string caption)
        {
            foreach (CommandBarControl control in controls)
            {
                CommandBarControl found = control.Caption == caption ? control
                    : control is CommandBarPopup ? Find(((CommandBarPopup)control).Controls, caption) : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static void Print(CommandBarPopup popup, string indent)
        {
            Console.WriteLine(indent + popup.Caption);
            foreach (CommandBarControl control in popup.Controls)
            {
                if (control is CommandBarPopup)
                {
                    Print((CommandBarPopup)control, indent + "  ");
                }
                else
                {
                    Console.WriteLine(indent + "  " + control.Caption);
                }
            }
        }
    }
}
