// Stand-in for Microsoft.Office.Core._CommandBarButtonEvents_ClickEventHandler: the handler of a button's Click.
namespace Microsoft.Office.Core
{
    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);
}
