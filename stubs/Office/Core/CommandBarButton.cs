// Stand-in for Microsoft.Office.Core.CommandBarButton: a menu item. Subscribe with button.Click += ...;
// Execute() clicks it (raises Click), as the user or the host example does.
namespace Microsoft.Office.Core
{
    public partial class CommandBarButton : CommandBarControl
    {
        public event _CommandBarButtonEvents_ClickEventHandler Click;

        public override MsoControlType Type
        {
            get { return MsoControlType.msoControlButton; }
        }

        public MsoButtonStyle Style { get; set; }

        /// <summary>Clicks the button: raises Click.</summary>
        public void Execute()
        {
            bool cancelDefault = false;
            if (Click != null)
            {
                Click(this, ref cancelDefault);
            }
        }
    }
}
