// Stand-in for Microsoft.Vbe.Interop.Forms.CommandButtonEvents_Event: a command button's events (the control's interface inherits it: subscribe on the interface).
namespace Microsoft.Vbe.Interop.Forms
{
    public partial interface CommandButtonEvents_Event
    {
        event CommandButtonEvents_ClickEventHandler Click;
    }
}
