using DesignerPrograms;

namespace Orchestration
{
    /// <summary>
    /// Opens orchestra files in the orchestra designer, a separate program.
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
    }
}
