using System.Collections.Generic;
using DesignerPrograms;
using TA.Main.RunSuiteEditor;

namespace Orchestration
{
    /// <summary>
    /// Opens orchestra files in the orchestra designer, a separate program; run suites open in
    /// the run suite editor.
    /// </summary>
    internal static class FileOpenHandler
    {
        public const string DesignerName = "Orchestra Designer";

        /// <summary>
        /// Starts the orchestra designer on a new orchestra.
        /// </summary>
        public static void ShowOrchestraDesigner()
        {
            DesignerWindow.Start(DesignerName, null);
        }

        public static void OpenExisting(string path)
        {
            DesignerWindow.Start(DesignerName, path);
        }

        public static void Open(string path)
        {
            DesignerWindow.Start(DesignerName, path);
        }

        public static void EditLogicFile(string path)
        {
            DesignerWindow.Start(DesignerName, path);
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
        /// Opens the run suite editor on a new run suite, from which suites are run.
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
