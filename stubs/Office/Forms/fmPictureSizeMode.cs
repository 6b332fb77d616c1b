// Stand-in for Microsoft.Vbe.Interop.Forms.fmPictureSizeMode: how an image control fits its picture.
namespace Microsoft.Vbe.Interop.Forms
{
    public enum fmPictureSizeMode
    {
        fmPictureSizeModeClip = 0,
        fmPictureSizeModeStretch = 1,
        fmPictureSizeModeZoom = 3
    }
}
