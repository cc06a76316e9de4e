using Automation.Common;
using System.IO;

namespace TA.EditorX.UI
{
    /// <summary>
    /// Where and how a file is to be saved, as the save dialog fills it.
    /// </summary>
    internal class SaveFile
    {
        internal enum FileTypes
        {
            Task,
            TaskProc,
            Project,
            Report
        }

        public FileTypes FileType { get; set; }

        /// <summary>
        /// The folder the file goes into.
        /// </summary>
        public string DefaultPath { get; set; } = "";

        /// <summary>
        /// The file's name within DefaultPath.
        /// </summary>
        public string Filename { get; set; } = "";

        public string Password { get; set; } = "";

        public bool WhileEditingTask { get; set; }

        public bool WhileRunningTask { get; set; }

        public bool CreateDesktopShortcut { get; set; }

        public bool IsCopy { get; set; }

        /// <summary>
        /// The extension a file of this type gets when its name has none.
        /// </summary>
        internal string Extension
        {
            get { return FileType == FileTypes.Report ? string.Empty : EnvironmentVariables.EXT_TASKFILE; }
        }

        internal static string DefaultFolder
        {
            get { return Path.Combine(Routines.GetApplicationPath(), Routines.GetDirectoryStructure()[0]); }
        }
    }
}
