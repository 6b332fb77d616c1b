// Stand-in for Microsoft.Vbe.Interop.Forms.MdcTextEvents_Event: a text box's events (TextBox inherits it: subscribe on the interface).
namespace Microsoft.Vbe.Interop.Forms
{
    public partial interface MdcTextEvents_Event
    {
        event MdcTextEvents_KeyDownEventHandler KeyDown;
    }
}
