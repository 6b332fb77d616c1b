// Stand-in for Microsoft.Vbe.Interop.Forms.MdcListEvents_DblClickEventHandler: the handler of a list box's DblClick (raised by ControlClass.FireDblClick).
namespace Microsoft.Vbe.Interop.Forms
{
    public delegate void MdcListEvents_DblClickEventHandler(ReturnBoolean Cancel);
}
