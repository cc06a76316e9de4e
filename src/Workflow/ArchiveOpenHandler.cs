using DesignerPrograms;

namespace Workflow
{
    /// <summary>
    /// Opens workflow files in the workflow designer, a separate program.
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
    }
}
