using System.Collections.Generic;
using TA.Main;
using TA.Main.RunSuiteEditor;

namespace Orchestration
{
    /// <summary>
    /// Opens the files of the orchestration designer: run suites open in the run suite editor,
    /// logic files in the task editor program.
    /// </summary>
    internal static class FileOpenHandler
    {
        public static void OpenExisting(string path)
        {
            Global.OpenEditor(path);
        }

        public static void Open(string path)
        {
            Global.OpenEditor(path);
        }

        public static void EditLogicFile(string path)
        {
            Global.OpenEditor(path);
        }

        /// <summary>
        /// Opens the run suite at path in the run suite editor.
        /// </summary>
        public static void LoadRunSuite(string path)
        {
            if (RunSuiteManager.RunSuites == null)
            {
                RunSuiteManager.RunSuites = new Dictionary<string, frmRunSuiteEditor>();
            }
            new RunSuiteManager(path);
        }

        /// <summary>
        /// Opens the run suite editor with a new run suite, from which suites are run.
        /// </summary>
        public static void ShowRunDialog()
        {
            if (RunSuiteManager.RunSuites == null)
            {
                RunSuiteManager.RunSuites = new Dictionary<string, frmRunSuiteEditor>();
            }
            new RunSuiteManager();
        }
    }
}
