// Stand-in for Microsoft.Vbe.Interop.Forms.MdcTextEvents_KeyDownEventHandler: the handler of a text box's KeyDown (raised by ControlClass.FireKeyDown).
namespace Microsoft.Vbe.Interop.Forms
{
    public delegate void MdcTextEvents_KeyDownEventHandler(ReturnInteger KeyCode, short Shift);
}
