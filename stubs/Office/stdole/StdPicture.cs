// Stand-in for stdole.StdPicture: an OLE picture holding a System.Drawing.Image (Type 0: none, 1: bitmap).
namespace stdole
{
    public partial class StdPicture
    {
        public StdPicture()
        {
        }

        public StdPicture(System.Drawing.Image image)
        {
            Image = image;
        }

        public System.Drawing.Image Image { get; private set; }

        public short Type
        {
            get { return (short)(Image == null ? 0 : 1); }
        }
    }
}
