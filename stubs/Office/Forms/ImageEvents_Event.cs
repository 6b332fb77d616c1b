// Stand-in for Microsoft.Vbe.Interop.Forms.ImageEvents_Event: an image's events (the control's interface inherits it: subscribe on the interface).
namespace Microsoft.Vbe.Interop.Forms
{
    public partial interface ImageEvents_Event
    {
        event ImageEvents_DblClickEventHandler DblClick;
    }
}
