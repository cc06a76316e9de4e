/*
 * Edits a run suite, which is an ordered list of tests held by a TARunSuite object. The suite is
 * shown in a virtual list view beside a tree of the product folder's task files. Double-clicking
 * or dragging a tree node adds a test; the list's menus and buttons remove, enable, disable,
 * reorder, edit and run tests, and each change clears IsSaved so the Save and Run controls swap
 * state. The list never stores its own rows: after a change the code sets VirtualListSize, and
 * rows are rebuilt on request from the suite's TestList and ProperetyList, which share indices. An
 * optional side panel connects to a server on a background worker and fills its domain and project
 * lists. A find box walks the rows up or down through one shared SearchState.
 */
namespace TA.Main.RunSuiteEditor
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.IO;
	using System.Windows.Forms;
	using System.Drawing;

	using TA.CustomControls;
	using TA.EditorX.UI;
	using TA.AATMSIntegration.AAHPQCIntegration;
	
	using Automation.Common;
	using Automation.Common.Configuration;
	using Automation.Common.Security;
	using Automation.Common.SystemLog;
	using System.Threading;
	using Automation.Core.CommonFiles.RunSuite;
	
	/// <summary>
	/// Implements IDragDropHelper by handing both kinds of drag, tree to list and list to list, to
	/// one DragDropHelper. The two events let the owner track which suite files are open in an
	/// editor window.
	/// </summary>
	public class frmRunSuiteEditor : System.Windows.Forms.Form, IDragDropHelper
	{
		#region Delegates
		/// <summary>
		/// Signature for AddToCollectionEvent: the saved file name and the window that now holds
		/// it.
		/// </summary>
		public delegate void RunsuiteDelegate(string filename,frmRunSuiteEditor frm);
		/// <summary>
		/// Raised only after a save that gave the suite a new file name, whether on a first save or
		/// on Save As.
		/// </summary>
		public event RunsuiteDelegate AddToCollectionEvent;
		
		public delegate void RemoveRunsuiteDelegate(string filename);
		/// <summary>
		/// Raised with a file name when this window lets go of it: on New, on Open, on Save As
		/// (with the old name) and on close. btnNew_Click, mnuopen_Click and the Save As path raise
		/// it without checking for a subscriber, so an owner must be attached before those run.
		/// </summary>
		public event RemoveRunsuiteDelegate RemoveFromCollectionEvent;
		#endregion
		
		#region Fields
		private Image DirectoryImage;
		private Image BookMarkSetImage;
		/// <summary>
		/// Does the drag work for both controls. Its rnst field must point at the current suite
		/// each time runsuiteeditor is replaced, as Load, btnNew_Click and OpenRunSuite do, or a
		/// drop would edit a suite that is no longer shown.
		/// </summary>
		private DragDropHelper dragdrophelper;
		private Color textColor;
		private Color shellColor;
		/// <summary>
		/// Floating label window that follows the cursor during a drag and shows either the dragged
		/// node's text or the dragged rows' texts.
		/// </summary>
		public frmItemDrag frmitemDrag;
		/// <summary>
		/// Screen point for the drag label. DragOver sets it 10 pixels right of the drag position,
		/// and ShowFrmStart sets it 10 pixels right of the cursor.
		/// </summary>
		private Point loc;
		/// <summary>
		/// Indices of the selected rows. lvwList_MouseClick and listVList_KeyUp refresh it, and it
		/// is handed to the list drag and used for the drag label's text.
		/// </summary>
		List<int> intListItems = new List<int>();
		
		/// <summary>
		/// Search state shared by every find method: the direction, the row to resume from
		/// (CurrentRecord, where -1 means start afresh), the last found row and whether it matched.
		/// RetriveVirtualItem reads the last two to paint that row yellow.
		/// </summary>
		private SearchEngine.SearchState endRecord = new SearchEngine.SearchState();
		/// <summary>
		/// Row where the wrap-around pass of SearchRecords resumes. It moves with each row checked
		/// and is reset when nothing is found.
		/// </summary>
		private int findnstart = 0;
		/// <summary>
		/// Row where the current search began; the wrap-around pass stops when it reaches this row.
		/// </summary>
		private int endDirection = 0;
		
		private Color forecolor;
		private Color ShellcolorforBookmark;
		/// <summary>
		/// Index of the last row built by RetriveVirtualItem; rownumbersCachelistViewItem holds
		/// that row's item. -1 forces the next request to rebuild.
		/// </summary>
		private int previousItemIndex = -1;
		private ListViewItem rownumbersCachelistViewItem;
		
        private TA.AATMSIntegration.AAHPQCIntegration.HPQCViewer hpqcviewer;
        private bool ishpqcEnabled;
        private TA.AATMSIntegration.AAHPQCIntegration.AAHPQCIntegration hpqc;
        private System.ComponentModel.BackgroundWorker backgroundWorkerHPQCConnect;
        private bool _isSaved = false;
        /// <summary>
        /// Test case name of the row being built, read from ProperetyList at the same index as
        /// TestList.
        /// </summary>
        private string datamapName ;
        /// <summary>
        /// Either "PUSH" or "PULL", fixed in InitializeForm. Only PUSH connects the side panel at
        /// load and fills its link fields in ChangeTitle.
        /// </summary>
        private string pushUpdate;
        /// <summary>
        /// Non-empty when ConnectToHPQC could not build the connection object. Shown or Activated
        /// reports it once and then clears it.
        /// </summary>
        private string hpqcConnectionMessage;
        /// <summary>
        /// Set once any row has been built; the first-row selection queued in Load waits on it.
        /// </summary>
        private bool IsItemExist;
        /// <summary>
        /// New and Open ask to save only when this is false or the suite has tests; both reset it
        /// to false.
        /// </summary>
        private bool skipSavePrompt;
        /// <summary>
        /// Set when the options window enables the server and the connection object fails, so the
        /// error is shown when this window is next activated.
        /// </summary>
        private bool hpqcMessagePending;
        /// <summary>
        /// Handle images for the side panel: imgPanelOpen while the panel is open, imgPanelClose
        /// while it is shut.
        /// </summary>
        private Image imgPanelOpen;
        private Image imgPanelClose;

        private TARunSuite tarunsuite;
        #endregion

        #region Designer Fields
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private TA.CustomControls.AAPanel pnlToolbar;
        private System.Windows.Forms.SplitContainer splitMain;
        private TA.CustomControls.AAPanel pnlLeft;
        private TA.CustomControls.AAPanel pnlRight;
        private TA.CustomControls.AALabel lblContents;
        private System.Windows.Forms.SplitContainer splitRight;
        private TA.CustomControls.AACommandButton btnRemove;
        private TA.CustomControls.AACommandButton btnEdit;
        private TA.CustomControls.AALabel lblRunSuite;
        private TA.CustomControls.AAPanel pnlList;
        private System.Windows.Forms.SplitContainer splitList;
        private TA.CustomControls.AALabel lblLoadingRunsuite;
        private TA.CustomControls.AALabel lblCountItems;
        private TA.CustomControls.AACommandButton btnOptions;
        private System.Windows.Forms.Panel pnlTopLine;
        private System.Windows.Forms.Panel pnlTopLineLight;
        private System.Windows.Forms.Panel pnlTopLineDark;
        private System.Windows.Forms.Panel pnlBottomLine;
        private System.Windows.Forms.Panel pnlBottomLineLight;
        private System.Windows.Forms.Panel pnlBottomLineDark;
        private TA.CustomControls.AACommandButton btnRun;
        private TA.CustomControls.AACommandButton btnSave;
        private TA.CustomControls.AACommandButton btnNew;
        private TA.CustomControls.AALabel lblSelectTestMessage;
        private DirectoryViewControl dirView;
        private TA.CustomControls.AAPanel pnlTree;
        private TA.CustomControls.AALineControl lineLeft;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.PictureBox imgBrowse;
        private TA.CustomControls.AATextBox txtFind;
        private System.Windows.Forms.PictureBox imgNode;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripSeparator mnuFileSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveAs;
        private System.Windows.Forms.ToolStripSeparator mnuFileSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuRun;
        private System.Windows.Forms.ToolStripSeparator mnuFileSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuEditTest;
        private System.Windows.Forms.ToolStripMenuItem mnuRemoveTest;
        private System.Windows.Forms.ToolStripSeparator mnuEditSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuEnableTest;
        private System.Windows.Forms.ToolStripMenuItem mnuDisableTest;
        private System.Windows.Forms.ToolStripSeparator mnuEditSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuMoveUp;
        private System.Windows.Forms.ToolStripMenuItem mnuMoveDown;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpTopics;
        private System.Windows.Forms.ToolStripMenuItem mnuWikiLink;
        private System.Windows.Forms.ContextMenuStrip contentMenu;
        private System.Windows.Forms.ToolStripMenuItem cmnuEdit;
        private System.Windows.Forms.ToolStripMenuItem cmnuRemove;
        private System.Windows.Forms.ToolStripSeparator cmnuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cmnuEnable;
        private System.Windows.Forms.ToolStripMenuItem cmnuDisable;
        private System.Windows.Forms.ToolStripSeparator cmnuSeparator2;
        private System.Windows.Forms.ToolStripMenuItem cmnuMoveUp;
        private System.Windows.Forms.ToolStripMenuItem cmnuMoveDown;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ImageList AAImageList;
        private TA.CustomControls.AAHeaderPanel headerPanel;
        private System.Windows.Forms.ContextMenuStrip searchMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuVMatchcase;
        private System.Windows.Forms.ToolStripMenuItem mnuVWholeWord;
        private System.Windows.Forms.ToolStripSeparator mnuVSeparator;
        private System.Windows.Forms.ToolStripMenuItem mnuVDirectionEnd;
        private System.Windows.Forms.ToolStripMenuItem mnuVDirectionUp;
        private System.Windows.Forms.ToolStripMenuItem mnuVDirectionDown;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.StatusStrip tsStatusBar;
        private System.Windows.Forms.ToolStripStatusLabel tsSlblStatus;
        private System.Windows.Forms.PictureBox imgHPQC;
        private TA.CustomControls.AAListView lvwList;
        private System.Windows.Forms.ColumnHeader colNumber;
        private System.Windows.Forms.ColumnHeader colTest;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlineLink;
        #endregion
		
		#region Properties
		
		/// <summary>
		/// Refers to the same object as tarunsuite. The object is replaced, not changed in place,
		/// on New and Open, and set to null when the window closes.
		/// </summary>
		private TARunSuite runsuiteeditor{get{ return tarunsuite;}set{tarunsuite = value;}}
		
		/// <summary>
		/// Whether the side panel is in use; imgHPQC_ButtonClick opens or closes the panel only
		/// while this is true.
		/// </summary>
		public bool IsHPQCEnabled
		{
			get{return ishpqcEnabled;}
			set{ishpqcEnabled = value;}
		}
		
		/// <summary>
		/// Setting this keeps the toolbar and the File menu in step. A saved suite can be run but
		/// not saved; an unsaved one can be saved but not run.
		/// </summary>
		bool IsSaved{
			get{return _isSaved;}
			set{
				_isSaved = value;
				if(value){
					btnSave.ButtonEnabled = false;
					mnuSave.Enabled = false;
					btnRun.ButtonEnabled = true;
					mnuRun.Enabled = true;
				}else{
					btnSave.ButtonEnabled = true;
					mnuSave.Enabled = true;
					btnRun.ButtonEnabled = false;
					mnuRun.Enabled = false;
				}
			}
		}
		#endregion
		
		#region Constructor - Destructor
		
		/// <summary>
		/// Starts with an empty, unnamed suite. The form's controls are built here, and the tree
		/// and list are filled later, in Load.
		/// </summary>
		public frmRunSuiteEditor()
		{
			runsuiteeditor = new TARunSuite();
			InitializeForm();
		}

		/// <summary>
		/// Disposes the designer's component container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Adds the folder, run-suite and root images in that order, so they take indices 0, 1 and
		/// 2, which the tree nodes use. A missing image is skipped, which moves each later image
		/// down one index.
		/// </summary>
		private void SetImages()
		{
			Image image;

			image = Routines.GetImage("TreeFolder");
			if (image != null)
			{
				AAImageList.Images.Add(image);
			}
			image = null;
			image = Routines.GetImage("TreeRunSuite");
			if (image != null)
			{
				AAImageList.Images.Add(image);
			}
			image = null;
			image = Routines.GetImage("TreeRoot");
			if (image != null)
			{
				AAImageList.Images.Add(image);
			}
		}

		/// <summary>
		/// InitializeComponent must run before SetImages and before lvwList's colour is read, since
		/// both use designer controls.
		/// </summary>
		private void InitializeForm()
		{
			this.Icon = Routines.GetWindowIcon();
			InitializeComponent();
			SetImages();
			// Enabled tests are drawn in the list's text colour, disabled ones greyed.
			textColor = lvwList.ForeColor;
			shellColor = SystemColors.GrayText;
			this.lvwList.VirtualMode = true;
			dragdrophelper = new DragDropHelper();
			frmitemDrag = new frmItemDrag();
			// Showing and then hiding creates the label's window once, so a later drag only
			// switches Visible.
			frmitemDrag.Show();
			frmitemDrag.Visible = false;
			// Subscribes to a static event; FormClosing removes the handler again, so the options
			// window no longer calls into a closed editor.
			frmOptions.EnableHPQC +=new frmOptions.HPQCEnableDelegate(ToggleHPQC);

            this.imgPanelOpen = Routines.GetImage("HPQCPanelOpen");
            this.imgPanelClose = Routines.GetImage("HPQCPanelClose");
            // The value is compared with bool.TrueString, so only the exact text "True" gives
            // PUSH; any other text, or a missing value defaulting to "False", gives PULL.
            pushUpdate = ProductConfiguration.GetValue(ProductComponents.RunSuiteEditor,"HPQC",AAOptionEnums.PushUpdate.ToString(),bool.FalseString) == bool.TrueString ? "PUSH" : "PULL";
        }

        /// <summary>
        /// Builds a connection object with no credentials and a hidden viewer docked into column 2
        /// of tableLayoutPanel1. The returned message only says whether building the object threw;
        /// the real connection is made later by ConnectHPQC on the worker. The viewer is created
        /// even when the object fails, so the callers can still use hpqcviewer afterwards.
        /// </summary>
        private string ConnectToHPQC()
        {
            string _returnMessage = string.Empty;
            TA.AATMSIntegration.AAHPQCIntegration.AAHPQCIntegration _aahpqcintegration = null;
            try
            {
                _aahpqcintegration = new TA.AATMSIntegration.AAHPQCIntegration.AAHPQCIntegration();
                _aahpqcintegration.Credentials = null;
            }
            catch
            {
                _returnMessage = "HPQC Not Connected.";
            }

            hpqcviewer = new TA.AATMSIntegration.AAHPQCIntegration.HPQCViewer();
            tableLayoutPanel1.Controls.Add(this.hpqcviewer, 2, 0);
            this.hpqcviewer.BackColor = System.Drawing.Color.Transparent;
            this.hpqcviewer.Dock = System.Windows.Forms.DockStyle.Right;
            this.hpqcviewer.hpqc = _aahpqcintegration;
            this.hpqcviewer.IsEnabled = true;
            this.hpqcviewer.IsLinkButtonEnabled = true;
            this.hpqcviewer.IsVisible = true;
            // These size and position values mirror a designer layout; docking to the right
            // decides where the viewer actually sits in its cell.
            this.hpqcviewer.Location = new System.Drawing.Point(331, 0);
            this.hpqcviewer.Margin = new System.Windows.Forms.Padding(0);
            this.hpqcviewer.Name = "hpqcViewer1";
            this.hpqcviewer.Runsuite = null;
            this.hpqcviewer.RunSuiteLinkTo = "";
            this.hpqcviewer.Size = new System.Drawing.Size(311, 450);
            this.hpqcviewer.TabIndex = 0;
            this.hpqcviewer.Visible = false;

            return _returnMessage;
        }

        /// <summary>
        /// Handler for the options window's enable switch. Enabling connects the panel and shows
        /// its handle. Disabling sets columns 1 and 2 to zero width and hides the handle and the
        /// status bar.
        /// </summary>
        private void ToggleHPQC(bool ishpqcenable)
        {
            IsHPQCEnabled = ishpqcenable;
            if (ishpqcenable)
            {
                ConnectPanelHPQC();
                if (!string.IsNullOrEmpty(hpqcConnectionMessage))
                {
                    // The error waits for Activated to report it, and linking stays blocked until
                    // then.
                    hpqcMessagePending = true;
                    hpqcviewer.IsLinkButtonEnabled = false;
                }
                else
                {
                    this.hpqcviewer.Enabled = true;
                }
                // ConnectPanelHPQC leaves the handle disabled for the worker; here it is enabled
                // again straight away.
                if (!this.imgHPQC.Enabled) this.imgHPQC.Enabled = true;
            }
            else
            {
                tableLayoutPanel1.ColumnStyles[1].SizeType = System.Windows.Forms.SizeType.Absolute;
                tableLayoutPanel1.ColumnStyles[1].Width = 0f;
                tableLayoutPanel1.ColumnStyles[2].SizeType = System.Windows.Forms.SizeType.Absolute;
                tableLayoutPanel1.ColumnStyles[2].Width = 0f ;
                imgHPQC.Image = imgPanelClose;
                // The viewer exists only once the server was enabled.
                if (hpqcviewer != null) hpqcviewer.IsVisible = false;
                imgHPQC.Visible = false;
                tsStatusBar.Visible = false;
            }
        }

        /// <summary>
        /// Inverts the viewer's flag: an argument of true marks the suite unsaved and enables Save,
        /// while false marks it saved and enables Run.
        /// </summary>
        private void HPQCSavedHandle(bool isSaved)
        {
            IsSaved = !isSaved;
        }

        /// <summary>
        /// IsVisible is set to true first so the toggle that follows takes its closing branch,
        /// which shrinks column 2 to zero and swaps the handle image.
        /// </summary>
        private void HPQCViewerClosed()
        {
            hpqcviewer.IsVisible = true;
            imgHPQC_ButtonClick(null, null);
        }

		/// <summary>
		/// Called at load in PUSH mode and when the options window enables the server. It builds
		/// the viewer, wires its static save and close events, gives column 1 a 20-pixel handle and
		/// starts the worker with the handle disabled; the worker enables the handle again when it
		/// finishes. An exception is swallowed and leaves the panel as far as it got.
		/// </summary>
		private void ConnectPanelHPQC()
		{
			try
            {
                hpqcConnectionMessage = ConnectToHPQC();
                
                runsuiteeditor.HPQCViewer1 = hpqcviewer;

                // Each handler is removed before it is added, so enabling the server again does
                // not run it twice.
                backgroundWorkerHPQCConnect.DoWork -= new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerHPQCConnect);
                // The connect work is attached only when the object was built. Otherwise the
                // worker starts with no DoWork handler and finishes at once.
                if (string.IsNullOrEmpty(hpqcConnectionMessage))
                {
                    backgroundWorkerHPQCConnect.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerHPQCConnect);
                }
                // The viewer works on the same suite object the editor shows, so links it sets are
                // saved with the suite.
                hpqcviewer.Runsuite = runsuiteeditor.Suite;
                TA.AATMSIntegration.AAHPQCIntegration.HPQCViewer.SaveHPQC -= new TA.AATMSIntegration.AAHPQCIntegration.HPQCViewer.HPQCSaveDelegate(HPQCSavedHandle);
                TA.AATMSIntegration.AAHPQCIntegration.HPQCViewer.CloseHPQCViewer -= new TA.AATMSIntegration.AAHPQCIntegration.HPQCViewer.HPQCCloseDelegate(HPQCViewerClosed);
                TA.AATMSIntegration.AAHPQCIntegration.HPQCViewer.SaveHPQC += new TA.AATMSIntegration.AAHPQCIntegration.HPQCViewer.HPQCSaveDelegate(HPQCSavedHandle);
                TA.AATMSIntegration.AAHPQCIntegration.HPQCViewer.CloseHPQCViewer += new TA.AATMSIntegration.AAHPQCIntegration.HPQCViewer.HPQCCloseDelegate(HPQCViewerClosed);

                this.tableLayoutPanel1.ColumnStyles[1].SizeType = System.Windows.Forms.SizeType.Absolute;
                this.tableLayoutPanel1.ColumnStyles[1].Width = 20F;

                ishpqcEnabled = true;
                this.imgHPQC.Image = imgPanelClose;
                this.hpqcviewer.IsVisible = false;
                this.imgHPQC.Enabled = false;
                this.tsStatusBar.Visible = true;
                this.hpqcviewer.IsEnabled = true;
                this.imgHPQC.Visible = true;
                // The worker does not read the argument; it is passed only because RunWorkerAsync
                // takes one.
                this.backgroundWorkerHPQCConnect.RunWorkerAsync(1);
			}
			catch
			{}
		}

        /// <summary>
        /// Runs on the worker thread, so each control change goes through Invoke. It reads the
        /// host, the port (8080 by default), the user and the encrypted password from the product
        /// configuration, decrypts the password with the application key, fills hpqc.Credentials
        /// and validates them. Returns empty on success, or the validation or exception message,
        /// which sends the worker down its failure branch.
        /// </summary>
        private string ConnectHPQC()
        {
            string decriptpassword;
            string _returnMessage;
            MethodInvoker showingtestsetcontrol = null;
            try
            {
                if (showingtestsetcontrol == null) showingtestsetcontrol = delegate()
                {
                    this.tsStatusBar.Visible = true;
                    this.tsSlblStatus.Text = "Connecting HPQC...";
                };
                this.Invoke(showingtestsetcontrol);

                string hpqchost = string.Empty;

                string hpqcport = string.Empty;

                string hpqcuser = string.Empty;

                hpqchost = ProductConfiguration.GetValue(ProductComponents.RunSuiteEditor, "HPQC", AAOptionEnums.HostName.ToString(), "");
                hpqcport = ProductConfiguration.GetValue(ProductComponents.RunSuiteEditor, "HPQC", AAOptionEnums.PortNumber.ToString(), "8080");
                hpqcuser = ProductConfiguration.GetValue(ProductComponents.RunSuiteEditor, "HPQC", AAOptionEnums.UserNam.ToString(), "");
                var hpqcpassword = ProductConfiguration.GetValue(ProductComponents.RunSuiteEditor, "HPQC", AAOptionEnums.Passwd.ToString(), "");

                var security = new SecurityMethods();
                decriptpassword = security.DecryptString(hpqcpassword, TA.Main.Constants.AAEncryptKey);

                // Credentials.Add needs keys that are not yet present, so hpqc must be a fresh
                // object; the worker creates one just before calling here.
                hpqc.Credentials.Add(QCCredentials.QCHost.ToString(), hpqchost);
                hpqc.Credentials.Add(QCCredentials.QCPort.ToString(), hpqcport);
                hpqc.Credentials.Add(QCCredentials.QCLogin.ToString(), hpqcuser);
                hpqc.Credentials.Add(QCCredentials.QCPassword.ToString(), decriptpassword);
                hpqcviewer.hpqc = hpqc;
                _returnMessage = string.Empty;
                _returnMessage = hpqc.ValidateHPQCSettings();
                // A failed validation shows the host and port in a message box and returns the
                // validator's text unchanged.
                if (!string.IsNullOrEmpty(_returnMessage))
                {
                    MethodInvoker showHostMessage = delegate()
                    {
                        this.tsSlblStatus.Text = "Unable to connect to HPQC.";
                        MessageBox.Show(this, "Unable to connect to HPQC server " + hpqchost + ":" + hpqcport + ".", Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    };
                    this.Invoke(showHostMessage);
                    return _returnMessage;
                }
                MethodInvoker hasProject = delegate()
                {
                    this.tsSlblStatus.Text = "HPQC Connect To - Host: " + hpqcuser;
                };
                this.Invoke(hasProject);
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.SystemLog, Log.LogTypes.ERROR, "frmRunSuiteEditor :: ConnectToHPQC", string.Empty, ex);
                MethodInvoker showErrorWhileConnect = delegate()
                {
                    tsSlblStatus.Text = ex.Message;
                };
                this.Invoke(showErrorWhileConnect);
                return ex.Message;
            }
        }

		/// <summary>
		/// Sets the wait cursor, then queues the tree load and the title through BeginInvoke so
		/// they run after Load returns. The side-panel columns start at zero width; PUSH mode
		/// connects at once, and PULL hides the handle and the status bar. Setting VirtualListSize
		/// last starts the row requests that the queued first-row selection waits for.
		/// </summary>
		private void frmRunSuiteEditor_Load(object sender, EventArgs e)
		{
			Microsoft.Win32.RegistryKey _registryKey;
			MethodInvoker initializeEditor = null;
			MethodInvoker selectFirstItem = null;
			try
			{
				try
				{
					_registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\ProductVendor\Settings");
					// A Theme value other than "Default" selects the image menu background; when
					// the key is missing, the system rendering stays.
					if (_registryKey != null && "Default" != (string)_registryKey.GetValue("Theme"))
					{
						this.menuStrip.BackgroundImage = Routines.GetImage("MenuBackground");
					}
					this.Cursor = Cursors.WaitCursor;
					this.tsSlblStatus.Text = "";
					if (initializeEditor == null) initializeEditor = delegate()
					{
						// The drag helper must share the suite so a drop edits the same TestList
						// the list shows.
						dragdrophelper.rnst = runsuiteeditor;
						SetButtonImages();
						LoadDirectoryTree();
						mnuVDirectionEnd.Checked = true;
						ChangeTitle();
					};
					this.BeginInvoke(initializeEditor);
					tableLayoutPanel1.ColumnStyles[0].SizeType = System.Windows.Forms.SizeType.Percent;
					tableLayoutPanel1.ColumnStyles[0].Width = 100f;
					tableLayoutPanel1.ColumnStyles[1].SizeType = System.Windows.Forms.SizeType.Absolute;
					tableLayoutPanel1.ColumnStyles[1].Width = 0f;
					tableLayoutPanel1.ColumnStyles[2].SizeType = System.Windows.Forms.SizeType.Absolute;
					tableLayoutPanel1.ColumnStyles[2].Width = 0f;
					if (pushUpdate.ToLower().Equals("push"))
					{
						ConnectPanelHPQC();
						if (!this.imgHPQC.Enabled)
						{
							this.imgHPQC.Enabled = true;
						}
					}
					else
					{
						ishpqcEnabled = false;
						imgHPQC.Visible = false;
						tsStatusBar.Visible = false;
					}
					if (selectFirstItem == null) selectFirstItem = delegate()
					{
						// Pumps messages until RetriveVirtualItem has built at least one row, so
						// Items[0] is ready; an empty suite skips the wait.
						while (!IsItemExist && lvwList.VirtualListSize > 0)
						{
							Thread.Sleep(10);
							Application.DoEvents();
						}
						if (lvwList.Items.Count > 0)
						{
							lvwList.Items[0].Selected = true;
							lvwList.Items[0].Focused = true;
						}
						lvwList.Focus();
					};
					this.BeginInvoke(selectFirstItem);
					this.lvwList.VirtualListSize = runsuiteeditor.TestList.Count;
				}
				catch
				{}
			}
			finally
			{
				// The cursor is reset here even though the queued work has not run yet.
				this.Cursor = Cursors.Default;
			}
		}

        private void BackgroundWorkerHPQCConnectCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Worker body: it creates a fresh connection object, connects, fills the viewer's domain
        /// list and the projects of the first domain, then disconnects. The lists are fetched on
        /// the worker, and only filling the combos runs on the UI thread. On success the handle is
        /// enabled and, for a suite with a file, the viewer loads its linked data; on failure the
        /// viewer is disabled and the status bar reads not connected.
        /// </summary>
        private void BackgroundWorkerHPQCConnect(object sender, DoWorkEventArgs e)
        {
            MethodInvoker connecttotas = null;
            MethodInvoker ReadData = null;
            MethodInvoker SetImage = null;
            MethodInvoker DisconnectHPQC = null;
            string message = string.Empty;
            try
            {
                if (connecttotas == null) connecttotas = delegate()
                {
                    this.Cursor = Cursors.WaitCursor;
                };
                this.Invoke(connecttotas);

                // A new object each time keeps ConnectHPQC's Credentials.Add calls from meeting
                // keys added by an earlier run.
                hpqc = new TA.AATMSIntegration.AAHPQCIntegration.AAHPQCIntegration();
                hpqcviewer.cmbDomains.DataSource = null;
                hpqcviewer.cmbProjects.DataSource = null;
                Application.DoEvents();
                
                message = ConnectHPQC();
                if (string.IsNullOrEmpty(message) && hpqc != null)
                {
                    hpqc.ValidateHPQCSettings();

                    List<string> domains = hpqc.GetDomainList();
                    MethodInvoker FillDomainCombo = delegate()
                    {
                        hpqcviewer.FillDomains(domains);
                    };
                    this.Invoke(FillDomainCombo);

                    if (domains != null && domains.Count > 0)
                    {
                        // Projects are fetched for domains[0] only.
                        List<string> projects = hpqc.GetProjectList(domains[0]);
                        MethodInvoker FillProjectCombo = delegate()
                        {
                            hpqcviewer.Fillprojects(projects);
                        };
                        this.Invoke(FillProjectCombo);
                    }

                    // The session is closed once the lists are read; the viewer keeps the same
                    // hpqc object, which ConnectHPQC assigned to it.
                    hpqc.Disconnect();

                    if (ReadData == null) ReadData = delegate()
                    {
                        this.imgHPQC.Enabled = true;
                        this.Cursor = Cursors.Default;
                    };
                    this.Invoke(ReadData);

                    // An untitled suite has nothing linked yet, so only a suite with a file path
                    // asks the viewer to show its data.
                    if (!string.IsNullOrEmpty(runsuiteeditor.Suite.FilePath))
                    {
                        if (SetImage == null) SetImage = delegate()
                        {
                            SetPushUpdateHpqc();
                        };
                        this.Invoke(SetImage);
                    }
                }
                else
                {
                    if (DisconnectHPQC == null) DisconnectHPQC = delegate()
                    {
                        this.tsSlblStatus.Text = "HPQC not connected";
                        this.imgHPQC.Enabled = true;
                        hpqcviewer.cmbDomains.DataSource = null;
                        hpqcviewer.cmbProjects.DataSource = null;
                        hpqcviewer.IsEnabled = false;
                        this.Cursor = Cursors.Default;
                    };
                    this.Invoke(DisconnectHPQC);
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged only; no message is shown.
                Log.Write(Log.Modules.SystemLog, Log.LogTypes.ERROR, "frmRunSuiteEditor :: BackgroundWorkerHPQCConnect", string.Empty, ex);
            }
		}

        /// <summary>
        /// Loads the viewer's data only when the suite already names a test set.
        /// </summary>
        private void SetPushUpdateHpqc()
        {
            if (!string.IsNullOrEmpty(runsuiteeditor.Suite.TestSet))
            {
                hpqcviewer.SetHPQCData();
            }
        }

        /// <summary>
        /// In virtual mode the list asks for each row it needs through this event.
        /// </summary>
        void LvwListRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            RetriveVirtualItem(e);
        }
		
		/// <summary>
		/// Builds row n as the number n + 1 plus one subitem of the form "Testfile:&lt;relative
		/// path&gt; -&gt; testcase:&lt;name&gt;"; for example, index 2 shows "3". The test text is
		/// drawn in the list's colour for an enabled test and greyed for a disabled one, on yellow
		/// for the row the last search found and on white otherwise.
		/// </summary>
		private void RetriveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
			try{
			if(this.previousItemIndex != e.ItemIndex){
				if(runsuiteeditor.TestList != null){
				
					this.datamapName = runsuiteeditor.ProperetyList[e.ItemIndex];
					e.Item = new ListViewItem((e.ItemIndex+1).ToString());
					// The test column keeps its own colours, so a disabled test shows greyed.
					e.Item.UseItemStyleForSubItems = false;
					if(runsuiteeditor.TestList[e.ItemIndex].Enabled){
						this.forecolor = this.textColor;
					}else{
						this.forecolor = this.shellColor;
					}
					// Yellow needs both conditions, so a finished search that failed leaves no row
					// highlighted.
					if(endRecord.FoundRecord == e.ItemIndex && endRecord.MatchStatus){
						this.ShellcolorforBookmark = Color.Yellow;
					}else{
						this.ShellcolorforBookmark = Color.White;
					}
                    e.Item.SubItems.Add("Testfile:" + Routines.ConvertToRelativePath(runsuiteeditor.TestList[e.ItemIndex].TestFilePath) + " -> testcase:" + this.datamapName, this.forecolor, this.ShellcolorforBookmark, lvwList.Font);
                    this.IsItemExist = true;
				}
				// The cache is updated even when TestList is null.
				this.previousItemIndex = e.ItemIndex;
				this.rownumbersCachelistViewItem = e.Item;
			}else{
				// A repeat request for the same index returns the cached item, so an edit to that
				// row shows only after previousItemIndex is reset or another row has been
				// requested.
				e.Item = this.rownumbersCachelistViewItem;
			}}
			catch(Exception ex)
			{
				// Any error while building a row is shown in a plain message box.
				MessageBox.Show(ex.Message);
			}
		}
		
		/// <summary>
		/// Returns an empty row with both columns present, so SubItems[1] exists.
		/// </summary>
		private ListViewItem temporaryItem()
		{
			ListViewItem tempitem = new ListViewItem(string.Empty);
			tempitem.SubItems.Add(string.Empty);
			return tempitem;
		}
		
		/// <summary>
		/// Refreshes the search images, the title, the buttons and the server link fields from
		/// whether the suite has a file name. The title drops the suites folder's prefix, so
		/// "&lt;product folder&gt;\My Run Suites\Smoke\a.aarunsuite" shows as
		/// "Smoke\a.aarunsuite". The button states match what IsSaved would set, but _isSaved
		/// itself is left to the callers.
		/// </summary>
		private void ChangeTitle()
        {
			// The search box background and the search options image are reloaded on every call.
			imgBrowse.BackgroundImage=Routines.GetImage("SearchBox");
			this.DirectoryImage=Routines.GetImage("Directory");
			this.BookMarkSetImage=Routines.GetImage("SearchOptions");
			imgNode.BackgroundImage=this.BookMarkSetImage;
			if(!string.IsNullOrEmpty(runsuiteeditor.FileName))
			{
				lblSelectTestMessage.Visible = false;
				lblCountItems.Visible = true;
                lblLoadingRunsuite.Visible = true;
				this.Text=Routines.GetProductTitle() + " - " + runsuiteeditor.FileName.Replace(Path.Combine(Routines.GetApplicationPath(), Routines.GetProductName(false), AppResources.AppStrings.RunSuitesFolderName) + Path.DirectorySeparatorChar,"") + " - [Modified]";
				btnSave.ButtonEnabled=false;
				mnuSave.Enabled=false;
                btnRun.ButtonEnabled = true;
				mnuRun.Enabled =true;
				if(pushUpdate.ToLower().Equals("push"))
				{
					if(!string.IsNullOrEmpty(runsuiteeditor.Suite.TestSet))
					{
						this.hpqcviewer.txtlinkedtovalue.Text = runsuiteeditor.Suite.TestSet;
					}
					if(this.hpqcviewer.Enabled )this.hpqcviewer.IsLinkButtonEnabled = true;
					this.hpqcviewer.Runsuite=runsuiteeditor.Suite;
					// Keeps the text after the first separator of the relative path:
					// "X\Smoke\a.aarunsuite" gives "Smoke\a.aarunsuite". With no separator,
					// IndexOf returns -1 and the whole path is kept.
					string temppath = Routines.ConvertToRelativePath(runsuiteeditor.FileName);
					int length = temppath.Length;
					int start = temppath.IndexOf(Path.DirectorySeparatorChar);
					string filename = temppath.Substring(start+1,(length- start) - 1);
					hpqcviewer.RunSuiteLinkTo = filename;
				}
			}else
			{
				lblSelectTestMessage.Visible = true;
				lblCountItems.Visible =false;
                lblLoadingRunsuite.Visible = false;
				this.Text=Routines.GetProductTitle() + " - Untitled";
				btnSave.ButtonEnabled=true;
				mnuSave.Enabled=true;
                btnRun.ButtonEnabled = false;
				mnuRun.Enabled =false;
				if(pushUpdate.ToLower().Equals("push"))
				{
					this.hpqcviewer.txtlinkedtovalue.Text = "It is not Associated yet.";
					if(this.hpqcviewer.Enabled)this.hpqcviewer.IsLinkButtonEnabled = false;
				}
			}
			// TestSelected then sets the three labels from the list's row count, overriding the
			// choice made above from the file name.
			TestSelected();
		}
		
		/// <summary>
		/// Shows the add-tests hint for an empty list and the column labels otherwise. In virtual
		/// mode Items.Count is VirtualListSize, so callers set that size first.
		/// </summary>
		private void TestSelected()
		{
			if(this.lvwList.Items.Count == 0){
				lblSelectTestMessage.Visible = true;
				lblCountItems.Visible =false;
                lblLoadingRunsuite.Visible = false;
			}else{
				lblSelectTestMessage.Visible = false;
				lblCountItems.Visible =true;
                lblLoadingRunsuite.Visible = true;
			}
		}

		private void LoadDirectoryTree()
		{
            dirView.DefaultDirectory = Path.Combine(runsuiteeditor.TestingAnywherePath, Routines.GetProductName(false));
            // Node paths use the system separator, so a node's FullPath is a path under the base.
            dirView.PathSeparator = Path.DirectorySeparatorChar.ToString();

            // The root is the product's folder, the one the main window shows: BuildTree and
            // AddChatsToTree resolve each node's FullPath against the application folder.
            TreeNode treenoderoot = new TreeNode(Routines.GetProductName(false));
            // The root uses the folder image; its state image is index 2, the root image added by
            // SetImages.
            treenoderoot.ImageIndex = 0;
            treenoderoot.SelectedImageIndex = 0;
            treenoderoot.StateImageIndex = 2;
            dirView.Nodes.Add(treenoderoot);
            BuildTree(treenoderoot);
            // Files directly under the root are added after its subfolders.
            AddChatsToTree(treenoderoot);
            treenoderoot.Expand();
		}

		/// <summary>
		/// Save and Run get disabled images because IsSaved switches them off; New also gets one.
		/// </summary>
		private void SetButtonImages()
		{
			btnNew.ButtonBackGroundImage = Routines.GetImage("NewButton");
			btnNew.ButtonDisableImage = Routines.GetImage("NewButtonDisabled");
			btnSave.ButtonBackGroundImage = Routines.GetImage("SaveButton");
			btnSave.ButtonDisableImage = Routines.GetImage("SaveButtonDisabled");
			btnRun.ButtonBackGroundImage = Routines.GetImage("RunButton");
			btnRun.ButtonDisableImage = Routines.GetImage("RunButtonDisabled");
			btnEdit.ButtonBackGroundImage = Routines.GetImage("EditButton");
			btnRemove.ButtonBackGroundImage = Routines.GetImage("RemoveButton");
			btnOptions.ButtonBackGroundImage = Routines.GetImage("OptionsButton");
		}

		private void SetStatusMessage(string message)
		{
		}

		/// <summary>
		/// Same label state as a non-empty list in TestSelected.
		/// </summary>
		private void ShowTestCountLabels()
		{
			lblSelectTestMessage.Visible = false;
			lblCountItems.Visible = true;
			lblLoadingRunsuite.Visible = true;
		}
		#endregion

		#region Drag and Drop
		/// <summary>
		/// Selects the dragged node first, so ShowFrmStart can label the drag with its text.
		/// </summary>
		private void dirView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			MethodInvoker dragTreeItem = delegate
			{
				ItemDrag(dirView, e);
			};
			this.Invoke(dragTreeItem);
		}

		/// <summary>
		/// Runs the click handler first so intListItems holds the current selection before it is
		/// handed to the drag.
		/// </summary>
		private void lvwList_ItemDrag(object sender, ItemDragEventArgs e)
		{
			lvwList_MouseClick(sender, new MouseEventArgs(MouseButtons.Left, 1, Control.MousePosition.X, Control.MousePosition.Y, 0));
			ItemDrag(lvwList, e, intListItems);
		}

		/// <summary>
		/// On success the window and list are repainted and the suite is marked unsaved; an error
		/// message leaves both as they were.
		/// </summary>
		private void lvwList_DragDrop(object sender, DragEventArgs e)
		{
			string result = string.Empty;
			MethodInvoker dropItems = delegate
			{
				result = DragDrop(e, lvwList, runsuiteeditor.TestList, runsuiteeditor.ProperetyList);
			};
			this.Invoke(dropItems);
			if (string.IsNullOrEmpty(result))
			{
				this.Refresh();
				lvwList.Refresh();
				IsSaved = false;
			}
		}

		private void lvwList_DragOver(object sender, DragEventArgs e)
		{
			MethodInvoker dragOverItems = delegate
			{
				DragOver(e, lvwList);
			};
			Application.DoEvents();
			this.Invoke(dragOverItems);
		}

		/// <summary>
		/// Returns empty on success or the exception's message; the other three drag methods work
		/// the same way. Once the helper returns, the label is hidden and cleared.
		/// </summary>
		public string ItemDrag(AADirectoryView aadirectoryview, ItemDragEventArgs e)
		{
			try
			{
				aadirectoryview.SelectedNode = (TreeNode)e.Item;
				dragdrophelper.ItemDrag(aadirectoryview, e);
				if (frmitemDrag != null)
				{
					frmitemDrag.Visible = false;
					frmitemDrag.LabelText = string.Empty;
				}
				return string.Empty;
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}

		/// <summary>
		/// Passes the selected row indices as the drag data.
		/// </summary>
		public string ItemDrag(AAListView aalistview, ItemDragEventArgs e, object data)
		{
			try
			{
				dragdrophelper.ItemDrag(aalistview, e, data);
				return string.Empty;
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}

		/// <summary>
		/// Allows every drop effect and remembers the point 10 pixels right of the drag, where
		/// StopTimerFrmStart places the label.
		/// </summary>
		public string DragOver(DragEventArgs e, AAListView aalistview)
		{
			try
			{
				e.Effect = DragDropEffects.All;
				loc = new Point(e.X + 10, e.Y);
				dragdrophelper.DragOver(e, aalistview);
				return string.Empty;
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}

		/// <summary>
		/// Hides the label before handing the drop to the helper with the suite's two index-aligned
		/// lists. On success the column labels replace the hint.
		/// </summary>
		public string DragDrop(DragEventArgs e, AAListView aalistview, List<TestInfo> Items, List<string> Property)
		{
			try
			{
				frmitemDrag.Visible = false;
				frmitemDrag.LabelText = string.Empty;
				string result = string.Empty;
				result = dragdrophelper.DragDrop(e, aalistview, Items, Property);
				if (string.IsNullOrEmpty(result))
				{
					lblSelectTestMessage.Visible = false;
					lblCountItems.Visible = true;
					lblLoadingRunsuite.Visible = true;
				}
				return result;
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}
		#endregion

        /// <summary>
        /// Selects the row under the point, if there is one, and copies the whole selection into
        /// intListItems. Errors are ignored.
        /// </summary>
        private void lvwList_MouseClick(object sender, MouseEventArgs e)
        {
            MethodInvoker selectItemAtPoint = delegate
            {
                try
                {
                    Point loc = new Point(e.X, e.Y);
                    ListViewItem itm = lvwList.GetItemAt(loc.X, loc.Y);
                    if (itm != null)
                    {
                        lvwList.Items[itm.Index].Selected = true;
                    }
                    intListItems.Clear();
                    for (int index = 0; index < lvwList.SelectedIndices.Count; index++)
                    {
                        intListItems.Add(lvwList.SelectedIndices[index]);
                    }
                }
                catch
                { }
            };
            this.Invoke(selectItemAtPoint);
        }

		#region SAVING RUNSUITE
		private void btnSave_Click(object sender, EventArgs e)
		{
			SaveRunSuite(false);
		}

		/// <summary>
		/// Save As counts only when the suite already has a file; otherwise it behaves as Save. A
		/// first save or a Save As asks for a name, after confirming an empty suite, and then Save
		/// writes the suite. New names are logged as created and announced through
		/// AddToCollectionEvent, with the old name released on Save As; existing names are logged
		/// as edited. Returns false on a declined empty suite, a cancelled dialog or an exception.
		/// </summary>
		private bool SaveRunSuite(bool IsSaveAs)
		{
			bool isNewFile = false;
			string oldFilename =string.Empty;
			
			if(IsSaveAs && !string.IsNullOrEmpty(runsuiteeditor.FileName))
			{
				oldFilename = runsuiteeditor.FileName;
			}else
			{
				IsSaveAs = false;
			}
			try
			{
				string _basefilepath;

				if(string.IsNullOrEmpty(runsuiteeditor.FileName) || IsSaveAs)
				{
					if(runsuiteeditor.TestList.Count<=0)
						if(MessageBox.Show("Run suite has no tests, do you want to save this anyway?",Routines.GetProductTitle(),MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
							return false;
					_basefilepath = GetSaveFileName();
					
					if(!string.IsNullOrEmpty(_basefilepath) )
					{
						runsuiteeditor.FileName = _basefilepath;
						isNewFile=true;
					}else{
						return false;
					}
				}

				string savedfilepath = string.Empty;
				
				// An empty result means success; a non-empty one skips logging and IsSaved.
				savedfilepath = runsuiteeditor.Save();

				if(string.IsNullOrEmpty(savedfilepath))
				{
					if (isNewFile)
					{
						SetValuesToWriteSysLog(runsuiteeditor.FileName, string.Empty, false);
						if(AddToCollectionEvent != null) AddToCollectionEvent(runsuiteeditor.FileName,this);
						
						// oldFilename is set only when IsSaveAs survived the check at the top, so
						// it is never empty here.
						if(IsSaveAs) RemoveFromCollectionEvent(oldFilename);

					}else
					{
						SetValuesToWriteSysLog(runsuiteeditor.FileName, string.Empty, true);
					}
					// ChangeTitle follows so the title and the panel's link fields show the new
					// name.
					IsSaved=true;
					ChangeTitle();
				}
				return true;
			}
			catch{
				return false;
			}
		}
		
		/// <summary>
		/// Builds the path from DefaultPath and Filename, for example
		/// "&lt;product folder&gt;\My Run Suites" and "a.aarunsuite". It returns empty on cancel or error.
		/// </summary>
		private string GetSaveFileName()
		{
			try
			{
                TA.EditorX.UI.SaveFile savefile = new TA.EditorX.UI.SaveFile();
                savefile.DefaultPath = Path.Combine(Routines.GetApplicationPath(), Routines.GetProductName(false), AppResources.AppStrings.RunSuitesFolderName);

                frmSaveRunSuite saverunsuite = new frmSaveRunSuite(savefile);
                saverunsuite.ShowDialog();

                string tmp = string.Empty;

                if (saverunsuite.DialogResult == DialogResult.OK)
                {
                    tmp = Path.Combine(savefile.DefaultPath, savefile.Filename);
                }
                return tmp;
			}		
			catch
			{
				return string.Empty;
			}
		}
		#endregion

		/// <summary>
		/// Opens each selected test's file through the suite's Edit, one call per selected row.
		/// </summary>
		void ToolStripMenuItemEditClick(object sender, EventArgs e)
		{
			if(lvwList.SelectedIndices.Count>0)
			{
				for(int index=0;index<lvwList.SelectedIndices.Count;index++)
				{
					runsuiteeditor.Edit(runsuiteeditor.TestList[lvwList.SelectedIndices[index]].TestFilePath);
				}
			}
		}

		private void mnuEditTest_Click(object sender, EventArgs e)
		{
			ToolStripMenuItemEditClick(null, null);
		}
		
		/// <summary>
		/// Removes every selected row in one call, then resets the row cache because the same
		/// indices now hold other tests, and sets VirtualListSize to the new count.
		/// </summary>
		void ToolStripMenuItemDelClick(object sender, EventArgs e)
		{
            runsuiteeditor.Remove(GetSelectedIndices());
            IsSaved = false;
            this.previousItemIndex = -1;
            lvwList.VirtualListSize = runsuiteeditor.TestList.Count;
            TestSelected();
		}

		#region RemoveItems
		private void RemoveTestItem(object sender, EventArgs e)
        {
            ToolStripMenuItemDelClick(null, null);
		}
		#endregion

		/// <summary>
		/// Copies the list's selected indices into an array, so the suite methods get a snapshot
		/// that does not change as rows move.
		/// </summary>
		private int[] GetSelectedIndices()
		{
			int[] indices = new int[lvwList.SelectedIndices.Count];
			for (int index = 0; index < lvwList.SelectedIndices.Count; index++)
			{
				indices[index] = lvwList.SelectedIndices[index];
			}
			return indices;
		}
		
		#region EnableTests
		/// <summary>
		/// Enables every selected test and marks the suite unsaved; any exception is swallowed.
		/// </summary>
		private void EnableTestsItem(object sender, EventArgs e)
		{
            try
            {
                runsuiteeditor.EnableTests(GetSelectedIndices());
                IsSaved = false;
                lvwList.VirtualListSize = runsuiteeditor.TestList.Count;
            }
            catch { }
        }

		private void mnuEnableTest_Click(object sender, EventArgs e)
		{
			EnableTestsItem(null, null);
		}
		#endregion
		
		#region DisAbleTests
		/// <summary>
		/// Disables every selected test and marks the suite unsaved; any exception is swallowed.
		/// </summary>
		private void DisAbleTestsItem(object sender, EventArgs e)
		{
            try
            {
                runsuiteeditor.DisableTests(GetSelectedIndices());
                lvwList.VirtualListSize = runsuiteeditor.TestList.Count;
                IsSaved = false;
            }
            catch { }
		}

		private void mnuDisableTest_Click(object sender, EventArgs e)
		{
			DisAbleTestsItem(null, null);
		}
		#endregion
		
		/// <summary>
		/// The list is owner-drawn, but every part is drawn by the system, so the per-subitem
		/// colours from RetriveVirtualItem apply.
		/// </summary>
		private void lvwList_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			e.DrawDefault = true;
		}

		#region New
		/// <summary>
		/// The save question is skipped only when skipSavePrompt is set and the suite is empty;
		/// answering No drops the changes. The old file name is released to the owner before an
		/// empty suite replaces it.
		/// </summary>
		private void btnNew_Click(object sender, EventArgs e)
		{
            if (!skipSavePrompt || runsuiteeditor.TestList.Count > 0)
            {
                if (!IsSaved)
                {
                    DialogResult res = MessageBox.Show("Save the current run suite ?", Routines.GetProductTitle(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (res == DialogResult.Yes)
                    {
                        btnSave_Click(null, null);
                        // A save that did not happen (dialog cancelled) keeps the current suite.
                        if (!IsSaved) return;
                    }
                    else if (res == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }
            if (!string.IsNullOrEmpty(runsuiteeditor.FileName))
            {
                RemoveFromCollectionEvent(runsuiteeditor.FileName);
            }

            runsuiteeditor = new TARunSuite();

            IsSaved = false;
            skipSavePrompt = false;
            // The drag helper must follow the new suite.
            dragdrophelper.rnst = runsuiteeditor;
            ChangeTitle();

            // Dropping the size to 0 and pumping messages clears the rows the list holds before
            // the new count is set.
            this.lvwList.VirtualListSize = 0;
            TestSelected();
            Application.DoEvents();
            this.lvwList.VirtualListSize = runsuiteeditor.TestList.Count;
		}

		private void mnuNew_Click(object sender, EventArgs e)
		{
			btnNew_Click(null, null);
		}
		#endregion

		/// <summary>
		/// Ctrl+A selects every row by index, and Delete removes the selection; any other key
		/// returns without action.
		/// </summary>
		private void lvwList_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Modifiers == Keys.Control)
			{
				if (e.KeyCode == Keys.A)
				{
					for (int index = 0; index < lvwList.Items.Count; index++)
					{
						lvwList.SelectedIndices.Add(index);
					}
				}
			}
			if (e.KeyCode != Keys.Delete)
			{
				return;
			}
			RemoveTestItem(null, null);
		}

		/// <summary>
		/// Opens the row menu at the cursor, the same menu the list shows on right click.
		/// </summary>
		private void btnOptions_Click(object sender, EventArgs e)
		{
			contentMenu.Show(Control.MousePosition.X, Control.MousePosition.Y);
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			mnuEditTest_Click(null, null);
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			RemoveTestItem(null, null);
		}

		/// <summary>
		/// Clicking the search picture reveals the hidden find box and gives it focus.
		/// </summary>
		private void imgBrowse_Click(object sender, EventArgs e)
		{
			txtFind.Visible = true;
			txtFind.Focus();
		}

		/// <summary>
		/// Leaving the find box clears the search state and hides the box again.
		/// </summary>
		private void txtFind_Leave(object sender, EventArgs e)
		{
			try
			{
				ResetSearch();
				txtFind.Visible = false;
			}
			catch
			{ }
		}
		
		#region Open
		/// <summary>
		/// Asks to save under the same rule as btnNew_Click, then releases the current file name to
		/// the owner.
		/// </summary>
		private void mnuopen_Click(object sender, EventArgs e)
		{
            if (!skipSavePrompt || runsuiteeditor.TestList.Count > 0)
            {
                if (!IsSaved)
                {
                    DialogResult res = MessageBox.Show("Save the current run suite ?", Routines.GetProductTitle(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (res == DialogResult.Yes)
                    {
                        btnSave_Click(null, null);
                        // A save that did not happen (dialog cancelled) keeps the current suite.
                        if (!IsSaved) return;
                    }
                    else if (res == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }
            if (!string.IsNullOrEmpty(runsuiteeditor.FileName))
            {
                RemoveFromCollectionEvent(runsuiteeditor.FileName);
            }

            // Only names ending in the run-suite extension, matched case-sensitively, are opened.
            // FileName is cleared before ShowDialog, so a cancelled dialog leaves it empty and
            // nothing loads.
            this.openFileDialog1.Filter = "Run Suite (" + EnvironmentVariables.EXT_TASKLIST + ")|*" + EnvironmentVariables.EXT_TASKLIST;
            // The dialog falls back to the application folder when the suites folder is missing.
            if (Directory.Exists(Path.Combine(runsuiteeditor.TestingAnywherePath, Routines.GetProductName(false), AppResources.AppStrings.RunSuitesFolderName)))
            {
                this.openFileDialog1.InitialDirectory = Path.Combine(runsuiteeditor.TestingAnywherePath, Routines.GetProductName(false), AppResources.AppStrings.RunSuitesFolderName);
            }
            else
            {
                this.openFileDialog1.InitialDirectory = runsuiteeditor.TestingAnywherePath;
            }
            this.openFileDialog1.FileName = string.Empty;
            this.openFileDialog1.ShowDialog();
            if (!string.IsNullOrEmpty(openFileDialog1.FileName) && openFileDialog1.FileName.EndsWith(EnvironmentVariables.EXT_TASKLIST))
            {
                OpenRunSuite(openFileDialog1.FileName);
            }
		}

		/// <summary>
		/// Shows the suite at path in place of the current one, saved. The Open menu and
		/// RunSuiteManager open a suite through this.
		/// </summary>
		internal void OpenRunSuite(string path)
		{
            runsuiteeditor = new TARunSuite(path);
            IsSaved = true;
            skipSavePrompt = false;
            dragdrophelper.rnst = runsuiteeditor;
            ChangeTitle();
            // Same size reset as in btnNew_Click, so no row of the old suite is reused.
            this.lvwList.VirtualListSize = 0;
            TestSelected();
            Application.DoEvents();
            this.lvwList.VirtualListSize = runsuiteeditor.TestList.Count;
		}
		#endregion
		
		#region MoveUp
		/// <summary>
		/// Only SelectedIndices[0] moves, and the selection follows it to its new place. The menus
		/// disable Move Up on the first row, where index - 1 would be -1.
		/// </summary>
		private void MoveUp(object sender, EventArgs e)
		{
            if (lvwList.SelectedIndices.Count > 0)
            {
                int index = lvwList.SelectedIndices[0];
                runsuiteeditor.MoveUp(index);
                IsSaved = false;

                lvwList.SelectedIndices.Clear();
                if (lvwList.Items.Count > index - 1)
                {
                    lvwList.Items[index - 1].Selected = true;
                    lvwList.Items[index - 1].Focused = true;
                }
                else
                {
                    lvwList.Items[index].Selected = true;
                    lvwList.Items[index].Focused = true;
                }
            }
		}
		#endregion
		
		#region Down
		/// <summary>
		/// Only the first selected row moves; if it was already last, the selection stays on it.
		/// </summary>
		private void MoveDown(object sender, EventArgs e)
		{
            if (lvwList.SelectedIndices.Count > 0)
            {
                int index = lvwList.SelectedIndices[0];
                runsuiteeditor.MoveDown(index);
                IsSaved = false;
                lvwList.SelectedIndices.Clear();
                if (lvwList.Items.Count > index + 1)
                {
                    lvwList.Items[index + 1].Selected = true;
                    lvwList.Items[index + 1].Focused = true;
                }
                else
                {
                    lvwList.Items[index].Selected = true;
                    lvwList.Items[index].Focused = true;
                }
            }
		}
		#endregion
		
		#region Events
		#region Save
		private void mnuSave_Click(object sender, EventArgs e)
		{
			btnSave_Click(null, null);
		}
		private void mnuSaveAs_Click(object sender, EventArgs e)
		{
			SaveRunSuite(true);
		}
		#endregion

		#region Run
		private void mnuRun_Click(object sender, EventArgs e)
		{
			btnRun_Click(null, null);
		}

		/// <summary>
		/// Runs the suite held in memory; IsSaved enables Run only while the suite is saved.
		/// </summary>
		private void btnRun_Click(object sender, EventArgs e)
		{
			runsuiteeditor.Run();
		}
		#endregion
		
		#region ExitApp
		private void menuExitApp_Click(object sender, EventArgs e)
		{
			// FormClosing asks to save, so asking here as well would ask twice.
			Close();
		}

        /// <summary>
        /// A saved or empty suite may close. Otherwise Yes saves and closes only if the save
        /// happened, No closes without saving, and Cancel or a dialog closed any other way keeps
        /// the window open. An exception also keeps it open.
        /// </summary>
        private bool IfApplicationCanClose()
        {
            try
            {
                if (IsSaved)
                {
                    return true;
                }

                DialogResult res;

                if (runsuiteeditor.TestList.Count > 0)
                {
                    res = MessageBox.Show("Save the current run suite ?", Routines.GetProductTitle(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (res == DialogResult.Yes)
                    {
                        btnSave_Click(null, null);
                        return IsSaved;
                    }
                    else if (res == DialogResult.No)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
		#endregion

		#region FormClosing
		/// <summary>
		/// Clears the search, then asks IfApplicationCanClose. When the window closes, it releases
		/// the file name to the owner and detaches the static options handler before dropping the
		/// suite.
		/// </summary>
		private void frmRunSuiteEditor_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
            {
                ResetSearch();

                if (!IfApplicationCanClose())
                {
                    e.Cancel = true;
                }
                else
                {
                    if (RemoveFromCollectionEvent != null) RemoveFromCollectionEvent(runsuiteeditor.FileName);
                    frmOptions.EnableHPQC -= new frmOptions.HPQCEnableDelegate(ToggleHPQC);
                    // The list asks for no row of the suite let go below while the window goes.
                    this.lvwList.VirtualListSize = 0;
                    runsuiteeditor = null;
                    GC.Collect();
                    e.Cancel = false;
                }
			}
			catch
			{}
		}
		#endregion

		/// <summary>
		/// Adds the double-clicked node's file as a test. With no selection it goes to the end, and
		/// addrunitemotfst is the old count, which is the new row's index. Otherwise it goes after
		/// the last entry of SelectedIndices: with 5 rows and that entry 3, position 4 is below 5,
		/// so the test is inserted at 4; with that entry 4 it is added at the end. On success the
		/// new row is selected and the suite marked unsaved.
		/// </summary>
		private void dirView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                string errorinitem = string.Empty;
                int addrunitemotfst = 0;
                if (lvwList.SelectedIndices.Count <= 0)
                {
                    errorinitem = runsuiteeditor.Add(runsuiteeditor.GetTestInfo(e.Node.FullPath, true));
                    addrunitemotfst = lvwList.Items.Count;
                }
                else if (lvwList.Items.Count == 0 || lvwList.SelectedIndices.Count == 0 || (lvwList.SelectedIndices.Count > 0 && lvwList.SelectedIndices[lvwList.SelectedIndices.Count - 1] > lvwList.Items.Count))
                {
                    errorinitem = runsuiteeditor.Add(runsuiteeditor.GetTestInfo(e.Node.FullPath, true));
                }
                else
                {
                    addrunitemotfst = lvwList.SelectedIndices[lvwList.SelectedIndices.Count - 1] + 1;
                    if (addrunitemotfst < lvwList.Items.Count)
                    {
                        errorinitem = runsuiteeditor.Insert(addrunitemotfst, runsuiteeditor.GetTestInfo(e.Node.FullPath, true));
                    }
                    else
                    {
                        errorinitem = runsuiteeditor.Add(runsuiteeditor.GetTestInfo(e.Node.FullPath, true));
                    }
                }
                if (string.IsNullOrEmpty(errorinitem))
                {
                    lblSelectTestMessage.Visible = false;
                    lblCountItems.Visible = true;
                    lblLoadingRunsuite.Visible = true;
                    // The size must be set before selecting, or the new index would be out of
                    // range.
                    lvwList.VirtualListSize = runsuiteeditor.TestList.Count;
                    lvwList.SelectedIndices.Clear();
                    if (lvwList.Items.Count > addrunitemotfst)
                    {
                        lvwList.Items[addrunitemotfst].Selected = true;
                    }
                    IsSaved = false;
                }
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Adds a childless node's files on its first selection and expands it. It is queued with
        /// BeginInvoke so it runs after the selection event ends.
        /// </summary>
        private void dirView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            MethodInvoker showtestfiles = delegate
            {
                if (e.Node.Nodes.Count <= 0)
                {
                    AddChatsToTree(e.Node);
                }
                e.Node.Expand();
            };
            this.BeginInvoke(showtestfiles);
        }

        /// <summary>
        /// Recursively adds each subfolder except the one named BaseVariables, each with its task
        /// files, resolving FullPath against the application folder. A missing folder ends that
        /// branch.
        /// </summary>
        private void BuildTree(System.Windows.Forms.TreeNode tn)
        {
            if (!Directory.Exists(Path.Combine(Routines.GetApplicationPath(), tn.FullPath))) return;
            string ApplicationPath = Routines.GetApplicationPath();
            string[] direc = Directory.GetDirectories(Path.Combine(ApplicationPath, tn.FullPath));
            foreach (string directory in direc)
            {
                // The comparison is exact text, so only a path that matches this one exactly is
                // left out.
                if (directory != Path.Combine(ApplicationPath, tn.FullPath, "BaseVariables"))
                {
                    TreeNode tnnew = new TreeNode(Path.GetFileName(directory));
                    tnnew.ImageIndex = 0;
                    tnnew.SelectedImageIndex = 0;
                    tn.Nodes.Add(tnnew);
                    BuildTree(tnnew);
                    AddChatsToTree(tnnew);
                }
            }
        }

        /// <summary>
        /// Only task files are listed, matched case-sensitively. A repeat call on the same node
        /// adds duplicates, so callers check Nodes.Count first.
        /// </summary>
        private void AddChatsToTree(System.Windows.Forms.TreeNode tn)
        {
            if (!Directory.Exists(Path.Combine(Routines.GetApplicationPath(), tn.FullPath))) return;
            string[] file = Directory.GetFiles(Path.Combine(Routines.GetApplicationPath(), tn.FullPath));
            foreach (string filename in file)
            {
                if (filename.EndsWith(EnvironmentVariables.EXT_TASKFILE))
                {
                    TreeNode tnnew = new TreeNode(Path.GetFileName(filename));
                    tnnew.ImageIndex = 1;
                    tnnew.SelectedImageIndex = 1;
                    tn.Nodes.Add(tnnew);
                }
            }
        }

		void ContentMenuPopup(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ToolstripmenuVisible();
		}

		#region ToolstripmenuVisible()
		/// <summary>
		/// Sets the Edit menu and the row menu together. With no selection, everything is off. With
		/// a selection, everything is on, then Enable or Disable follows the first selected test's
		/// state, Move Up is off on the first row and Move Down off on the last. Only
		/// SelectedIndices[0] is checked, matching what MoveUp and MoveDown move.
		/// </summary>
		private void ToolstripmenuVisible()
		{
            try
            {
                // An empty list or an empty selection turns off every row-menu item and the Edit
                // menu's test items.
                if (lvwList.Items.Count <= 0 || lvwList.SelectedIndices.Count <= 0)
                {
                    foreach (ToolStripItem item in contentMenu.Items)
                    {
                        item.Enabled = false;
                    }
                    mnuEditTest.Enabled = false;
                    mnuRemoveTest.Enabled = false;
                    mnuEnableTest.Enabled = false;
                    mnuDisableTest.Enabled = false;
                    mnuMoveDown.Enabled = false;
                    mnuMoveUp.Enabled = false;
                }
                if (lvwList.SelectedIndices.Count > 0)
                {
                    foreach (ToolStripItem item in contentMenu.Items)
                    {
                        item.Enabled = true;
                    }
                    mnuEditTest.Enabled = true;
                    mnuRemoveTest.Enabled = true;
                    mnuEnableTest.Enabled = true;
                    mnuDisableTest.Enabled = true;
                    mnuMoveDown.Enabled = true;
                    mnuMoveUp.Enabled = true;
                    if (runsuiteeditor.TestList[lvwList.SelectedIndices[0]].Enabled)
                    {
                        mnuEnableTest.Enabled = false;
                        cmnuEnable.Enabled = false;
                        mnuDisableTest.Enabled = true;
                        cmnuDisable.Enabled = true;
                    }
                    else if (!runsuiteeditor.TestList[lvwList.SelectedIndices[0]].Enabled)
                    {
                        mnuEnableTest.Enabled = true;
                        cmnuEnable.Enabled = true;
                        mnuDisableTest.Enabled = false;
                        cmnuDisable.Enabled = false;
                    }
                    if (lvwList.SelectedIndices[0] == 0)
                    {
                        cmnuMoveUp.Enabled = false;
                        mnuMoveUp.Enabled = false;
                    }
                    else
                    {
                        cmnuMoveUp.Enabled = true;
                        mnuMoveUp.Enabled = true;
                    }
                    if (lvwList.SelectedIndices[0] == lvwList.Items.Count - 1)
                    {
                        cmnuMoveDown.Enabled = false;
                        mnuMoveDown.Enabled = false;
                    }
                    else
                    {
                        cmnuMoveDown.Enabled = true;
                        mnuMoveDown.Enabled = true;
                    }
                }
            }
            catch { }
		}
		#endregion

		private void mnuEdit_DropDownOpening(object sender, EventArgs e)
		{
			ToolstripmenuVisible();
		}

        /// <summary>
        /// The tree raises this repeatedly during a drag; each call queues one label update.
        /// </summary>
        private void dirView_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            MethodInvoker start = null;
            try
            {
                Application.DoEvents();
                if(start == null)start = new MethodInvoker(ShowFrmStart);
                this.BeginInvoke(start);
            }
            catch { }
        }
        /// <summary>
        /// Labels a list drag with the dragged rows' texts.
        /// </summary>
        private void listVList_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            MethodInvoker start = null;
            try
            {
               if (start == null) start = new MethodInvoker(StopTimerFrmStart);
                this.Invoke(start);
            }
            catch { }
        }

        /// <summary>
        /// Keeps intListItems in step with keyboard selection, as lvwList_MouseClick does for the
        /// mouse.
        /// </summary>
        private void listVList_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                intListItems.Clear();
                for (int index = 0; index < lvwList.SelectedIndices.Count; index++)
                {
                    intListItems.Add(lvwList.SelectedIndices[index]);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Enter searches down unless Up is checked; Shift+Enter, or Enter with Up checked,
        /// searches up; Escape closes the box. Invalidate repaints so the yellow match row shows.
        /// </summary>
        private void txtFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && e.Modifiers == 0 && !mnuVDirectionUp.Checked)
            {
                ReadValueFromTxtBoxLeft();
            }
            else if (e.KeyCode == Keys.Enter && e.Modifiers == Keys.Shift || (e.KeyCode == Keys.Enter && mnuVDirectionUp.Checked))
            {
                ReadValueFromTxtBoxRight();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                txtFind_Leave(null, null);
            }

            lvwList.Invalidate();
        }

        /// <summary>
        /// When turning from up to down, CurrentRecord moves 2 forward. An up match at row 5 left
        /// it at 4, so the down search resumes at 6, just past the match.
        /// </summary>
        private void ReadValueFromTxtBoxLeft()
        {
            try
            {
                if (endRecord.Direction == FindDirection.Up)
                {
                    endRecord.CurrentRecord = endRecord.CurrentRecord + 2;
                }
                endRecord.Direction = FindDirection.Down;
                DoSearch();
            }
            catch (Exception)
            {              
            }
        }

        /// <summary>
        /// Does nothing when the box is empty. On a virtual list, FindItemWithText raises
        /// SearchForVirtualItem, where SearchRecords does the real walk; the returned item is not
        /// used.
        /// </summary>
        private void DoSearch()
        {
            try
            {
                if (this.txtFind.Text == string.Empty) return;
                endRecord.Matchcase = mnuVMatchcase.Checked;
                lvwList.FindItemWithText(this.txtFind.Text);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Mirror of the down case: a down match at row 5 left CurrentRecord at 6, so subtracting 2
        /// resumes the up search at 4.
        /// </summary>
        private void ReadValueFromTxtBoxRight()
        {
            try
            {
                if (endRecord.Direction == FindDirection.Down)
                {
                    endRecord.CurrentRecord = endRecord.CurrentRecord - 2;
                }
                endRecord.Direction = FindDirection.Up;
                DoSearch();
            }
            catch (Exception)
            {
            }
        }

        private void lvwList_SearchForVirtualItem(object sender, SearchForVirtualItemEventArgs e)
        {
            try
            {
                SearchRecords();                
            }
            catch
            {
            }
        }

        /// <summary>
        /// Walks the rows from CurrentRecord in the set direction and compares the test column's
        /// text under the state's case rule. A match records the row, moves CurrentRecord past it
        /// and scrolls to it. If nothing matches before the end, a wrap pass checks the rows
        /// between findnstart and where the search began. If that fails too, a not-found message
        /// resets the state.
        /// </summary>
        private void SearchRecords()
        {
            try
            {
                // Searches run only while the find box is showing.
                if (this.txtFind.Visible == false) return;
                if (endRecord.Direction == FindDirection.Down)
                {
                    if (endRecord.CurrentRecord == -1)
                    {
                        endRecord.ExitRecord(-1);
                        endRecord.CurrentRecord = 0;
                        // With All checked, a fresh down search starts at row 0; with Down
                        // checked, it starts at the first selected row.
                        if (!mnuVDirectionEnd.Checked && this.mnuVDirectionDown.Checked && lvwList.SelectedIndices.Count > 0) endRecord.CurrentRecord = lvwList.SelectedIndices[0];
                        endDirection = endRecord.CurrentRecord;
                    }
                    if (endRecord.CurrentRecord == runsuiteeditor.TestList.Count)
                        endRecord.RoundTrip(false);

                    for (int i = endRecord.CurrentRecord; i < runsuiteeditor.TestList.Count; i++)
                    {
                        // Reading Items[i] raises RetrieveVirtualItem for that row, so the
                        // compared text is the built "Testfile:... -> testcase:..." string.
                        if (endRecord.CaseBasedOrIndependentSearch(this.txtFind.Text, lvwList.Items[i].SubItems[1].Text))
                        {
                            endRecord.ExitRecord(i);
                            // The next down search resumes after the match: a match at row 3 sets
                            // CurrentRecord to 4.
                            endRecord.CurrentRecord = i + 1;
                            endRecord.RoundTrip(true);
                            lvwList.Items[i].EnsureVisible();
                            lvwList.Items[i].SubItems[1].ForeColor = Color.Black;
                            break;
                        }
                        else
                            endRecord.RoundTrip(false);
                    }

                    if (!endRecord.MatchStatus)
                    {
                        // Wrap pass over the rows before the starting row. findnstart advances
                        // with each row, so a later search continues from where this pass stopped.
                        for (int i = findnstart; i < endDirection; i++)
                        {
                            findnstart++;
                            if (endRecord.CaseBasedOrIndependentSearch(this.txtFind.Text, lvwList.Items[i].SubItems[1].Text))
                            {
                                endRecord.ExitRecord(i);
                                endRecord.RoundTrip(true);
                                lvwList.Items[i].EnsureVisible();
                                lvwList.Items[i].SubItems[1].ForeColor = Color.Black;
                                break;
                            }
                            else
                                endRecord.RoundTrip(false);
                        }
                    }
                    // Still no match: the next search resumes at row 0, and the list scrolls to
                    // the top.
                    if (!endRecord.MatchStatus)
                    {
                        endRecord.CurrentRecord = 0;
                        lvwList.Items[endRecord.CurrentRecord].EnsureVisible();
                        lvwList.Items[endRecord.CurrentRecord].SubItems[1].ForeColor = Color.Black;
                    }
                }
                else if (endRecord.Direction == FindDirection.Up)
                {
                    // An up search starts afresh after -1, or once a down walk has run past the
                    // end. It starts from the selected row if there is one, else from the last
                    // row.
                    if (endRecord.CurrentRecord == -1 || endRecord.CurrentRecord == runsuiteeditor.TestList.Count)
                    {
                        endRecord.ExitRecord(-1);
                        endRecord.CurrentRecord = runsuiteeditor.TestList.Count - 1;
                        if (lvwList.SelectedIndices.Count > 0) endRecord.CurrentRecord = lvwList.SelectedIndices[0];
                        endDirection = endRecord.CurrentRecord;
                        findnstart = runsuiteeditor.TestList.Count - 1;
                    }
                    if (endRecord.CurrentRecord == -2)
                        endRecord.RoundTrip(false);
                    for (int i = endRecord.CurrentRecord; i >= 0; i--)
                    {
                        if (endRecord.CaseBasedOrIndependentSearch(this.txtFind.Text, lvwList.Items[i].SubItems[1].Text))
                        {
                            endRecord.ExitRecord(i);
                            if (endRecord.CurrentRecord == 0)
                                endRecord.CurrentRecord = i - 2;
                            else
                                endRecord.CurrentRecord = i - 1;
                            endRecord.RoundTrip(true);
                            lvwList.Items[i].EnsureVisible();
                            lvwList.Items[i].SubItems[1].ForeColor = Color.Black;
                            break;
                        }
                        else
                            endRecord.RoundTrip(false);
                    }
                    if (!endRecord.MatchStatus)
                    {
                        // Wrap pass for up: from findnstart, first set to the last row, down to
                        // just above the starting row.
                        for (int i = findnstart; i > endDirection; i--)
                        {
                            findnstart--;
                            if (endRecord.CaseBasedOrIndependentSearch(this.txtFind.Text, lvwList.Items[i].SubItems[1].Text))
                            {
                                endRecord.ExitRecord(i);
                                endRecord.RoundTrip(true);
                                lvwList.Items[i].EnsureVisible();
                                lvwList.Items[i].SubItems[1].ForeColor = Color.Black;
                                break;
                            }
                            else
                                endRecord.RoundTrip(false);
                        }
                    }
                    // Still no match: the next up search resumes from the last row.
                    if (!endRecord.MatchStatus)
                    {
                        endRecord.CurrentRecord = runsuiteeditor.TestList.Count - 1;
                        lvwList.Items[endRecord.CurrentRecord].EnsureVisible();
                        lvwList.Items[endRecord.CurrentRecord].SubItems[1].ForeColor = Color.Black;
                    }
                }
                // Both passes failed: the user is told, and the next search starts from scratch.
                if (!endRecord.MatchStatus)
                {
                    MessageBox.Show("String(s) not found!", Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    endRecord.CurrentRecord = -1;
                    findnstart = 0;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Opens the search options menu at the click point on the picture.
        /// </summary>
        private void imgNode_MouseClick(object sender, MouseEventArgs e)
        {
            searchMenu.Show((Control)sender, new Point(e.X, e.Y));
        }

        /// <summary>
        /// Clearing the box resets the search, so the next Enter starts from scratch.
        /// </summary>
        private void txtFind_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.txtFind.Text == string.Empty)
            {
                ResetSearch();
            }
        }

        /// <summary>
        /// Clears the found row and puts CurrentRecord back to -1, which the next search treats as
        /// a fresh start. It then repaints the window and sets VirtualListSize from the suite's
        /// count.
        /// </summary>
        private void ResetSearch()
        {
            try
            {
                endRecord.ExitRecord(-1);
                endRecord.CurrentRecord = -1;
                endRecord.Reset();
                this.Refresh();
                lvwList.VirtualListSize = runsuiteeditor.TestList.Count;
            }
            catch 
            {
            }
        }
		
		/// <summary>
		/// Menu entry point for MoveUp.
		/// </summary>
		void MenuItemUpClick(object sender, EventArgs e)
		{
			MoveUp(null, null);
		}
		
		/// <summary>
		/// Menu entry point for MoveDown.
		/// </summary>
		void MenuItemDownClick(object sender, EventArgs e)
		{
			MoveDown(null, null);
		}
		
		void ToolStripMenuItemWikiClick(object sender, EventArgs e)
		{
			Process.Start("https://docs.vendor.example/wiki/Run-Suite");
		}
		
		/// <summary>
		/// Opens help topic 5150, the same index headerPanel uses for its rounded help.
		/// </summary>
		void ToolStripMenuItemHelpClick(object sender, EventArgs e)
		{
			Routines.ShowHelp(5150, false);
		}
		#region SetValuesToWriteSysLog
		/// <summary>
		/// Writes one system-log entry for a saved suite. The sub-category is edited or created
		/// according to IsModified, and the description joins the main type (chosen from the file's
		/// extension), the modified or created word, a comma separator and the path text from
		/// SetFileNameAndPath. Failures go to the file-operations log and are not rethrown.
		/// </summary>
		public void SetValuesToWriteSysLog(string FullPath,string Desc,bool IsModified)
		{
            try
            {
                LogXml log = new LogXml();
                string strDescValue = string.Empty;
                log.SetDateTime();
                if (IsModified)
                    log.SysLogSubC = Convert.ToInt32(SysLogSubCat.RunSuiteEdited);
                else
                    log.SysLogSubC = Convert.ToInt32(SysLogSubCat.RunSuiteCreated);

                string SubCatDesc = log.SetFileNameAndPath(FullPath, string.Empty);
                string MainCatDesc = log.SetSysLogMainType(Path.GetExtension(log.FileRelPath).Trim().ToLower());
                if (IsModified)
                    strDescValue = MainCatDesc + log.ModifyC + log.CommaC + SubCatDesc;
                else
                    strDescValue = MainCatDesc + log.CreatedC + log.CommaC + SubCatDesc;
                log.Description = strDescValue;
                log.WriteToSystemLog();
            }
            catch (Exception Ex)
            {
                Log.Write(Log.Modules.FileOperations, Log.LogTypes.ERROR, "frmRunSuiteEditor :: SaveRunSuiteWriteSysLog", string.Empty, Ex);
            }
		}
		#endregion
		
		/// <summary>
		/// Double-click edits the selected tests, like the Edit menu.
		/// </summary>
		void lvwList_MouseDoubleClick(object sender, MouseEventArgs e)
		{
            mnuEditTest_Click(null, null);
		}

		#region SearchEnd(RunSuite)
		/// <summary>
		/// Makes the three direction items act as a radio group; All leaves endRecord's direction
		/// and position as they were.
		/// </summary>
		private void SearchEnd(object sender, EventArgs e)
		{
			mnuVDirectionEnd.Checked= true;
			mnuVDirectionUp.Checked = false;
            mnuVDirectionDown.Checked = false;
		}
        #endregion

        #region SearchDirection(RunSuite)
        /// <summary>
        /// Turning to Up moves CurrentRecord back 2 so an up search resumes above the last down
        /// match: a match at 5 left 6, which gives 4. The move is skipped when the result would be
        /// 0 or less.
        /// </summary>
        private void SearchDirectionUp(object sender, EventArgs e)
        {
            mnuVDirectionEnd.Checked = false;
            mnuVDirectionUp.Checked=true;
			mnuVDirectionDown.Checked = false;
			endRecord.Direction = FindDirection.Up;
			if(endRecord.CurrentRecord-2>0)
			{
				endRecord.CurrentRecord = endRecord.CurrentRecord-2;
			}
        }

        /// <summary>
        /// Turning to Down moves CurrentRecord forward 2, but only while the result stays below the
        /// row count.
        /// </summary>
        private void SearchDirectionDown(object sender, EventArgs e)
        {
            mnuVDirectionEnd.Checked = false;
            mnuVDirectionUp.Checked = false;
			mnuVDirectionDown.Checked = true;
			endRecord.Direction = FindDirection.Down;
			if(endRecord.CurrentRecord+2 < lvwList.Items.Count)
			{
				endRecord.CurrentRecord = endRecord.CurrentRecord+2;
			}
        }
        #endregion

        /// <summary>
        /// Opens or closes the side panel: column 2 switches between 0 and 307 pixels and the
        /// handle swaps images. Nothing happens unless the feature is enabled. Layout is suspended
        /// so the column and image change in one pass.
        /// </summary>
        private void imgHPQC_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    this.SuspendLayout();
                    if (IsHPQCEnabled)
                    {
                        if (hpqcviewer.IsVisible)
                        {
                            tableLayoutPanel1.ColumnStyles[2].SizeType = System.Windows.Forms.SizeType.Absolute;
                            tableLayoutPanel1.ColumnStyles[2].Width = 0f;
                            imgHPQC.Image = imgPanelClose;
                            hpqcviewer.IsVisible = false;
                        }
                        else
                        {
                            tableLayoutPanel1.ColumnStyles[2].SizeType = System.Windows.Forms.SizeType.Absolute;
                            tableLayoutPanel1.ColumnStyles[2].Width = 307f;
                            imgHPQC.Image = imgPanelOpen;
                            hpqcviewer.IsVisible = true;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// A failure to build the connection object at load is reported once, after the window
        /// first shows, and the viewer is then disabled.
        /// </summary>
        private void frmRunSuiteEditor_Shown(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(hpqcConnectionMessage))
            {
                hpqcConnectionMessage = string.Empty;
                MessageBox.Show("Unable to connect to HPQC. Please check the HPQC settings.", Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                hpqcviewer.Enabled = false;
            }
        }

        /// <summary>
        /// The same report for a failure from the options window. It appears on the next
        /// activation, and both flags are cleared so it shows only once.
        /// </summary>
        private void frmRunSuiteEditor_Activated(object sender, EventArgs e)
        {
            if (hpqcMessagePending && !string.IsNullOrEmpty(hpqcConnectionMessage))
            {
                hpqcMessagePending = false;
                hpqcConnectionMessage = string.Empty;
                MessageBox.Show("Unable to connect to HPQC. Please check the HPQC settings.", Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                hpqcviewer.Enabled = false;
            }
        }

        private void pbRunSuiteLink_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/index.php?option=com_content&view=article&id=48&Itemid=55");
        }
		#endregion

        /// <summary>
        /// Shows the drag label with the selected tree node's text, 10 pixels right of the cursor;
        /// with no node selected it hides and clears the label.
        /// </summary>
        void ShowFrmStart()
        {
            frmitemDrag.Visible = true;
            frmitemDrag.BringToFront();
            if (dirView.SelectedNode == null)
            {
                frmitemDrag.Visible = false;
                frmitemDrag.LabelText = string.Empty;
                return;
            }
            frmitemDrag.LabelText = dirView.SelectedNode.Text;
            loc = Cursor.Position;
            loc.X = loc.X + 10;
            frmitemDrag.Location = loc;
            Application.DoEvents();
        }

        /// <summary>
        /// Labels a list drag with the selected rows' test texts joined by " , ": rows A and B give
        /// "A , B", and with no rows the label is blank. The label is placed at loc, which DragOver
        /// sets.
        /// </summary>
        void StopTimerFrmStart()
        {
            string strlabeltext = string.Empty;

            if (intListItems.Count == 1)
            {
                strlabeltext = lvwList.Items[intListItems[0]].SubItems[1].Text;
            }
            else if (intListItems.Count > 1)
            {
                for (int index = 0; index < intListItems.Count; index++)
                {
                    if (index < intListItems.Count - 1)
                    {
                        strlabeltext = strlabeltext + lvwList.Items[intListItems[index]].SubItems[1].Text + " , ";
                    }
                    else
                    {
                        strlabeltext = strlabeltext + lvwList.Items[intListItems[index]].SubItems[1].Text;
                    }
                }
            }
            frmitemDrag.LabelText = strlabeltext;
            frmitemDrag.Location = loc;
            frmitemDrag.Visible = true;
            frmitemDrag.BringToFront();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. tableLayoutPanel1 has three columns: the list, the 20-pixel panel
        /// handle imgHPQC, and a 307-pixel column where ConnectToHPQC docks the viewer; Load and
        /// ToggleHPQC resize columns 1 and 2 at run time. The menu, button, list and tree events
        /// are wired here, and lvwList is set to virtual, owner-drawn mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRunSuiteEditor));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRun = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditTest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRemoveTest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEnableTest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDisableTest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpTopics = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOnlineLink = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWikiLink = new System.Windows.Forms.ToolStripMenuItem();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.pnlLeft = new TA.CustomControls.AAPanel();
            this.lineLeft = new TA.CustomControls.AALineControl();
            this.pnlTree = new TA.CustomControls.AAPanel();
            this.dirView = new DirectoryViewControl(this.components);
            this.AAImageList = new System.Windows.Forms.ImageList(this.components);
            this.backgroundWorkerHPQCConnect = new System.ComponentModel.BackgroundWorker();
            this.lblContents = new TA.CustomControls.AALabel();
            this.pnlRight = new TA.CustomControls.AAPanel();
            this.splitRight = new System.Windows.Forms.SplitContainer();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnEdit = new TA.CustomControls.AACommandButton();
            this.btnOptions = new TA.CustomControls.AACommandButton();
            this.btnRemove = new TA.CustomControls.AACommandButton();
            this.lblRunSuite = new TA.CustomControls.AALabel();
            this.pnlList = new TA.CustomControls.AAPanel();
            this.splitList = new System.Windows.Forms.SplitContainer();
            this.imgNode = new System.Windows.Forms.PictureBox();
            this.imgBrowse = new System.Windows.Forms.PictureBox();
            this.txtFind = new TA.CustomControls.AATextBox();
            this.lblLoadingRunsuite = new TA.CustomControls.AALabel();
            this.lblCountItems = new TA.CustomControls.AALabel();
            this.lblSelectTestMessage = new TA.CustomControls.AALabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lvwList = new TA.CustomControls.AAListView();
            this.colNumber = new System.Windows.Forms.ColumnHeader();
            this.colTest = new System.Windows.Forms.ColumnHeader();
            this.contentMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.imgHPQC = new System.Windows.Forms.PictureBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.searchMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuVMatchcase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVWholeWord = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mnuVDirectionEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVDirectionUp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVDirectionDown = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlToolbar = new TA.CustomControls.AAPanel();
            this.btnNew = new TA.CustomControls.AACommandButton();
            this.btnSave = new TA.CustomControls.AACommandButton();
            this.btnRun = new TA.CustomControls.AACommandButton();
            this.pnlBottomLine = new System.Windows.Forms.Panel();
            this.pnlBottomLineLight = new System.Windows.Forms.Panel();
            this.pnlBottomLineDark = new System.Windows.Forms.Panel();
            this.pnlTopLine = new System.Windows.Forms.Panel();
            this.pnlTopLineLight = new System.Windows.Forms.Panel();
            this.pnlTopLineDark = new System.Windows.Forms.Panel();
            this.headerPanel = new TA.CustomControls.AAHeaderPanel();
            this.tsStatusBar = new System.Windows.Forms.StatusStrip();
            this.tsSlblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip.SuspendLayout();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlTree.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.splitRight.Panel1.SuspendLayout();
            this.splitRight.Panel2.SuspendLayout();
            this.splitRight.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlList.SuspendLayout();
            this.splitList.Panel1.SuspendLayout();
            this.splitList.Panel2.SuspendLayout();
            this.splitList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgBrowse)).BeginInit();
            this.imgBrowse.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.contentMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgHPQC)).BeginInit();
            this.searchMenu.SuspendLayout();
            this.pnlToolbar.SuspendLayout();
            this.pnlBottomLine.SuspendLayout();
            this.pnlTopLine.SuspendLayout();
            this.tsStatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.AutoSize = false;
            this.menuStrip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip.Size = new System.Drawing.Size(937, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuOpen,
            this.mnuFileSeparator1,
            this.mnuSave,
            this.mnuSaveAs,
            this.mnuFileSeparator2,
            this.mnuRun,
            this.mnuFileSeparator3,
            this.mnuExit});
            this.mnuFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(35, 20);
            this.mnuFile.Text = "&File";
            // 
            // mnuNew
            // 
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Size = new System.Drawing.Size(152, 22);
            this.mnuNew.Text = "&New";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Size = new System.Drawing.Size(152, 22);
            this.mnuOpen.Text = "&Open";
            this.mnuOpen.Click += new System.EventHandler(this.mnuopen_Click);
            // 
            // mnuFileSeparator1
            // 
            this.mnuFileSeparator1.Name = "mnuFileSeparator1";
            this.mnuFileSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuSave.Size = new System.Drawing.Size(152, 22);
            this.mnuSave.Text = "&Save";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Size = new System.Drawing.Size(152, 22);
            this.mnuSaveAs.Text = "Save &As";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // mnuFileSeparator2
            // 
            this.mnuFileSeparator2.Name = "mnuFileSeparator2";
            this.mnuFileSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // mnuRun
            // 
            this.mnuRun.Name = "mnuRun";
            this.mnuRun.Size = new System.Drawing.Size(152, 22);
            this.mnuRun.Text = "&Run";
            this.mnuRun.Click += new System.EventHandler(this.mnuRun_Click);
            // 
            // mnuFileSeparator3
            // 
            this.mnuFileSeparator3.Name = "mnuFileSeparator3";
            this.mnuFileSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(152, 22);
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.menuExitApp_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditTest,
            this.mnuRemoveTest,
            this.mnuEditSeparator1,
            this.mnuEnableTest,
            this.mnuDisableTest,
            this.mnuEditSeparator2,
            this.mnuMoveUp,
            this.mnuMoveDown});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(37, 20);
            this.mnuEdit.Text = "&Edit";
            this.mnuEdit.DropDownOpening += new System.EventHandler(this.mnuEdit_DropDownOpening);
            // 
            // mnuEditTest
            // 
            this.mnuEditTest.Name = "mnuEditTest";
            this.mnuEditTest.Size = new System.Drawing.Size(154, 22);
            this.mnuEditTest.Text = "Edit Test";
            this.mnuEditTest.Click += new System.EventHandler(this.mnuEditTest_Click);
            // 
            // mnuRemoveTest
            // 
            this.mnuRemoveTest.Name = "mnuRemoveTest";
            this.mnuRemoveTest.Size = new System.Drawing.Size(154, 22);
            this.mnuRemoveTest.Text = "Remove Test";
            this.mnuRemoveTest.Click += new System.EventHandler(this.RemoveTestItem);
            // 
            // mnuEditSeparator1
            // 
            this.mnuEditSeparator1.Name = "mnuEditSeparator1";
            this.mnuEditSeparator1.Size = new System.Drawing.Size(151, 6);
            // 
            // mnuEnableTest
            // 
            this.mnuEnableTest.Name = "mnuEnableTest";
            this.mnuEnableTest.Size = new System.Drawing.Size(154, 22);
            this.mnuEnableTest.Text = "Enable Test";
            this.mnuEnableTest.Click += new System.EventHandler(this.mnuEnableTest_Click);
            // 
            // mnuDisableTest
            // 
            this.mnuDisableTest.Name = "mnuDisableTest";
            this.mnuDisableTest.Size = new System.Drawing.Size(154, 22);
            this.mnuDisableTest.Text = "Disable Test";
            this.mnuDisableTest.Click += new System.EventHandler(this.mnuDisableTest_Click);
            // 
            // mnuEditSeparator2
            // 
            this.mnuEditSeparator2.Name = "mnuEditSeparator2";
            this.mnuEditSeparator2.Size = new System.Drawing.Size(151, 6);
            // 
            // mnuMoveUp
            // 
            this.mnuMoveUp.Name = "mnuMoveUp";
            this.mnuMoveUp.Size = new System.Drawing.Size(154, 22);
            this.mnuMoveUp.Text = "Move Up";
            this.mnuMoveUp.Click += new System.EventHandler(this.MenuItemUpClick);
            // 
            // mnuMoveDown
            // 
            this.mnuMoveDown.Name = "mnuMoveDown";
            this.mnuMoveDown.Size = new System.Drawing.Size(154, 22);
            this.mnuMoveDown.Text = "Move Down";
            this.mnuMoveDown.Click += new System.EventHandler(this.MenuItemDownClick);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpTopics,
            this.mnuOnlineLink,
            this.mnuWikiLink});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(40, 20);
            this.mnuHelp.Text = "&Help";
            // 
            // mnuHelpTopics
            // 
            this.mnuHelpTopics.Name = "mnuHelpTopics";
            this.mnuHelpTopics.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.mnuHelpTopics.Size = new System.Drawing.Size(234, 22);
            this.mnuHelpTopics.Text = "Help Topics";
            this.mnuHelpTopics.Click += new System.EventHandler(this.ToolStripMenuItemHelpClick);
            // 
            // mnuOnlineLink
            // 
            this.mnuOnlineLink.Name = "mnuOnlineLink";
            this.mnuOnlineLink.Size = new System.Drawing.Size(234, 22);
            this.mnuOnlineLink.Text = "Run Suite Online";
            this.mnuOnlineLink.Click += new System.EventHandler(this.pbRunSuiteLink_Click);
            // 
            // mnuWikiLink
            // 
            this.mnuWikiLink.Name = "mnuWikiLink";
            this.mnuWikiLink.Size = new System.Drawing.Size(234, 22);
            this.mnuWikiLink.Text = "Run Suite Wiki";
            this.mnuWikiLink.Click += new System.EventHandler(this.ToolStripMenuItemWikiClick);
            // 
            // splitMain
            // 
            this.splitMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMain.IsSplitterFixed = true;
            this.splitMain.Location = new System.Drawing.Point(0, 81);
            this.splitMain.Name = "splitMain";
            this.splitMain.Panel1.Controls.Add(this.pnlLeft);
            this.splitMain.Panel2.Controls.Add(this.pnlRight);
            this.splitMain.Size = new System.Drawing.Size(937, 560);
            this.splitMain.SplitterDistance = 272;
            this.splitMain.SplitterWidth = 1;
            this.splitMain.TabIndex = 2;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
            this.pnlLeft.Controls.Add(this.lblContents);
            this.pnlLeft.Controls.Add(this.pnlTree);
            this.pnlLeft.Controls.Add(this.lineLeft);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.InnerPanelColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.pnlLeft.IsRoundedPanel = true;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.OuterBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(160)))));
            this.pnlLeft.Size = new System.Drawing.Size(272, 560);
            this.pnlLeft.TabIndex = 0;
            this.pnlLeft.XPosition = 5;
            this.pnlLeft.YPosition = 5;
            // 
            // lineLeft
            // 
            this.lineLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.lineLeft.Location = new System.Drawing.Point(15, 34);
            this.lineLeft.Name = "lineLeft";
            this.lineLeft.Size = new System.Drawing.Size(240, 2);
            this.lineLeft.TabIndex = 4;
            // 
            // pnlTree
            // 
            this.pnlTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(230)))));
            this.pnlTree.Controls.Add(this.dirView);
            this.pnlTree.InnerPanelColor = System.Drawing.Color.White;
            this.pnlTree.IsRoundedPanel = false;
            this.pnlTree.Location = new System.Drawing.Point(16, 44);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.OuterBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(160)))));
            this.pnlTree.Padding = new System.Windows.Forms.Padding(10);
            this.pnlTree.Size = new System.Drawing.Size(240, 499);
            this.pnlTree.TabIndex = 3;
            this.pnlTree.XPosition = 1;
            this.pnlTree.YPosition = 1;
            // 
            // dirView
            // 
            this.dirView.BackColor = System.Drawing.Color.White;
            this.dirView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dirView.DefaultDirectory = null;
            this.dirView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dirView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dirView.ImageIndex = 0;
            this.dirView.ImageList = this.AAImageList;
            this.dirView.ItemHeight = 17;
            this.dirView.Location = new System.Drawing.Point(10, 10);
            this.dirView.Name = "dirView";
            this.dirView.RemoveNodesPath = ((System.Collections.Generic.List<string>)(resources.GetObject("dirView.RemoveNodesPath")));
            this.dirView.SelectedImageIndex = 0;
            this.dirView.Size = new System.Drawing.Size(220, 479);
            this.dirView.TabIndex = 2;
            this.dirView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.dirView_ItemDrag);
            this.dirView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.dirView_AfterSelect);
            this.dirView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.dirView_NodeMouseDoubleClick);
            this.dirView.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.dirView_GiveFeedback);
            // 
            // AAImageList
            // 
            this.AAImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.AAImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.AAImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblContents
            // 
            this.lblContents.AutoSize = true;
            this.lblContents.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.lblContents.DoNotChangeFont = false;
            this.lblContents.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblContents.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(50)))), ((int)(((byte)(0)))));
            this.lblContents.Location = new System.Drawing.Point(13, 15);
            this.lblContents.Name = "lblContents";
            this.lblContents.Size = new System.Drawing.Size(49, 14);
            this.lblContents.TabIndex = 1;
            this.lblContents.Text = "Contents";
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
            this.pnlRight.Controls.Add(this.splitRight);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.InnerPanelColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.pnlRight.IsRoundedPanel = true;
            this.pnlRight.Location = new System.Drawing.Point(0, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.OuterBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(160)))));
            this.pnlRight.Padding = new System.Windows.Forms.Padding(15, 10, 15, 15);
            this.pnlRight.Size = new System.Drawing.Size(664, 560);
            this.pnlRight.TabIndex = 0;
            this.pnlRight.XPosition = 5;
            this.pnlRight.YPosition = 5;
            // 
            // splitRight
            // 
            this.splitRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.splitRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitRight.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitRight.IsSplitterFixed = true;
            this.splitRight.Location = new System.Drawing.Point(15, 10);
            this.splitRight.Name = "splitRight";
            this.splitRight.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitRight.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.splitRight.Panel1.Controls.Add(this.pnlButtons);
            this.splitRight.Panel1.Controls.Add(this.lblRunSuite);
            this.splitRight.Panel2.Controls.Add(this.pnlList);
            this.splitRight.Size = new System.Drawing.Size(634, 535);
            this.splitRight.SplitterDistance = 31;
            this.splitRight.TabIndex = 1;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlButtons.Controls.Add(this.btnEdit);
            this.pnlButtons.Controls.Add(this.btnOptions);
            this.pnlButtons.Controls.Add(this.btnRemove);
            this.pnlButtons.Location = new System.Drawing.Point(379, 1);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(252, 27);
            this.pnlButtons.TabIndex = 6;
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(230)))));
            this.btnEdit.ButtonBackGroundImage = null;
            this.btnEdit.ButtonDisableImage = null;
            this.btnEdit.ButtonEnabled = true;
            this.btnEdit.ButtonText = null;
            this.btnEdit.ButtonTextFont = null;
            this.btnEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEdit.IsDefault = false;
            this.btnEdit.Location = new System.Drawing.Point(35, 3);
            this.btnEdit.MousePointer = TA.CustomControls.AACommandButton.MouseSymbol.Hand;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(58, 21);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "Edit";
            this.btnEdit.ToolTip = "";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.OnButtonClick += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnOptions
            // 
            this.btnOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(230)))));
            this.btnOptions.ButtonBackGroundImage = null;
            this.btnOptions.ButtonDisableImage = null;
            this.btnOptions.ButtonEnabled = true;
            this.btnOptions.ButtonText = null;
            this.btnOptions.ButtonTextFont = null;
            this.btnOptions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOptions.IsDefault = false;
            this.btnOptions.Location = new System.Drawing.Point(182, 3);
            this.btnOptions.MousePointer = TA.CustomControls.AACommandButton.MouseSymbol.Hand;
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(70, 21);
            this.btnOptions.TabIndex = 5;
            this.btnOptions.Text = "Options";
            this.btnOptions.ToolTip = "";
            this.btnOptions.UseVisualStyleBackColor = false;
            this.btnOptions.OnButtonClick += new System.EventHandler(this.btnOptions_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(230)))));
            this.btnRemove.ButtonBackGroundImage = null;
            this.btnRemove.ButtonDisableImage = null;
            this.btnRemove.ButtonEnabled = true;
            this.btnRemove.ButtonText = null;
            this.btnRemove.ButtonTextFont = null;
            this.btnRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemove.IsDefault = false;
            this.btnRemove.Location = new System.Drawing.Point(102, 3);
            this.btnRemove.MousePointer = TA.CustomControls.AACommandButton.MouseSymbol.Hand;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(71, 21);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "Remove";
            this.btnRemove.ToolTip = "";
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.OnButtonClick += new System.EventHandler(this.btnRemove_Click);
            // 
            // lblRunSuite
            // 
            this.lblRunSuite.AutoSize = true;
            this.lblRunSuite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.lblRunSuite.DoNotChangeFont = false;
            this.lblRunSuite.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblRunSuite.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(50)))), ((int)(((byte)(0)))));
            this.lblRunSuite.Location = new System.Drawing.Point(-2, 5);
            this.lblRunSuite.Name = "lblRunSuite";
            this.lblRunSuite.Size = new System.Drawing.Size(63, 14);
            this.lblRunSuite.TabIndex = 2;
            this.lblRunSuite.Text = "Run Suite";
            // 
            // pnlList
            // 
            this.pnlList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(160)))));
            this.pnlList.Controls.Add(this.splitList);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.InnerPanelColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.pnlList.IsRoundedPanel = false;
            this.pnlList.Location = new System.Drawing.Point(0, 0);
            this.pnlList.Margin = new System.Windows.Forms.Padding(10);
            this.pnlList.Name = "pnlList";
            this.pnlList.OuterBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(160)))));
            this.pnlList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlList.Size = new System.Drawing.Size(634, 500);
            this.pnlList.TabIndex = 0;
            this.pnlList.XPosition = 1;
            this.pnlList.YPosition = 1;
            // 
            // splitList
            // 
            this.splitList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(160)))));
            this.splitList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitList.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitList.IsSplitterFixed = true;
            this.splitList.Location = new System.Drawing.Point(1, 1);
            this.splitList.Name = "splitList";
            this.splitList.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitList.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.splitList.Panel1.Controls.Add(this.imgNode);
            this.splitList.Panel1.Controls.Add(this.imgBrowse);
            this.splitList.Panel1.Controls.Add(this.lblLoadingRunsuite);
            this.splitList.Panel1.Controls.Add(this.lblCountItems);
            this.splitList.Panel1.Controls.Add(this.lblSelectTestMessage);
            this.splitList.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.splitList.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitList.Size = new System.Drawing.Size(632, 498);
            this.splitList.SplitterDistance = 25;
            this.splitList.SplitterWidth = 1;
            this.splitList.TabIndex = 0;
            // 
            // imgNode
            // 
            this.imgNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imgNode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.imgNode.Location = new System.Drawing.Point(595, 6);
            this.imgNode.Name = "imgNode";
            this.imgNode.Size = new System.Drawing.Size(19, 13);
            this.imgNode.TabIndex = 52;
            this.imgNode.TabStop = false;
            this.imgNode.MouseClick += new System.Windows.Forms.MouseEventHandler(this.imgNode_MouseClick);
            // 
            // imgBrowse
            // 
            this.imgBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imgBrowse.Controls.Add(this.txtFind);
            this.imgBrowse.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.imgBrowse.Location = new System.Drawing.Point(463, 2);
            this.imgBrowse.Name = "imgBrowse";
            this.imgBrowse.Size = new System.Drawing.Size(159, 21);
            this.imgBrowse.TabIndex = 51;
            this.imgBrowse.TabStop = false;
            this.imgBrowse.Click += new System.EventHandler(this.imgBrowse_Click);
            // 
            // txtFind
            // 
            this.txtFind.BackColor = System.Drawing.Color.White;
            this.txtFind.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFind.DoNotChangeFont = false;
            this.txtFind.EnableF2Support = true;
            this.txtFind.F2Form = null;
            this.txtFind.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtFind.ForeColor = System.Drawing.Color.Black;
            this.txtFind.Location = new System.Drawing.Point(11, 5);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(119, 13);
            this.txtFind.TabIndex = 37;
            this.txtFind.ToolTip = "";
            this.txtFind.Visible = false;
            this.txtFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFind_KeyDown);
            this.txtFind.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFind_KeyUp);
            this.txtFind.Leave += new System.EventHandler(this.txtFind_Leave);
            // 
            // lblLoadingRunsuite
            // 
            this.lblLoadingRunsuite.AutoSize = true;
            this.lblLoadingRunsuite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.lblLoadingRunsuite.DoNotChangeFont = false;
            this.lblLoadingRunsuite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoadingRunsuite.ForeColor = System.Drawing.Color.Black;
            this.lblLoadingRunsuite.Location = new System.Drawing.Point(59, 6);
            this.lblLoadingRunsuite.Name = "lblLoadingRunsuite";
            this.lblLoadingRunsuite.Size = new System.Drawing.Size(66, 14);
            this.lblLoadingRunsuite.TabIndex = 0;
            this.lblLoadingRunsuite.Text = "Test Name";
            // 
            // lblCountItems
            // 
            this.lblCountItems.AutoSize = true;
            this.lblCountItems.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.lblCountItems.DoNotChangeFont = false;
            this.lblCountItems.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCountItems.ForeColor = System.Drawing.Color.Black;
            this.lblCountItems.Location = new System.Drawing.Point(2, 6);
            this.lblCountItems.Name = "lblCountItems";
            this.lblCountItems.Size = new System.Drawing.Size(24, 14);
            this.lblCountItems.TabIndex = 0;
            this.lblCountItems.Text = "No.";
            // 
            // lblSelectTestMessage
            // 
            this.lblSelectTestMessage.AutoSize = true;
            this.lblSelectTestMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.lblSelectTestMessage.DoNotChangeFont = false;
            this.lblSelectTestMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectTestMessage.ForeColor = System.Drawing.Color.Black;
            this.lblSelectTestMessage.Location = new System.Drawing.Point(2, 5);
            this.lblSelectTestMessage.Name = "lblSelectTestMessage";
            this.lblSelectTestMessage.Size = new System.Drawing.Size(172, 14);
            this.lblSelectTestMessage.TabIndex = 2;
            this.lblSelectTestMessage.Text = "Add tests to the run suite";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 307F));
            this.tableLayoutPanel1.Controls.Add(this.lvwList, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.imgHPQC, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 450F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(632, 472);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lvwList
            // 
            this.lvwList.AllowDrop = true;
            this.lvwList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNumber,
            this.colTest});
            this.lvwList.ContextMenuStrip = this.contentMenu;
            this.lvwList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwList.FullRowSelect = true;
            this.lvwList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwList.HideSelection = false;
            this.lvwList.Location = new System.Drawing.Point(3, 3);
            this.lvwList.Name = "lvwList";
            this.lvwList.OwnerDraw = true;
            this.lvwList.Size = new System.Drawing.Size(305, 466);
            this.lvwList.TabIndex = 1;
            this.lvwList.UseCompatibleStateImageBehavior = false;
            this.lvwList.View = System.Windows.Forms.View.Details;
            this.lvwList.VirtualMode = true;
            this.lvwList.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lvwList_DrawSubItem);
            this.lvwList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvwList_ItemDrag);
            this.lvwList.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.LvwListRetrieveVirtualItem);
            this.lvwList.SearchForVirtualItem += new System.Windows.Forms.SearchForVirtualItemEventHandler(this.lvwList_SearchForVirtualItem);
            this.lvwList.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvwList_DragDrop);
            this.lvwList.DragOver += new System.Windows.Forms.DragEventHandler(this.lvwList_DragOver);
            this.lvwList.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.listVList_GiveFeedback);
            this.lvwList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwList_KeyDown);
            this.lvwList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listVList_KeyUp);
            this.lvwList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvwList_MouseClick);
            this.lvwList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvwList_MouseDoubleClick);
            // 
            // colNumber
            // 
            this.colNumber.Width = 50;
            // 
            // colTest
            // 
            this.colTest.Width = 800;
            // 
            // contentMenu
            // 
            this.contentMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuEdit,
            this.cmnuRemove,
            this.cmnuSeparator1,
            this.cmnuEnable,
            this.cmnuDisable,
            this.cmnuSeparator2,
            this.cmnuMoveUp,
            this.cmnuMoveDown});
            this.contentMenu.Name = "contentMenu";
            this.contentMenu.Size = new System.Drawing.Size(131, 148);
            this.contentMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContentMenuPopup);
            // 
            // cmnuEdit
            // 
            this.cmnuEdit.Name = "cmnuEdit";
            this.cmnuEdit.Size = new System.Drawing.Size(130, 22);
            this.cmnuEdit.Text = "Edit";
            this.cmnuEdit.Click += new System.EventHandler(this.ToolStripMenuItemEditClick);
            // 
            // cmnuRemove
            // 
            this.cmnuRemove.Name = "cmnuRemove";
            this.cmnuRemove.Size = new System.Drawing.Size(130, 22);
            this.cmnuRemove.Text = "Remove";
            this.cmnuRemove.Click += new System.EventHandler(this.ToolStripMenuItemDelClick);
            // 
            // cmnuSeparator1
            // 
            this.cmnuSeparator1.Name = "cmnuSeparator1";
            this.cmnuSeparator1.Size = new System.Drawing.Size(127, 6);
            // 
            // cmnuEnable
            // 
            this.cmnuEnable.Name = "cmnuEnable";
            this.cmnuEnable.Size = new System.Drawing.Size(130, 22);
            this.cmnuEnable.Text = "Enable";
            this.cmnuEnable.Click += new System.EventHandler(this.EnableTestsItem);
            // 
            // cmnuDisable
            // 
            this.cmnuDisable.Name = "cmnuDisable";
            this.cmnuDisable.Size = new System.Drawing.Size(130, 22);
            this.cmnuDisable.Text = "Disable";
            this.cmnuDisable.Click += new System.EventHandler(this.DisAbleTestsItem);
            // 
            // cmnuSeparator2
            // 
            this.cmnuSeparator2.Name = "cmnuSeparator2";
            this.cmnuSeparator2.Size = new System.Drawing.Size(127, 6);
            // 
            // cmnuMoveUp
            // 
            this.cmnuMoveUp.Name = "cmnuMoveUp";
            this.cmnuMoveUp.Size = new System.Drawing.Size(130, 22);
            this.cmnuMoveUp.Text = "Move Up";
            this.cmnuMoveUp.Click += new System.EventHandler(this.MoveUp);
            // 
            // cmnuMoveDown
            // 
            this.cmnuMoveDown.Name = "cmnuMoveDown";
            this.cmnuMoveDown.Size = new System.Drawing.Size(130, 22);
            this.cmnuMoveDown.Text = "Move Down";
            this.cmnuMoveDown.Click += new System.EventHandler(this.MoveDown);
            // 
            // imgHPQC
            // 
            this.imgHPQC.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.imgHPQC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgHPQC.Location = new System.Drawing.Point(311, 148);
            this.imgHPQC.Margin = new System.Windows.Forms.Padding(0);
            this.imgHPQC.Name = "imgHPQC";
            this.imgHPQC.Size = new System.Drawing.Size(20, 175);
            this.imgHPQC.TabIndex = 3;
            this.imgHPQC.TabStop = false;
            this.imgHPQC.Click += new System.EventHandler(this.imgHPQC_ButtonClick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // searchMenu
            // 
            this.searchMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVMatchcase,
            this.mnuVWholeWord,
            this.mnuVSeparator,
            this.mnuVDirectionEnd,
            this.mnuVDirectionUp,
            this.mnuVDirectionDown});
            this.searchMenu.Name = "searchMenu";
            this.searchMenu.Size = new System.Drawing.Size(157, 120);
            // 
            // mnuVMatchcase
            // 
            this.mnuVMatchcase.CheckOnClick = true;
            this.mnuVMatchcase.Name = "mnuVMatchcase";
            this.mnuVMatchcase.Size = new System.Drawing.Size(156, 22);
            this.mnuVMatchcase.Text = "Match Case";
            // 
            // mnuVWholeWord
            // 
            this.mnuVWholeWord.CheckOnClick = true;
            this.mnuVWholeWord.Name = "mnuVWholeWord";
            this.mnuVWholeWord.Size = new System.Drawing.Size(156, 22);
            this.mnuVWholeWord.Text = "Match Whole Word";
            // 
            // mnuVSeparator
            // 
            this.mnuVSeparator.Name = "mnuVSeparator";
            this.mnuVSeparator.Size = new System.Drawing.Size(153, 6);
            // 
            // mnuVDirectionEnd
            // 
            this.mnuVDirectionEnd.CheckOnClick = true;
            this.mnuVDirectionEnd.Name = "mnuVDirectionEnd";
            this.mnuVDirectionEnd.Size = new System.Drawing.Size(156, 22);
            this.mnuVDirectionEnd.Text = "All";
            this.mnuVDirectionEnd.Click += new System.EventHandler(this.SearchEnd);
            // 
            // mnuVDirectionUp
            // 
            this.mnuVDirectionUp.CheckOnClick = true;
            this.mnuVDirectionUp.Name = "mnuVDirectionUp";
            this.mnuVDirectionUp.Size = new System.Drawing.Size(156, 22);
            this.mnuVDirectionUp.Text = "Up";
            this.mnuVDirectionUp.Click += new System.EventHandler(this.SearchDirectionUp);
            // 
            // mnuVDirectionDown
            // 
            this.mnuVDirectionDown.CheckOnClick = true;
            this.mnuVDirectionDown.Name = "mnuVDirectionDown";
            this.mnuVDirectionDown.Size = new System.Drawing.Size(156, 22);
            this.mnuVDirectionDown.Text = "Down";
            this.mnuVDirectionDown.Click += new System.EventHandler(this.SearchDirectionDown);
            // 
            // pnlToolbar
            // 
            this.pnlToolbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
            this.pnlToolbar.Controls.Add(this.headerPanel);
            this.pnlToolbar.Controls.Add(this.pnlTopLine);
            this.pnlToolbar.Controls.Add(this.pnlBottomLine);
            this.pnlToolbar.Controls.Add(this.btnRun);
            this.pnlToolbar.Controls.Add(this.btnSave);
            this.pnlToolbar.Controls.Add(this.btnNew);
            this.pnlToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlToolbar.InnerPanelColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
            this.pnlToolbar.IsRoundedPanel = true;
            this.pnlToolbar.Location = new System.Drawing.Point(0, 24);
            this.pnlToolbar.Name = "pnlToolbar";
            this.pnlToolbar.OuterBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
            this.pnlToolbar.Size = new System.Drawing.Size(937, 57);
            this.pnlToolbar.TabIndex = 0;
            this.pnlToolbar.XPosition = 3;
            this.pnlToolbar.YPosition = 3;
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
            this.btnNew.ButtonBackGroundImage = null;
            this.btnNew.ButtonDisableImage = null;
            this.btnNew.ButtonEnabled = true;
            this.btnNew.ButtonText = null;
            this.btnNew.ButtonTextFont = null;
            this.btnNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNew.IsDefault = false;
            this.btnNew.Location = new System.Drawing.Point(15, 11);
            this.btnNew.MousePointer = TA.CustomControls.AACommandButton.MouseSymbol.Hand;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(89, 36);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "New";
            this.btnNew.ToolTip = "";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.OnButtonClick += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
            this.btnSave.ButtonBackGroundImage = null;
            this.btnSave.ButtonDisableImage = null;
            this.btnSave.ButtonEnabled = true;
            this.btnSave.ButtonText = null;
            this.btnSave.ButtonTextFont = null;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.IsDefault = false;
            this.btnSave.Location = new System.Drawing.Point(114, 11);
            this.btnSave.MousePointer = TA.CustomControls.AACommandButton.MouseSymbol.Hand;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(89, 36);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.ToolTip = "";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.OnButtonClick += new System.EventHandler(this.btnSave_Click);
            // 
            // btnRun
            // 
            this.btnRun.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
            this.btnRun.ButtonBackGroundImage = null;
            this.btnRun.ButtonDisableImage = null;
            this.btnRun.ButtonEnabled = true;
            this.btnRun.ButtonText = null;
            this.btnRun.ButtonTextFont = null;
            this.btnRun.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRun.IsDefault = false;
            this.btnRun.Location = new System.Drawing.Point(213, 13);
            this.btnRun.MousePointer = TA.CustomControls.AACommandButton.MouseSymbol.Hand;
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(88, 32);
            this.btnRun.TabIndex = 2;
            this.btnRun.Text = "Run";
            this.btnRun.ToolTip = "";
            this.btnRun.UseVisualStyleBackColor = false;
            this.btnRun.OnButtonClick += new System.EventHandler(this.btnRun_Click);
            // 
            // pnlBottomLine
            // 
            this.pnlBottomLine.Controls.Add(this.pnlBottomLineLight);
            this.pnlBottomLine.Controls.Add(this.pnlBottomLineDark);
            this.pnlBottomLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomLine.Location = new System.Drawing.Point(0, 55);
            this.pnlBottomLine.Name = "pnlBottomLine";
            this.pnlBottomLine.Size = new System.Drawing.Size(937, 2);
            this.pnlBottomLine.TabIndex = 3;
            // 
            // pnlBottomLineLight
            // 
            this.pnlBottomLineLight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(230)))));
            this.pnlBottomLineLight.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomLineLight.Location = new System.Drawing.Point(0, 1);
            this.pnlBottomLineLight.Name = "pnlBottomLineLight";
            this.pnlBottomLineLight.Size = new System.Drawing.Size(937, 1);
            this.pnlBottomLineLight.TabIndex = 1;
            // 
            // pnlBottomLineDark
            // 
            this.pnlBottomLineDark.BackColor = System.Drawing.Color.Gray;
            this.pnlBottomLineDark.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBottomLineDark.Location = new System.Drawing.Point(0, 0);
            this.pnlBottomLineDark.Name = "pnlBottomLineDark";
            this.pnlBottomLineDark.Size = new System.Drawing.Size(937, 1);
            this.pnlBottomLineDark.TabIndex = 0;
            // 
            // pnlTopLine
            // 
            this.pnlTopLine.Controls.Add(this.pnlTopLineLight);
            this.pnlTopLine.Controls.Add(this.pnlTopLineDark);
            this.pnlTopLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopLine.Location = new System.Drawing.Point(0, 0);
            this.pnlTopLine.Name = "pnlTopLine";
            this.pnlTopLine.Size = new System.Drawing.Size(937, 2);
            this.pnlTopLine.TabIndex = 3;
            // 
            // pnlTopLineLight
            // 
            this.pnlTopLineLight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(230)))));
            this.pnlTopLineLight.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTopLineLight.Location = new System.Drawing.Point(0, 1);
            this.pnlTopLineLight.Name = "pnlTopLineLight";
            this.pnlTopLineLight.Size = new System.Drawing.Size(937, 1);
            this.pnlTopLineLight.TabIndex = 1;
            // 
            // pnlTopLineDark
            // 
            this.pnlTopLineDark.BackColor = System.Drawing.Color.Gray;
            this.pnlTopLineDark.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopLineDark.Location = new System.Drawing.Point(0, 0);
            this.pnlTopLineDark.Name = "pnlTopLineDark";
            this.pnlTopLineDark.Size = new System.Drawing.Size(937, 1);
            this.pnlTopLineDark.TabIndex = 0;
            // 
            // headerPanel
            // 
            this.headerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.headerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
            this.headerPanel.ExampleVisible = true;
            this.headerPanel.HeaderText = "";
            this.headerPanel.HelpIndexExample = 0;
            this.headerPanel.HelpIndexHowToUse = 0;
            this.headerPanel.HelpIndexRounded = 5150;
            this.headerPanel.HowToUseVisible = true;
            this.headerPanel.Location = new System.Drawing.Point(838, 3);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.RoundedHelp = true;
            this.headerPanel.Size = new System.Drawing.Size(96, 50);
            this.headerPanel.TabIndex = 4;
            this.headerPanel.VersionText = null;
            this.headerPanel.VersionTextVisible = false;
            // 
            // tsStatusBar
            // 
            this.tsStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSlblStatus});
            this.tsStatusBar.Location = new System.Drawing.Point(0, 619);
            this.tsStatusBar.Name = "tsStatusBar";
            this.tsStatusBar.Size = new System.Drawing.Size(937, 22);
            this.tsStatusBar.TabIndex = 3;
            this.tsStatusBar.Text = "tsStatusBar";
            this.tsStatusBar.Visible = false;
            // 
            // tsSlblStatus
            // 
            this.tsSlblStatus.Name = "tsSlblStatus";
            this.tsSlblStatus.Size = new System.Drawing.Size(109, 17);
            this.tsSlblStatus.Text = "Ready";
            // 
            // frmRunSuiteEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(937, 641);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.pnlToolbar);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.tsStatusBar);
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(700, 500);
            this.Name = "frmRunSuiteEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Run Suite Editor";
            this.Activated += new System.EventHandler(this.frmRunSuiteEditor_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRunSuiteEditor_FormClosing);
            this.Load += new System.EventHandler(this.frmRunSuiteEditor_Load);
            this.Shown += new System.EventHandler(this.frmRunSuiteEditor_Shown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.pnlTree.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.splitRight.Panel1.ResumeLayout(false);
            this.splitRight.Panel1.PerformLayout();
            this.splitRight.Panel2.ResumeLayout(false);
            this.splitRight.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.pnlList.ResumeLayout(false);
            this.splitList.Panel1.ResumeLayout(false);
            this.splitList.Panel1.PerformLayout();
            this.splitList.Panel2.ResumeLayout(false);
            this.splitList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgNode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgBrowse)).EndInit();
            this.imgBrowse.ResumeLayout(false);
            this.imgBrowse.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.contentMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgHPQC)).EndInit();
            this.searchMenu.ResumeLayout(false);
            this.pnlToolbar.ResumeLayout(false);
            this.pnlBottomLine.ResumeLayout(false);
            this.pnlTopLine.ResumeLayout(false);
            this.tsStatusBar.ResumeLayout(false);
            this.tsStatusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
