using System.Collections.Generic;
using System.ComponentModel;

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
    }
}
