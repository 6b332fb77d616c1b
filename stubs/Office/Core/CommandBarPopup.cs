// Stand-in for Microsoft.Office.Core.CommandBarPopup: a menu holding controls.
namespace Microsoft.Office.Core
{
    public partial class CommandBarPopup : CommandBarControl
    {
        public CommandBarPopup()
        {
            Controls = new CommandBarControls();
        }

        public override MsoControlType Type
        {
            get { return MsoControlType.msoControlPopup; }
        }

        public CommandBarControls Controls { get; private set; }
    }
}
