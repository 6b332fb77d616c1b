// Stand-in for Microsoft.Office.Core.CommandBars: an explorer's command bars; the menu bar (ActiveMenuBar) starts with
// Outlook's built-in menus (File, Edit, View, Go, Tools, Actions, Help with their control Ids).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public partial class CommandBars : IEnumerable
    {
        private readonly List<CommandBar> bars = new List<CommandBar>();

        public CommandBars()
        {
            ActiveMenuBar = new CommandBar("Menu Bar", 1);
            bars.Add(ActiveMenuBar);
            bars.Add(new CommandBar("Standard", 2));
            string[] captions = { "&File", "&Edit", "&View", "&Go", "&Tools", "&Actions", "&Help" };
            int[] ids = { 30002, 30003, 30004, 30406, 30007, 30131, 30010 };
            for (int i = 0; i < captions.Length; i++)
            {
                ActiveMenuBar.Controls.AddBuiltIn(new CommandBarPopup { Caption = captions[i], Id = ids[i] });
            }
        }

        public CommandBar ActiveMenuBar { get; private set; }

        public int Count
        {
            get { return bars.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return bars.ToArray().GetEnumerator();
        }
    }
}
