// Stand-in for Microsoft.Vbe.Interop.Forms.CommandButtonEvents_ClickEventHandler: the handler of a command button's Click (raised by ControlClass.FireClick).
namespace Microsoft.Vbe.Interop.Forms
{
    public delegate void CommandButtonEvents_ClickEventHandler();
}
