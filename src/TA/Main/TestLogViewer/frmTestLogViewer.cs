/*
 * Declares the controls and per-view state of a Windows Forms test log viewer, and releases the
 * form's component container when the form is disposed. The fields hold widgets for a header, a
 * toolbar, filter check boxes, a log list view, a details grid and several image viewers.
 * Alongside them sit log entry lists, selection and edit indices, filter flags, zoom and scroll
 * values, and state for a loading thread. Only Dispose carries logic in this code: it frees the
 * container before handing off to the base Form.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Compression;
using System.Threading;
using System.Windows.Forms;
using Automation.Core.CommonFiles.VisualLog;
using Presentation;
using TA.CustomControls;
using TA.EditorX.UI;

namespace TA.Main.TestLogViewer
{
	public partial class frmTestLogViewer : Form
	{
		/// <summary>
		/// Container for the form's non-visual components. Dispose tolerates it being null and
		/// skips releasing it in that case.
		/// </summary>
		private IContainer components;
		private AAHeaderPanel headerPanel;
		private AAPanel toolbarPanel;
		private AACommandButton refreshButton;
		private AACommandButton clearButton;
		private AALabel titleLabel;
		private AAPanel filterPanel;
		private AALabel ScreenshotLabel;
		private AALabel dateLabel;
		private AALabel SnapshotLabel;
		private AALabel resultLabel;
		private AALabel ProjectLabel;
		private AALabel startTimeLabel;
		private AALabel endTimeLabel;
		private AALabel OperatorLabel;
		private AALabel userLabel;
		private AALabel MachineLabel;
		private AALabel statusLabel;
		private AALabel StatusLabel;
		private AALabel levelLabel;
		private AAPanel contentPanel;
		private AACommandButton actionButton;
		private AACheckBox errorsCheckBox;
		private AACheckBox showErrorsCheckBox;
		private AACheckBox infoCheckBox;
		private AALabel listHeaderLabel;
		private AAListView logListView;
		private AALabel messageLabel;
		private AACommandButton detailsButton;
		private AALabel errorLabel;
		private AALabel errorCaptionLabel;
		private ImageViewer screenshotViewer;
		private ImageViewer nextImageViewer;
		private ImageViewer previewViewer;
		private AALabel labelCheckpoint;
		private AALabel labelMessage;
		private TextBox eventDataTextBox;
		private AATextBox TestNameTextBox;
		private SaveFileDialog saveFileDialog;
		private DataGridView detailsGrid;
		private AALabel countLabel;
		private TextBox cellEditor;
		private DataGridViewTextBoxColumn timeColumn;
		private DataGridViewTextBoxColumn levelColumn;
		private DataGridViewTextBoxColumn messageColumn;
		private TextBox descriptionTextBox;
		private ImageList imageList;
		private AALabel CommentsLabel;
		private AALabel sourceValueLabel;
		private AACheckBox showInfoCheckBox;
		private ImageViewer overviewViewer;
		private TextBox notesTextBox;
		private AALabel notesLabel;
		private Panel detailPanel;
		private AALabel processLabel;
		private AAPanel logoPanel;
		private PictureBox logoPictureBox;
		private RichTextBox descriptionBox;
		private Label statusValueLabel;
		private DataGridViewTextBoxColumn pathColumn;
		private DataGridViewTextBoxColumn sizeColumn;
		private DataGridViewTextBoxColumn sourceColumn;
		private AALabel hintLabel;
		private AALabel TesterLabel;
		private AALabel footerValueLabel;
		private string logFilePath;
		private List<TestLogEntry> entries;
		private List<TestLogEntry> filteredEntries;
		private int selectedIndex;
		private Image redFlagImage;
		private Image errorIcon;
		private Image infoIcon;
		private Image verboseIcon;
		private bool includeWarnings;
		private bool includeCheckpointPass;
		private bool showErrors;
		private bool showWarnings;
		private bool columnResizePending;
		private int editCellColumn;
		private int editCellRow;
		private int lastRowIndex;
		private int entryIndex;
		private bool isLoaded;
		private PdfReportWriter reportWriter;
		private float zoomLevel;
		private float scrollRatio;
		private int maxPreviewEntries;
		private string searchText;

		private Thread loadThread;

		private bool isBusy;

		private bool closeRequested;

		private frmLoading loadingForm;

		private VisualLogFile visualLog;

		private List<TestLogEntry> allEntries;

		/// <summary>
		/// Follows the standard Form disposal pattern. disposing is true when called through
		/// Dispose() and false from the finalizer, so the container, which holds managed objects,
		/// is released only on the first path.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Runs on both paths so the base Form always frees its own window handle and child
			// controls, even when components is null.
			base.Dispose(disposing);
		}
	}
}
