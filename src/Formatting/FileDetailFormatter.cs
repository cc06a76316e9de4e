using System.IO;
using Automation.Common;

namespace Formatting
{
    /// <summary>
    /// Describes the program's files for lists: their type by extension, and their picture.
    /// </summary>
    internal class FileDetailFormatter
    {
        /// <summary>
        /// The type of file the name's extension names, e.g. "Task" for a task file; other files
        /// are described by their extension.
        /// </summary>
        public string GetFileType(string fileName)
        {
            string extension = Path.GetExtension(fileName).ToLower();
            switch (extension)
            {
                case EnvironmentVariables.EXT_TASKFILE:
                    return "Task";
                case EnvironmentVariables.EXT_TASKLIST:
                    return "Task List";
                case EnvironmentVariables.EXT_REPORTFILE:
                    return "Report";
                case EnvironmentVariables.EXT_COLLECTION:
                    return "Collection";
                case EnvironmentVariables.EXT_ATS:
                    return "Script";
                case ".exe":
                    return "Application";
                default:
                    return extension.Length > 1 ? extension.Substring(1).ToUpper() + " File" : "File";
            }
        }

        /// <summary>
        /// The sort type of the file at path: its type.
        /// </summary>
        public string IsMainSubTask(string path)
        {
            return GetFileType(Path.GetFileName(path));
        }

        /// <summary>
        /// The type shown for a diagram or other file at path: its type.
        /// </summary>
        public string getDiagramType(string path)
        {
            return GetFileType(Path.GetFileName(path));
        }

        /// <summary>
        /// The index of the file's picture in the list's large images: 1 for a task file, 0 for any
        /// other file.
        /// </summary>
        public int GetLargeIconIndex(string path)
        {
            return Path.GetExtension(path).ToLower() == EnvironmentVariables.EXT_TASKFILE ? 1 : 0;
        }
    }
}
