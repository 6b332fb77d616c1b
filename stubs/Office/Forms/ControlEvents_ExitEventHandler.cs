// Stand-in for Microsoft.Vbe.Interop.Forms.ControlEvents_ExitEventHandler: the handler of a control's Exit, when the focus leaves it (raised by ControlClass.FireExit).
namespace Microsoft.Vbe.Interop.Forms
{
    public delegate void ControlEvents_ExitEventHandler(ReturnBoolean Cancel);
}
