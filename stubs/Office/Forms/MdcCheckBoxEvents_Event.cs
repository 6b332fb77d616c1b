// Stand-in for Microsoft.Vbe.Interop.Forms.MdcCheckBoxEvents_Event: a check box's events (the control's interface inherits it: subscribe on the interface).
namespace Microsoft.Vbe.Interop.Forms
{
    public partial interface MdcCheckBoxEvents_Event
    {
        event MdcCheckBoxEvents_ChangeEventHandler Change;
    }
}
