// Stand-in for Microsoft.Vbe.Interop.Forms.ImageEvents_DblClickEventHandler: the handler of an image's DblClick (raised by ControlClass.FireDblClick).
namespace Microsoft.Vbe.Interop.Forms
{
    public delegate void ImageEvents_DblClickEventHandler(ReturnBoolean Cancel);
}
