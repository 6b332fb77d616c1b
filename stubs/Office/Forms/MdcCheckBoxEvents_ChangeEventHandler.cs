// Stand-in for Microsoft.Vbe.Interop.Forms.MdcCheckBoxEvents_ChangeEventHandler: the handler of a check box's Change (raised by ControlClass.FireChange).
namespace Microsoft.Vbe.Interop.Forms
{
    public delegate void MdcCheckBoxEvents_ChangeEventHandler();
}
