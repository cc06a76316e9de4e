using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Automation.Core.CommonFiles.VisualLog;
using TA.EditorX.UI;
using Automation.Common;
using TAUserChartControl;
using System.Globalization;
using System.Collections.Generic;
using TA.CustomControls;
using Automation.Common.SystemLog;

namespace TA.Main
{
    public partial class frmReports : Form
    {
        #region Events

        #region Control Events

        /// <summary>
        ///   This Event used to Click the File Browse of the Task File. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrowseTaskFile( object sender, EventArgs e )
        {
            // The dialog is disposed when the using block ends.
            using( OpenFileDialog openFileDialog = new OpenFileDialog() )
            {
                openFileDialog.InitialDirectory = Routines.GetApplicationPath() + @"\";
                openFileDialog.Filter = @"Task File (" + EnvironmentVariables.EXT_TASKFILE + @")|*" + 
                    EnvironmentVariables.EXT_TASKFILE;
                openFileDialog.RestoreDirectory = true;
                filePathsTextBox.ReadOnly = true;

                // A typed name is accepted even if no such file exists. The folder checks below
                // decide whether anything loads.
                openFileDialog.CheckFileExists = false;

                if( openFileDialog.ShowDialog() == DialogResult.OK )
                {
                    descriptionTextBox.Text = openFileDialog.FileName.Trim();
                    noteTextBox.Text = Routines.ConvertToRelativePath( descriptionTextBox.Text );
                    noteTextBox.ForeColor = Color.FromArgb( 90, 51, 8 );
                    appPathParts = Routines.GetApplicationPath().Split( Path.DirectorySeparatorChar );
                    reportFolder = Path.Combine( Routines.GetApplicationPath(),
                                              EnvironmentVariables.LOG_MAIN_DIR_NAME );
                    if( !Directory.Exists( reportFolder ) )
                    {
                        MessageBox.Show( EnvironmentVariables.NO_DIRECTORY_FOUND,
                                         messageCaption,
                                         MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
                        ClearReportView();
                        ShowErrorPanel();
                        return;
                    }
                    // Each task has its own subfolder under the main log folder, named by the
                    // task's relative path.
                    reportFolder = Path.Combine( reportFolder, noteTextBox.Text );
                    if( !Directory.Exists( reportFolder ) )
                    {
                        MessageBox.Show( EnvironmentVariables.NO_GOGREEN_DIRECTORY_FOUND,
                                        messageCaption,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
                        HideOverlays();
                        errorPanel.Visible = true;
                        ClearReportView();
                        ShowErrorPanel();
                        return;
                    }
                    // The date-changed handlers return at once while this flag is set, so the
                    // picker values set inside PopulateReportDates(true) do not re-enter it in
                    // filtered mode. The flag must be cleared again afterwards or the pickers stop
                    // filtering.
                    isFilterEnabled = true;
                    PopulateReportDates( true );
                    isFilterEnabled = false;
                }
                else
                {
                    HideOverlays();
                    errorPanel.Visible = true;
                    ClearReportView();
                    ShowErrorPanel();
                }
            }
        }

        /// <summary>
        /// this method is used to fill the date combobox from the report folder
        /// </summary>
        /// <param name="boolVisible"></param>
        private void PopulateReportDates( bool boolVisible )
        {
            // If the report folder has no date subfolders, reading lstDateList[0] throws. A folder
            // name that does not parse as SHORT_FILE_DATE_FORMAT also throws. Either way the catch
            // below clears both combos, even if other dates were valid.
            try
            {
                dateDirectories = Directory.GetDirectories( reportFolder );
                categoryComboBox.Items.Clear();

                List<string> lstDateList = new List<string>();

                foreach( string strDir in dateDirectories )
                {
                    string strFileName = strDir.Split( Path.DirectorySeparatorChar ).Last();
                    // Folder names store the date with '_' in place of '/', which cannot appear in
                    // a folder name. For example "12_05_21" is listed as "12/05/21". LoadFileNames
                    // reverses this mapping.
                    lstDateList.Add( strFileName.Replace( '_', '/' ) );
                }
                // The range ends are the first and last strings after a text sort. They are the
                // earliest and latest dates only when SHORT_FILE_DATE_FORMAT sorts the same way as
                // text.
                lstDateList.Sort();
                // When true, the pickers are widened to the first and last folder dates and every
                // date is listed. When false, only dates inside the current picker range, ends
                // included, are listed.
                if( boolVisible )
                {
                    //Order by the date added code
                    DateTime dtStartDate = DateTime.ParseExact( lstDateList[0], EnvironmentVariables.SHORT_FILE_DATE_FORMAT,
                        CultureInfo.InvariantCulture );
                    rangeStartPicker.Value = dtStartDate;

                    DateTime dtEndDate = DateTime.ParseExact( lstDateList[lstDateList.Count - 1], EnvironmentVariables.SHORT_FILE_DATE_FORMAT,
                        CultureInfo.InvariantCulture );
                    endDatePicker.Value = dtEndDate;
                }

                foreach( string strFileName in lstDateList )
                {
                    if( !boolVisible )
                    {
                        DateTime strDate = DateTime.ParseExact( strFileName, EnvironmentVariables.SHORT_FILE_DATE_FORMAT,
                            CultureInfo.InvariantCulture );
                        if( strDate >= rangeStartPicker.Value && strDate <= endDatePicker.Value )
                        {
                            categoryComboBox.Items.Add( strFileName );
                        }
                    }
                    else
                    {
                        categoryComboBox.Items.Add( strFileName );
                    }
                }

                if( categoryComboBox.Items.Count > 0 )
                    categoryComboBox.SelectedIndex = 0;
                else
                {
                    categoryComboBox.Items.Clear();
                    fileCombo.Items.Clear();
                }
            }
            catch
            {
                categoryComboBox.Items.Clear();
                fileCombo.Items.Clear();
            }
        }

        /// <summary>
        /// This Method Clears the Control Properties.
        /// </summary>
        private void ClearReportView()
        {
            categoryComboBox.Items.Clear();
            fileCombo.Items.Clear();
            logoPictureBox.BackgroundImage = null;
            descriptionTextBox.Text = string.Empty;
            commandFlowPanel.Controls.Clear();
        }

        /// <summary>
        /// This method fetches the images present in the selected visual log file and loads them into
        /// Gallery.
        /// </summary>
        /// <param name="zipFilePath"></param>
        private void LoadVisualLogs( string zipFilePath)
        {
            // Clearing happens before the try, so a failed load never leaves thumbnails from the
            // previous file on screen.
            logoPictureBox.BackgroundImage = null;
            commandFlowPanel.Controls.Clear();
            try
            {
                // The matching ResumeLayout is in the finally block, so layout resumes even when
                // the catch returns early.
                commandFlowPanel.SuspendLayout();

                // Create new data table.
                DataTable dataTable = new DataTable();

                // Add three column objects to the table. // Line No, Image object, File Name of Image
                dataTable.Columns.Add( m_enumChartReportData[(int)EnumChartReportDataColumns.LINE_NO], typeof( int ) );
                dataTable.Columns.Add( m_enumChartReportData[(int)EnumChartReportDataColumns.IMAGE], typeof( Image ) );
                dataTable.Columns.Add( m_enumChartReportData[(int)EnumChartReportDataColumns.FILE_PATH], typeof( string ) );

                try
                {
                    // The caller passes the path without its extension, and EXT_LOG is appended
                    // here.
                    VisualLogFile vLogFileLoad = new VisualLogFile( zipFilePath + EnvironmentVariables.EXT_LOG );

                    int intFrameNumber = 0;
                    Image thumbnailImage = null;

                    foreach( VisualLog visualLog in vLogFileLoad.Logs )
                    {
                        thumbnailImage = visualLog.VisualImage;
                        // The frame text starts five characters past where FRAME_MATCH_STRING is
                        // found. If the match string is absent, IndexOf gives -1 and the text
                        // starts at index 4.
                        string strFrameNumber = visualLog.LineNumber.ToString().Substring( visualLog.LineNumber.ToString().
                            ToLower().IndexOf( EnvironmentVariables.FRAME_MATCH_STRING ) + 5 );

                        // The number is reset on every pass, so a log whose text matches neither
                        // frame marker is stored as frame 0.
                        intFrameNumber = 0;
                        if( strFrameNumber.ToLower().Contains( EnvironmentVariables.FRAME_STRING ) )
                        {
                            // Any leftover non-digit text makes Convert.ToInt32 throw. The outer
                            // catch then logs the error and abandons the whole file, so no
                            // thumbnails are shown for it.
                            intFrameNumber = Convert.ToInt32( strFrameNumber.
                                Replace( EnvironmentVariables.FRAME_STRING, string.Empty ) );
                        }
                        else if( strFrameNumber.ToLower().Contains( EnvironmentVariables.FRAMEEND_STRING ) )
                        {
                            intFrameNumber = Convert.ToInt32( strFrameNumber.
                                Replace( EnvironmentVariables.FRAMEEND_STRING, string.Empty ) );
                        }
                        dataTable.Rows.Add( intFrameNumber,
                            thumbnailImage, vLogFileLoad.FilePath.ToString() );
                    }

                    vLogFileLoad.Close();

                    ShowThumbnails( dataTable );
                }
                catch( Exception ex )
                {
                    Log.Write( Log.Modules.ANY_MODULE, Log.LogTypes.EXCEPTION, EnvironmentVariables.CMT_LOADIMGS_FAILED, string.Empty, ex );
                    return;
                }
            }
            finally
            {
                commandFlowPanel.ResumeLayout( true );
                // The cursor is reset on every exit path, including the error return.
                this.Cursor = Cursors.Default;
                // Selecting the first thumbnail lets OnThumbnailGotFocus fill the large preview
                // without a click.
                if( commandFlowPanel.Controls.Count>0)
                    commandFlowPanel.Controls[0].Select();
            }
        }

        /// <summary>
        /// This method loads the images from data table to Gallery.
        /// </summary>
        /// <param name="dataTable"></param>
        private void ShowThumbnails( DataTable dataTable )
        {
            try
            {
                DataView ImageDataView = new DataView( dataTable );
                // The line-number column is typed int, so the sort is numeric: frame 2 comes
                // before frame 10, which a string sort would reverse.
                ImageDataView.Sort = m_enumChartReportData[(int)EnumChartReportDataColumns.LINE_NO];

                foreach( DataRowView dataRowView in ImageDataView )
                {
                    if( dataRowView[m_enumChartReportData[(int)EnumChartReportDataColumns.IMAGE]] != null )
                    {
                        FilmStripItemControl filmStripItem = new FilmStripItemControl();
                        filmStripItem.Width = 180;
                        filmStripItem.Height = 140;
                        filmStripItem.Visible = true;
                        filmStripItem.BackgroundImageLayout = ImageLayout.Zoom;
                        filmStripItem.VisualizeImage =
                            (Image)dataRowView[m_enumChartReportData[(int)EnumChartReportDataColumns.IMAGE]];
                        // Every thumbnail from one load carries the same log file path, both here
                        // and as its tooltip.
                        filmStripItem.Tag = dataRowView[m_enumChartReportData[(int)EnumChartReportDataColumns.FILE_PATH]].ToString();
                        filmStripItem.LineNo = dataRowView[m_enumChartReportData[(int)EnumChartReportDataColumns.LINE_NO]].ToString();
                        filmStripItem.Select();

                        // Clicks on the inner picture and label are routed to the same handlers.
                        // This makes the whole item act as one selectable tile.
                        filmStripItem.GotFocus += new EventHandler( OnThumbnailGotFocus );
                        filmStripItem.LostFocus += new EventHandler( filmStripItem_LostFocus );
                        filmStripItem.Click += new EventHandler( OnThumbnailClick );
                        filmStripItem.DoubleClick += new EventHandler( OnPreviewDoubleClick );
                        filmStripItem.Controls[m_strPictureBoxControl].Click += new EventHandler( 
                            OnPictureClick);
                        filmStripItem.Controls[m_strPictureBoxControl].DoubleClick += new EventHandler(
                            OnPreviewDoubleClick );
                        filmStripItem.Controls[m_strLabelControl].Click += new EventHandler(
                            OnLabelClick );
                        filmStripItem.Controls[m_strLabelControl].DoubleClick += new EventHandler(
                            OnPreviewDoubleClick );

                        filmStripItem.ToolTipText = dataRowView[m_enumChartReportData[(int)EnumChartReportDataColumns.FILE_PATH]].ToString();

                        commandFlowPanel.Controls.Add( filmStripItem );
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// On double click on filmstrip image viewer, show big image in image viewer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPreviewDoubleClick( object sender, EventArgs e )
        {
            try
            {
                // reportImage is set by OnThumbnailGotFocus, so the viewer shows the image of the
                // thumbnail that last got focus. A click on the picture first focuses its parent
                // item (see OnPictureClick), which updates it.
                if( sender.GetType().Name == m_strPictureBoxControl ) //do not show if user double clicks on label control
                    UIConstants.ShowImage( (Image)reportImage );
            }
            catch
            {
            }
        }

        /// <summary>
        ///  On Click on filmstrip image viewer, refocus the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPictureClick( object sender, EventArgs e )
        {
            // The result of "as" is used without a check, so this handler must only be attached to
            // PictureBox controls.
            PictureBox selControl = sender as PictureBox;
            selControl.Parent.Focus();
        }

        /// <summary>
        /// On Click on Label, focus on the FilmStripItemControl for which the Label belongs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLabelClick( object sender, EventArgs e )
        {
            // The result of "as" is used without a check, so this handler must only be attached to
            // Label controls.
            Label label = sender as Label;
            label.Parent.Focus();
        }

        /// <summary>
        /// When focus is at Image Item, puts image in single image viewer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnThumbnailGotFocus( object sender, EventArgs e )
        {
            FilmStripItemControl filmStripItem = sender as FilmStripItemControl;

            // VisualizeImage must hold a Bitmap, or this cast throws.
            reportImage = (Bitmap)filmStripItem.VisualizeImage;

            // An image larger than the preview in either dimension is passed to
            // F2Support.GetThumbnailImg with the preview size and drawn unscaled. Smaller images
            // are centred at their own size.
            if( reportImage.Width > logoPictureBox.Width || reportImage.Height > logoPictureBox.Height )
            {
                logoPictureBox.BackgroundImageLayout = ImageLayout.None;
                logoPictureBox.BackgroundImage = F2Support.GetThumbnailImg(logoPictureBox.Size, 
                    reportImage);
            }
            else
            {
                logoPictureBox.BackgroundImageLayout = ImageLayout.Center;
                logoPictureBox.BackgroundImage = filmStripItem.VisualizeImage;
            }

            // This highlight marks the focused thumbnail. filmStripItem_LostFocus restores white.
            filmStripItem.BackColor = Color.FromArgb( 210, 210, 190 );
        }

        /// <summary>
        /// When Focus is lost form image, back color to original white.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void filmStripItem_LostFocus( object sender, EventArgs e )
        {
            FilmStripItemControl filmStripItem = sender as FilmStripItemControl;
            filmStripItem.BackColor = Color.White;
        }

        /// <summary>
        /// When filmstrip image is single clicked, put image in single image viewer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnThumbnailClick( object sender, EventArgs e )
        {
            FilmStripItemControl filmStripItem = sender as FilmStripItemControl;

            Bitmap visualImg = (Bitmap)filmStripItem.VisualizeImage;

            // Unlike the focus handler, a click sets Zoom so the control itself scales an
            // oversized image to fit.
            if( visualImg.Width > logoPictureBox.Width || visualImg.Height > logoPictureBox.Height )
            {
                logoPictureBox.BackgroundImageLayout = ImageLayout.Zoom;
            }
            else
            {
                logoPictureBox.BackgroundImageLayout = ImageLayout.Center;
            }

            logoPictureBox.BackgroundImage = filmStripItem.VisualizeImage;
        }

        /// <summary>
        /// When the view button is clicked, generates the chart for the sixth format option,
        /// else generates the report.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GenerateReport( object sender, EventArgs e )
        {
            try
            {
                // The sixth format option produces a chart instead of a report, so formatRadios
                // must hold at least six buttons.
                if( formatRadios[5].Checked )
                {
                    GenerateChart();
                    return;
                }
                else
                {
                    if( !GenerateReport( false ) )
                        return;
                }
            }
            catch( Exception ex )
            {
                this.Cursor = Cursors.Arrow;
                Log.Write( Log.Modules.ANY_MODULE, Log.LogTypes.EXCEPTION, EnvironmentVariables.CMT_BTNVIEW_CLICK_FAILED, 
                 string.Empty, ex );
            }
        }

        /// <summary>
        /// This method regenerates the report when the filter selection changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFilterChanged( object sender, EventArgs e )
        {
            GenerateReport( true );
        }

        /// <summary>
        /// This method regenerates the report when the scope selection changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnScopeChanged( object sender, EventArgs e )
        {
            GenerateReport( true );
        }

        /// <summary>
        /// Performs event action after click on New button to make new report records.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClearClick( object sender, EventArgs e )
        {
            filePathsTextBox.Text = string.Empty;
            folderPathTextBox.Text = string.Empty;
            descriptionTextBox.Text = string.Empty;

            // The null check keeps a null path out of the lookup. ResetControls sets the path to
            // an empty string, not null, so that value passes the check.
            if( chartControl.ReportFilePath != null &&
                ReportRegistry.DocumentOpener.loadedReportPDF.ContainsKey( chartControl.ReportFilePath ) )
                ReportRegistry.DocumentOpener.loadedReportPDF.Remove(
                    chartControl.ReportFilePath );

            ResetControls();
            IsSaveAsImageEnable( false );
            
            chartCreated = false;
        }

        /// <summary>
        /// Performs event action after click on open button to open report records.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOpenReportClick( object sender, EventArgs e )
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Multiselect = false;
                fileDialog.CheckFileExists = true;
                fileDialog.CheckPathExists = true;

                fileDialog.InitialDirectory = (Routines.GetApplicationPath() + @"\");
                fileDialog.Filter = EnvironmentVariables.CHRTREPORT_SAVEW_FILTER;

                if( fileDialog.ShowDialog() == DialogResult.OK )
                {
                    if( chartControl == null )
                    {
                        chartControl = new TAChartUserControl();
                    }

                    // Only files whose full path contains the application path are opened. The
                    // test is a case-sensitive substring match.
                    if( fileDialog.FileName.Contains( Routines.GetApplicationPath() ) )
                    {
                        if( ReportRegistry.DocumentOpener.loadedReportPDF.ContainsKey( fileDialog.FileName ) )
                            ReportRegistry.DocumentOpener.loadedReportPDF.Remove( fileDialog.FileName );

                        if( OpenReport( fileDialog.FileName ) )
                        {
                            // Clearing isCreating makes SetValuesToWriteSysLog record later writes
                            // of this report as Modified rather than Created.
                            isCreating = false;
                            if( !string.IsNullOrEmpty( chartControl.ToMailId ) )
                            {
                                // A report that carries a recipient address is marked to close
                                // after it runs.
                                closeAfterRun = true;
                            }
                            ShowReportPanel();

                            //apply changes
                            if( !ReportRegistry.DocumentOpener.loadedReportPDF.ContainsKey( chartControl.ReportFilePath ) )
                                ReportRegistry.DocumentOpener.loadedReportPDF.Add( chartControl.ReportFilePath, this.Handle );
                        }
                    }
                    else
                    {
                        MessageBox.Show( EnvironmentVariables.CMT_INVALID_PATH + Routines.GetApplicationPath() +
                             EnvironmentVariables.CMT_CURRENT_PATH, Routines.GetProductTitle(),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
                        return;
                    }
                }
            }
            catch( Exception ex )
            {
                Log.Write( Log.Modules.ANY_MODULE, Log.LogTypes.EXCEPTION, EnvironmentVariables.CMT_BTN_OPEN_CLICK_FAILED, 
               string.Empty, ex );
            }
        }

        /// <summary>
        /// Performs event action after click on clear button to clear the selected report records.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClearInputsClick( object sender, EventArgs e )
        {
            filePathsTextBox.Text = string.Empty;
            folderPathTextBox.Text = string.Empty;
            descriptionTextBox.Text = string.Empty;
            IsSaveAsImageEnable( false );
            ResetControls();
        }

        /// <summary>
        /// Performs event action after click on save button to save report file in xml format.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewReportClick( object sender, EventArgs e )
        {
            // Both flags are set and the path is cleared before regenerating, so the result is
            // handled as a new report. previousReportPath keeps the old path.
            isCreating = true;
            isNewReportPending = true;
            previousReportPath = chartControl.ReportFilePath;
            chartControl.ReportFilePath = null;
            GenerateReport( true );
        }

        /// <summary>
        /// it is used to generate the report from the menu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGenerateMenuClick( object sender, EventArgs e )
        {
            // The handler does not read sender or e, so null is passed for both.
            GenerateReport( null, null );
        }

        /// <summary>
        /// it is used to print the current report.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPrintClick( object sender, EventArgs e )
        {
            PrintReport();
        }

        /// <summary>
        /// Save the image of report as snap shot formats like .jpeg, .gif, .bmp.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExportImageClick( object sender, EventArgs e )
        {
            try
            {
                frmExportImage frmExportImage = new frmExportImage();

                if( frmExportImage.ShowDialog() == DialogResult.OK )
                {
                    ExportReport( frmExportImage.ExportImagePath );
                }
            }
            catch( Exception ex )
            {
                Log.Write( Log.Modules.ANY_MODULE, Log.LogTypes.EXCEPTION, EnvironmentVariables.CMT_CREATE_IMAGE_FAILED, 
                  string.Empty, ex );
            }
        }

        /// <summary>
        /// This Method Performs Action after click on close button to close report form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCloseClick( object sender, EventArgs e )
        {
            Close();
        }
        
        /// <summary>
        /// When day combo is changed in report generator, get reports of the day and add into report list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadFileNames( object sender, EventArgs e )
        {
            try
            {
                // This reverses the mapping in PopulateReportDates, for example "12/05/21" back to
                // the folder "12_05_21".
                string strDateFolderName = categoryComboBox.Text.Replace( '/', '_' );
                reportFiles = Directory.GetFiles( Path.Combine( reportFolder, strDateFolderName ) );
                fileCombo.Items.Clear();

                foreach( string strLogName in reportFiles )
                {
                    // Each entry is the file name only, with '_' shown as ':' and every occurrence
                    // of EXT_LOG removed. For example "10_30_15" + EXT_LOG is listed as
                    // "10:30:15". The entries are added in the same order as reportFiles, so a
                    // combo index also indexes reportFiles.
                    fileCombo.Items.Add( strLogName.Split(
                        Path.DirectorySeparatorChar ).Last().Replace( '_', ':' ).Replace( EnvironmentVariables.EXT_LOG, "" ) );
                }

                if( fileCombo.Items.Count > 0 )
                    fileCombo.SelectedIndex = 0;
                else
                {
                    fileCombo.Items.Clear();
                }
            }
            catch( Exception ex )
            {
                Log.Write( Log.Modules.ANY_MODULE, Log.LogTypes.EXCEPTION, EnvironmentVariables.CMT_M_CMBDAY_FAILED, 
                 string.Empty, ex );
            }
        }

        /// <summary>
        /// Used to Write System Log when Report is Created
        /// </summary>
        /// <param name="FullPath"></param>
        /// <param name="RelPath"></param>
        /// <param name="Desc"></param>
        /// <param name="IsRun"></param>
        public void SetValuesToWriteSysLog( string FullPath, string RelPath, string Desc, bool IsRun = false )
        {
            try
            {
                LogXml oXmlLog = new LogXml();
                string descC = string.Empty;
                oXmlLog.SetDateTime();

                // A run takes precedence over the create and modify states.
                if(IsRun)
                {
                    oXmlLog.SysLogSubC = Convert.ToInt32( SysLogSubCat.Run);
                    descC = oXmlLog.RunC;
                }
                else if( isCreating )
                {
                    oXmlLog.SysLogSubC = Convert.ToInt32( SysLogSubCat.Created );
                    descC = oXmlLog.CreatedC;
                }
                else
                {
                    oXmlLog.SysLogSubC = Convert.ToInt32( SysLogSubCat.Modified );
                    descC = oXmlLog.ModifyC;
                }

                string appDtlC = oXmlLog.SetFileNameAndPath( FullPath, RelPath );
                string sysLogMainTypeC = oXmlLog.SetSysLogMainType( Path.GetExtension( oXmlLog.FileRelPath ).Trim().ToLower() );
                // The description is the main-type text, then the sub-category text, then the
                // comma text from LogXml, then the file details.
                descC = sysLogMainTypeC + descC + oXmlLog.CommaC + appDtlC;

                oXmlLog.Description = descC;
                oXmlLog.WriteToSystemLog();
            }
            catch ( Exception ex )
            {
                Log.Write( Log.Modules.ANY_MODULE, Log.LogTypes.EXCEPTION, EnvironmentVariables.CMT_WRTELOG_ERROR, string.Empty, ex );
            }
        }

        /// <summary>
        /// this method is used to reset the report section for clear full log button..
        /// </summary>
        private void ResetControls()
        {
            copyImageMenuItem.Enabled = false;
            this.Text = Routines.GetProductTitle() + EnvironmentVariables.CMT_REPORT_GEN; 

            // After a reset the next log entry is recorded as Created.
            isCreating = true;
            isNewReportPending = true;

            chartStartPicker.Value = System.DateTime.Now;
            chartEndPicker.Value = System.DateTime.Now;

            // Setting -1 first forces SelectedIndexChanged when the index is set to 0, even if it
            // was already 0.
            dateRangeComboBox.SelectedIndex = -1;
            formatRadios[0].Checked = true;
            sourceRadios[0].Checked = true;
            dateRangeRadios[0].Checked = true;
            dateRangeComboBox.SelectedIndex = 0;

            errorPanel.Visible = true;

            chartControl.ReportFilePath = string.Empty;
            ShowErrorPanel();
        }

        /// <summary>
        /// This method is used to show the date controls, if control has valid date.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFromDateChanged( object sender, EventArgs e )
        {
            if( isFilterEnabled )
                return;

            // The lists are cleared when the start date lies in the future or after the end date.
            // Otherwise they are rebuilt in filtered mode.
            if( System.DateTime.Compare( System.DateTime.Now, rangeStartPicker.Value ) < 0 ||
                System.DateTime.Compare( rangeStartPicker.Value, endDatePicker.Value ) > 0 )
            {
                categoryComboBox.Items.Clear();
                fileCombo.Items.Clear();
            }
            else if( System.DateTime.Compare( System.DateTime.Now, rangeStartPicker.Value ) >= 0 &&
                System.DateTime.Compare( rangeStartPicker.Value, endDatePicker.Value ) <= 0 )
            {
                PopulateReportDates( false );
            }
        }

        /// <summary>
        /// This event handler does nothing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEmptyEventHandler( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// this nethod is used to show the controls, when contro has valid date.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnToDateChanged( object sender, EventArgs e )
        {
            if( isFilterEnabled )
                return;

            // The lists are cleared when the start date lies in the future or after the end date.
            if( System.DateTime.Compare( System.DateTime.Now, rangeStartPicker.Value ) < 0 ||
                System.DateTime.Compare( rangeStartPicker.Value, endDatePicker.Value ) > 0 )
            {
                categoryComboBox.Items.Clear();
                fileCombo.Items.Clear();
            }
            else if( System.DateTime.Compare( System.DateTime.Now, endDatePicker.Value ) >= 0 &&
                System.DateTime.Compare( rangeStartPicker.Value, endDatePicker.Value ) <= 0 )
            {
                PopulateReportDates( false );
            }
        }

        /// <summary>
        /// This event handler does nothing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBlankEventHandler( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// This Method handles the shortcut keys of the form.
        /// </summary>
        /// <param name="e"></param>
        private void OnFormKeyDown( object sender, KeyEventArgs e )
        {
            if( e.KeyCode == Keys.Escape )
            {
                Close();
            }
            if( e.KeyCode == Keys.F1 )
            {
                Routines.ShowHelp( 3032, false );
            }
        }
        #endregion Control Events
        #endregion Events

        public string SubjectText
        {
            get { return lastFolderName; }
            set { lastFolderName = value; }
        }
        public string FromMailId
        {
            get { return fromMailId; }
            set { fromMailId = value; }
        }
        public string CCMailId
        {
            get { return ccMailId; }
            set { ccMailId = value; }
        }
        public string BCCMailId
        {
            get { return bccMailId; }
            set { bccMailId = value; }
        }
        public string ToMailId
        {
            get { return searchText; }
            set { searchText = value; }
        }
        public string AttachFile
        {
            get { return attachFile; }
            set { attachFile = value; }
        }
        public string HostName
        {
            get { return hostName; }
            set { hostName = value; }
        }
        public bool IsSucess
        {
            get
            {
                return isDirty;
            }
            set
            {
                isDirty = value;
            }
        }
        public bool IsIncludeGoGreen
        {
            get { return includeGoGreen; }
            set { includeGoGreen = value; }
        }
        public string MessageText
        {
            get { return lastErrorMessage; }
            set { lastErrorMessage = value; }
        }
    }
}
