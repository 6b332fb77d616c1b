// Stand-in for Microsoft.Vbe.Interop.Forms.ControlEvents_Event: a control's events (the control's interface inherits it: subscribe on the interface).
namespace Microsoft.Vbe.Interop.Forms
{
    public partial interface ControlEvents_Event
    {
        event ControlEvents_ExitEventHandler Exit;
    }
}
