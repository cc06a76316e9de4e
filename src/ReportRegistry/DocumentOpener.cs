using DesignerPrograms;

namespace ReportRegistry
{
    /// <summary>
    /// Opens report files in the report designer, a separate program.
    /// </summary>
    internal static class DocumentOpener
    {
        public const string DesignerName = "Report Designer";

        /// <summary>
        /// Starts the report designer on the report at path, or on a new report when path is
        /// empty.
        /// </summary>
        public static void OpenReportDesigner(string path, bool isNew, bool readOnly)
        {
            DesignerWindow.Start(DesignerName, path);
        }
    }
}
