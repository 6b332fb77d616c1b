// Stand-in for Microsoft.Vbe.Interop.Forms.Image (served by ControlClass; DblClick is subscribed here).
using stdole;

namespace Microsoft.Vbe.Interop.Forms
{
    public partial interface Image : ImageEvents_Event
    {
        StdPicture Picture { get; set; }

        fmPictureSizeMode PictureSizeMode { get; set; }
    }
}
