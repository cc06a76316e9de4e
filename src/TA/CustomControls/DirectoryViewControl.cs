using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace TA.CustomControls
{
    /// <summary>
    /// The folder tree of the product's files (the Contents tree), on the program's folder tree.
    /// DefaultDirectory is the folder the root node stands for; RemoveNodesPath is the list of node
    /// paths the form's designer gives it (null when it gives none).
    /// </summary>
    public class DirectoryViewControl : AADirectoryView
    {
        public DirectoryViewControl()
        {
        }

        public DirectoryViewControl(IContainer container) : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public string DefaultDirectory { get; set; }

        public List<string> RemoveNodesPath { get; set; }

        /// <summary>
        /// Fills the tree with DefaultDirectory (the application data folder when none is set)
        /// and its folders; each node's Name and Tag hold its folder's full path.
        /// </summary>
        public void FillTreeView()
        {
            string root = string.IsNullOrEmpty(DefaultDirectory) ? Automation.Common.Routines.GetApplicationPath() : DefaultDirectory;
            BeginUpdate();
            SelectedNode = null;
            Nodes.Clear();
            if (Directory.Exists(root))
            {
                TreeNode rootNode = CreateNode(root);
                Nodes.Add(rootNode);
                rootNode.Expand();
            }
            EndUpdate();
        }

        private static TreeNode CreateNode(string folder)
        {
            TreeNode node = new TreeNode(Path.GetFileName(folder.TrimEnd(Path.DirectorySeparatorChar))) { Name = folder, Tag = folder };
            string[] children = Directory.GetDirectories(folder);
            System.Array.Sort(children, System.StringComparer.OrdinalIgnoreCase);
            foreach (string child in children)
            {
                node.Nodes.Add(CreateNode(child));
            }
            return node;
        }

        /// <summary>
        /// Removes the nodes RemoveNodesPath names (by tree path or by folder path).
        /// </summary>
        public void RemoveImageNode()
        {
            if (RemoveNodesPath == null || RemoveNodesPath.Count == 0)
            {
                return;
            }
            List<TreeNode> removed = new List<TreeNode>();
            CollectNodes(Nodes, removed);
            foreach (TreeNode node in removed)
            {
                node.Remove();
            }
        }

        private void CollectNodes(TreeNodeCollection nodes, List<TreeNode> removed)
        {
            foreach (TreeNode node in nodes)
            {
                if (RemoveNodesPath.Contains(node.FullPath) || RemoveNodesPath.Contains(node.Name))
                {
                    removed.Add(node);
                }
                else
                {
                    CollectNodes(node.Nodes, removed);
                }
            }
        }
    }
}
