using System.Windows.Forms;

namespace REClientManager.WindowsForms
{
    /// <summary>
    /// Shown when the default store is a personal folders (PST) file, where RECM can't keep its folders.
    /// </summary>
    public partial class MapiErrorForm : Form
    {
        public MapiErrorForm()
        {
            InitializeComponent();
        }
    }
}
