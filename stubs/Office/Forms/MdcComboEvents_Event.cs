// Stand-in for Microsoft.Vbe.Interop.Forms.MdcComboEvents_Event: a combo box's events (the control's interface inherits it: subscribe on the interface).
namespace Microsoft.Vbe.Interop.Forms
{
    public partial interface MdcComboEvents_Event
    {
        event MdcComboEvents_ChangeEventHandler Change;
    }
}
