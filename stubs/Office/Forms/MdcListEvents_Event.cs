// Stand-in for Microsoft.Vbe.Interop.Forms.MdcListEvents_Event: a list box's events (the control's interface inherits it: subscribe on the interface).
namespace Microsoft.Vbe.Interop.Forms
{
    public partial interface MdcListEvents_Event
    {
        event MdcListEvents_DblClickEventHandler DblClick;
    }
}
