// Stand-in for Outlook's "Select Folder" dialog (NameSpace.PickFolder): a plain WinForms tree of the store's folders.
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    public partial class PickFolderDialog : Form
    {
        private readonly TreeView tree = new TreeView();

        public PickFolderDialog(MAPIFolder root)
        {
            Text = "Select Folder";
            Width = 320;
            Height = 400;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            tree.Dock = DockStyle.Fill;
            tree.Nodes.Add(Node(root));
            tree.ExpandAll();
            Controls.Add(tree);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public TreeView Tree
        {
            get { return tree; }
        }

        public MAPIFolder SelectedFolder
        {
            get { return tree.SelectedNode == null ? null : (MAPIFolder)tree.SelectedNode.Tag; }
        }

        private static TreeNode Node(MAPIFolder folder)
        {
            var node = new TreeNode(folder.Name) { Tag = folder };
            foreach (MAPIFolder child in folder.Folders)
            {
                node.Nodes.Add(Node(child));
            }
            return node;
        }
    }
}
