// Replacement for Microsoft.VisualBasic.Compatibility.VB6.Support (not on the machine): converts images to OLE pictures.
using stdole;

namespace Microsoft.VisualBasic.Compatibility.VB6
{
    public static partial class Support
    {
        /// <summary>A stdole.StdPicture holding its own copy of the image.</summary>
        public static object ImageToIPicture(System.Drawing.Image img)
        {
            return img == null ? null : new StdPicture(new System.Drawing.Bitmap(img));
        }
    }
}
