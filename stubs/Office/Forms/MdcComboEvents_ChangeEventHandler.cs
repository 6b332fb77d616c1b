// Stand-in for Microsoft.Vbe.Interop.Forms.MdcComboEvents_ChangeEventHandler: the handler of a combo box's Change (raised by ControlClass.FireChange).
namespace Microsoft.Vbe.Interop.Forms
{
    public delegate void MdcComboEvents_ChangeEventHandler();
}
