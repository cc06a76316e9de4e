using TA.Main;

namespace Workflow
{
    /// <summary>
    /// Opens the files of the workflow designer (workflows, routes and IQ bot tasks). The designer
    /// is the task editor program, which opens the file it is given.
    /// </summary>
    internal static class ArchiveOpenHandler
    {
        public static void OpenExisting(string path)
        {
            Global.OpenEditor(path);
        }

        public static void Open(string path)
        {
            Global.OpenEditor(path);
        }

        public static void OpenRoute(string path)
        {
            Global.OpenEditor(path);
        }

        public static void EditIQBotTask(string path)
        {
            Global.OpenEditor(path);
        }

        /// <summary>
        /// Starts the designer with no file.
        /// </summary>
        public static void Launch()
        {
            Global.OpenEditor(string.Empty);
        }
    }
}
