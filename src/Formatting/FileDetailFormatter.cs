using Automation.Common;
using System.IO;

namespace Formatting
{
    /// <summary>
    /// The type text and picture of a file the main window lists, from its name.
    /// </summary>
    public class FileDetailFormatter
    {
        /// <summary>
        /// The type of the file named fileName: its extension in capitals followed by "File"
        /// ("Task File" for a task file), or "File" when it has none.
        /// </summary>
        public string GetFileType(string fileName)
        {
            string extension = Path.GetExtension(fileName);
            if (string.IsNullOrEmpty(extension))
            {
                return "File";
            }
            if (extension.ToLower() == EnvironmentVariables.EXT_TASKFILE)
            {
                return "Task File";
            }
            return extension.TrimStart('.').ToUpper() + " File";
        }

        /// <summary>
        /// The sort type of the file at path: the type of the file.
        /// </summary>
        public string IsMainSubTask(string path)
        {
            return GetFileType(Path.GetFileName(path));
        }

        /// <summary>
        /// The type shown for a diagram or other file at path.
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
