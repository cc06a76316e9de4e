using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Automation.Common;
using TAReports;
using TAUserChartControl;

namespace TA.Main
{
    public partial class frmReports : Form
    {
        /// <summary>
        /// The columns of the snapshot table LoadVisualLogs builds.
        /// </summary>
        private enum EnumChartReportDataColumns
        {
            LINE_NO,
            IMAGE,
            FILE_PATH
        }

        private readonly string[] m_enumChartReportData = { "LINE_NO", "IMAGE", "FILE_PATH" };

        /// <summary>
        /// The names of a film strip item's picture and label (their type names).
        /// </summary>
        private readonly string m_strPictureBoxControl = typeof(PictureBox).Name;
        private readonly string m_strLabelControl = typeof(Label).Name;

        /// <summary>
        /// The nine date presets, as the designer fills the combo box (Yesterday to Last year).
        /// </summary>
        private readonly object[] elbteAsfXW =
        {
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118562),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118584),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118598),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118624),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118652),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118674),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118696),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118720),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118744)
        };

        /// <summary>
        /// Opens the reports window on the report at reportPath, or on a new report when the path
        /// is empty. With isRunTask the report is run without a window (the silent command-line
        /// run): it is opened, and when it carries a recipient (or closeAfterRun is given) its
        /// chart is mailed, as OnFormShown does for a hidden window.
        /// </summary>
        public frmReports(string reportPath, bool isRunTask, bool closeAfterRun)
        {
            Startup.Bootstrapper.Initialize();
            InitializeComponent();
            formatRadios = new RadioButton[7];
            sourceRadios = new RadioButton[2];
            dateRangeRadios = new RadioButton[2];
            timeLineFilter = new List<Status>();
            chartControl = new TAChartUserControl();
            chartControl.PointPath += OnChartHitTest;
            messageCaption = Routines.GetProductTitle();
            ApplicationPath = Routines.GetApplicationPath();
            WireRadioEvents();
            Shown += OnFormShown;
            this.isRunTask = isRunTask;
            this.isHeadless = isRunTask;
            this.closeAfterRun = closeAfterRun;

            if (string.IsNullOrEmpty(reportPath))
            {
                isCreating = true;
                isNewReportPending = true;
                return;
            }
            if (OpenReport(reportPath))
            {
                if (!string.IsNullOrEmpty(chartControl.ToMailId))
                {
                    // A report that carries a recipient address is mailed after it runs.
                    this.closeAfterRun = true;
                }
                if (!isHeadless && !ReportRegistry.DocumentOpener.loadedReportPDF.ContainsKey(chartControl.ReportFilePath))
                {
                    ReportRegistry.DocumentOpener.loadedReportPDF.Add(chartControl.ReportFilePath, Handle);
                }
            }
            if (isHeadless)
            {
                // A hidden window is never shown, so the run happens here.
                OnFormShown(this, EventArgs.Empty);
                Dispose();
            }
        }

        /// <summary>
        /// Puts the window's choices in step with the report just opened.
        /// </summary>
        private void UpdateReportView()
        {
            RefreshChartSelection();
        }

        /// <summary>
        /// Without the report schema file no report can be made: the window says so and closes.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            ValidateSchemaFile();
        }

        private void OnCopyImageClick(object sender, EventArgs e)
        {
            try
            {
                chartControl.CopyImage();
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.ReportMenu, Log.LogTypes.Error, EnvironmentVariables.CMT_CREATE_IMAGE_FAILED, string.Empty, ex);
            }
        }
    }
}
