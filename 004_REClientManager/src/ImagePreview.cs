using System;
using System.Drawing;
using System.Windows.Forms;

namespace REClientManager
{
    /// <summary>
    /// Shows a listing photo at full size; the file is read when the form loads and not kept open.
    /// </summary>
    public partial class ImagePreview : Form
    {
        private string path;

        public ImagePreview(string path)
        {
            InitializeComponent();
            this.path = path;
        }

        private void ImagePreview_Load(object sender, EventArgs e)
        {
            using (Image image = Image.FromFile(this.path))
            {
                this.pictureBox.Image = new Bitmap(image);
            }
            this.Text = System.IO.Path.GetFileName(this.path);
        }
    }
}
