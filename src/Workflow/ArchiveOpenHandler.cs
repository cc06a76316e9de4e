using DesignerPrograms;

namespace Workflow
{
    /// <summary>
    /// Opens workflow files (workflows, routes and IQ bot tasks) in the workflow designer, a
    /// separate program.
    /// </summary>
    internal static class ArchiveOpenHandler
    {
        public const string DesignerName = "Workflow Designer";

        /// <summary>
        /// Starts the workflow designer on a new workflow.
        /// </summary>
        public static void ShowWorkflowDesinger()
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

        public static void OpenRoute(string path)
        {
            DesignerWindow.Start(DesignerName, path);
        }

        public static void EditIQBotTask(string path)
        {
            DesignerWindow.Start(DesignerName, path);
        }

        /// <summary>
        /// Starts the workflow designer on a new workflow.
        /// </summary>
        public static void Launch()
        {
            ShowWorkflowDesinger();
        }
    }
}
