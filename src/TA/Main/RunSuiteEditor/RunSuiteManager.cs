using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AppResources;
using Automation.Common;

namespace TA.Main.RunSuiteEditor
{
    /// <summary>
    /// Opens run suite editors for the main window: a new, untitled suite, or the suite at a path.
    /// RunSuites maps the path of each suite open in an editor to that editor, so a suite that is
    /// already open is brought to the front instead of being opened twice; the editors keep it up
    /// to date through their AddToCollectionEvent and RemoveFromCollectionEvent.
    /// </summary>
    public class RunSuiteManager
    {
        public static Dictionary<string, frmRunSuiteEditor> RunSuites { get; set; }

        /// <summary>
        /// Shows an editor with a new suite.
        /// </summary>
        public RunSuiteManager()
        {
            NewEditor().Show();
        }

        /// <summary>
        /// Shows the editor of the suite at path, opening it in a new editor unless one has it.
        /// A missing file is reported and opens nothing.
        /// </summary>
        public RunSuiteManager(string path)
        {
            if (RunSuites == null)
            {
                RunSuites = new Dictionary<string, frmRunSuiteEditor>();
            }
            frmRunSuiteEditor editor;
            if (RunSuites.TryGetValue(path, out editor) && !editor.IsDisposed)
            {
                editor.Activate();
                return;
            }
            if (!File.Exists(path))
            {
                MessageBox.Show(string.Format(AppStrings.FileNotFoundFormat, path), Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            editor = NewEditor();
            editor.Show();
            editor.OpenRunSuite(path);
            AddRunSuite(path, editor);
        }

        private static frmRunSuiteEditor NewEditor()
        {
            if (RunSuites == null)
            {
                RunSuites = new Dictionary<string, frmRunSuiteEditor>();
            }
            frmRunSuiteEditor form = new frmRunSuiteEditor();
            form.AddToCollectionEvent += new frmRunSuiteEditor.RunsuiteDelegate(AddRunSuite);
            form.RemoveFromCollectionEvent += new frmRunSuiteEditor.RemoveRunsuiteDelegate(RemoveRunSuite);
            return form;
        }

        private static void AddRunSuite(string filename, frmRunSuiteEditor frm)
        {
            if (RunSuites != null && !string.IsNullOrEmpty(filename))
            {
                RunSuites[filename] = frm;
            }
        }

        private static void RemoveRunSuite(string filename)
        {
            if (RunSuites != null && !string.IsNullOrEmpty(filename))
            {
                RunSuites.Remove(filename);
            }
        }
    }
}
