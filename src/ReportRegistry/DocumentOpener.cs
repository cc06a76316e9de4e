using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TA.Main;

namespace ReportRegistry
{
    /// <summary>
    /// Opens report files in the reports window and keeps which report each open window shows.
    /// </summary>
    internal static class DocumentOpener
    {
        /// <summary>
        /// The open reports: report path to the handle of the window showing it.
        /// </summary>
        public static readonly Dictionary<string, IntPtr> loadedReportPDF = new Dictionary<string, IntPtr>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Opens the report in the reports window. A report already open is brought to the front;
        /// a run (isRunTask) is made by the window itself without showing it.
        /// </summary>
        public static frmReports OpenDocument(string path, bool isRunTask, bool closeAfterRun)
        {
            IntPtr handle;
            if (!isRunTask && !string.IsNullOrEmpty(path) && loadedReportPDF.TryGetValue(path, out handle))
            {
                frmReports open = Application.OpenForms.OfType<frmReports>().FirstOrDefault(f => f.IsHandleCreated && f.Handle == handle);
                if (open != null)
                {
                    open.Activate();
                    return open;
                }
                loadedReportPDF.Remove(path);
            }
            frmReports reports = new frmReports(path, isRunTask, closeAfterRun);
            if (!isRunTask && !reports.IsDisposed)
            {
                reports.Show();
            }
            return reports;
        }

        /// <summary>
        /// Opens the reports window on a new report (empty path) or on the given one.
        /// </summary>
        public static frmReports OpenReportDesigner(string path, bool isRunTask, bool closeAfterRun)
        {
            return OpenDocument(path, isRunTask, closeAfterRun);
        }

        /// <summary>
        /// Opens the task at path in the task editor (without the main window: noGui; on the
        /// monitor it was last on: multiMonitor; the editor program decides both).
        /// </summary>
        public static void OpenEditor(string path, bool noGui, bool multiMonitor)
        {
            Global.OpenEditor(path);
        }

        /// <summary>
        /// Opens another of the program's files (a script or a list) in the task editor.
        /// </summary>
        public static void Open(string path, bool isRunTask, bool closeAfterRun)
        {
            Global.OpenEditor(path);
        }

        /// <summary>
        /// Opens a workspace of reports in the reports window.
        /// </summary>
        public static frmReports OpenWorkspace(string path, bool isRunTask, bool closeAfterRun)
        {
            return OpenDocument(path, isRunTask, closeAfterRun);
        }

        /// <summary>
        /// Starts the task editor on a new task (or on the task at path).
        /// </summary>
        public static void CreateNewTask(string path, bool isRunTask, bool closeAfterRun)
        {
            Global.OpenEditor(path);
        }
    }
}
