/*
 * Drives a small always-on-top window for the recorder held in objManageRec: it shows the captured
 * object's image, its property grid and the actions the object supports, and collects the inputs
 * each action needs. The recorder raises OnUpdateUI, and objManageRec_OnUpdateUI moves the redraw
 * onto the UI thread, refreshing the image, the action list and the property grid in that order.
 * Choosing an action runs changeDisplayOnActionIndex, which first resets every option panel and
 * then shows only the panel that action reads. saveParameterBasedOnAction later copies those same
 * controls into the recorder. The grid holds a flipped copy of the recorder's PropertyInfoTable
 * that ConvertBackToPropertyTable writes back row by row, and the window position round-trips
 * through ProductConfiguration between sessions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Automation.Core.CommonFiles.Avatar;
using Automation.Core.TaskModel.CommandModel;
using Automation.Common;
using Automation.Common.Configuration;
using TA.EditorX.UI;
using TA.EditorX.UI.Shared;

using TA.SMARTRecording;
using Automation.ObjectModel;
using Automation.ObjectAccessibility;
using TA.CustomControls;
namespace TA.Main
{
    /// <summary>
    /// Smart Recording Form 
    /// </summary>
    public class frmSMARTRecordingUI : Form
    {
        /// <summary>
        /// The first two keys hold the saved window position under the editor component; the third
        /// names the setting that GetValue reads for the title-bar caption in InitFormLocation.
        /// </summary>
        private const string SRFormPostionX = "SRFormPostionX";
        private const string SRFormPostionY = "SRFormPostionY";
        private const string SMARTRecorder = "SMARTRecorder";

        /// <summary>
        /// Recorder that every handler reads from and writes to. It must be set before
        /// InitializeComponent wires LocationChanged, because SetStyles moves the form and formMove
        /// then calls into it.
        /// </summary>
        private ManageRecordingUI objManageRec;
        private ToolTip objToolTip;
        /// <summary>
        /// Control whose text the store handler turns into a variable. The constructor sets it to
        /// an empty placeholder, and the SetTableCellValue layout swaps in txtTableValue. Nothing
        /// else in this form reassigns it, so txtTableValue stays in place after other actions are
        /// picked.
        /// </summary>
        private Control parameterControl;
        private IContainer components = null;
        private TableLayoutPanel tblMain;
        private Panel pnlHeader;
        private AACommandButton picStop;
        private AACommandButton picCancel;
        private Panel pnlBody;
        public TableLayoutPanel tblObjectImageTab;
        private AAPanel pnlTabs;
        private Panel pnlAction;
        private AALabel lblProperties;
        private DataGridView dgvProperties;
        private AALabel lblAction;
        private AACombobox cmbAction;
        private AACommandButton btnPerform;
        private AAF2Tip f2Tip;
        private AALabel lblF2Tip;
        private AACommandButton btnStore;
        private AACheckBox ckbToolTip;
        private Panel pnlCheckpoint;
        private AALabel lblCaptureHint;
        private AACommandButton btnCaptureImage;
        private AALabel lblObjectImage;
        private PictureBox picboxObjImage;
        private AALabel lblTip;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel StatusBarLabel;
        private AALabel InitTitleBar;
        private Panel pnlFindText;
        private AATextBox txtTextValue;
        private AALabel lblTextValue;
        private AATextBox txtFindText;
        private AALabel lblFindText;
        private Panel pnlRow;
        private AATextBox txtColumn;
        private AATextBox txtTableValue;
        private AALabel lblColumn;
        private AATextBox txtRow;
        private AALabel lblRow;
        private Panel pnlInputCheckpoint;
        private AALabel lblInputCaption;
        private AATextBox txtCheckPointVar;
        private Panel pnlVariable;
        private AALabel lblVariableName;
        private AACombobox cmbVariable;
        private AALabel lblTableValue;
        private AACommandButton picPause;
        private Panel pnlPropertyIndex;
        private AALabel lblGetProperty;
        private AACombobox cmbGetProperty;
        private Panel pnlDateRange;
        private AALabel lblDateFormat;
        private AALabel lblToDate;
        private AATextBox txtToDate;
        private AALabel lblFromDate;
        private AATextBox txtFromDate;
        private AALabel lblHint;
        private AALabel lblDelay;
        private AATextBox txtDelayTime;
        private AACommandButton BtnMagnifierTool;

        #region Constructor(s)        
        public frmSMARTRecordingUI(ManageRecordingUI objManageRec)
        {
            // A placeholder rather than null, so pbManage_Click1 can read Text before any action
            // has chosen a real input. Its empty Text sends that handler down its first
            // message-box branch.
            parameterControl = new Control();
            this.objManageRec = objManageRec;
            // Controls must exist before SetStyles assigns images and before the first UI update
            // fills the combo and the grid.
            InitializeComponent();
            SetStyles();
            // Subscribing first and then calling the handler once fills the form from the
            // recorder's current object without waiting for the next capture.
            objManageRec.OnUpdateUI += new SMARTRecorderBase.UpdateUIDelegate(objManageRec_OnUpdateUI);
            objManageRec_OnUpdateUI();
            // Runs after the initial update on purpose. Filling cmbAction can trigger
            // changeDisplayOnActionIndex, which hides this panel, so the capture prompt set here
            // is what the user sees first.
            pnlInputCheckpoint.Visible = true;
            pnlInputCheckpoint.BringToFront();
            lblInputCaption.Text = UIConstants.Tip_Checkpoint_ClickToCaptureComp;
            btnPerform.Visible = false;
            SetRecordingPaused(false, "");
            // Applies the recorder's hidden-row rules a second time. UpdatePropertyGrid already
            // did this, but it swallows its exceptions, and the table may have bound without
            // reaching that step.
            HideRows();
            // Only sets up the caption label; the window position is restored later, in the Load
            // handler.
            InitFormLocation();
            SetStatusBarCaption(UIConstants.Caption_StatusMessage_Ready);
        }

        private void InitFormLocation()
        {
            try
            {

                // An empty value or the literal "None" hides the label; any other value becomes
                // its text as it stands.
                string DisplayValue = ProductConfiguration.GetValue(ProductComponents.Editor, UIConstants.msg_TitleElveRo, SMARTRecorder, "GreyBar");

                if (String.IsNullOrEmpty(DisplayValue) || DisplayValue.Equals("None"))
                {
                    InitTitleBar.Visible = false;
                }
                else
                {
                    InitTitleBar.Visible = true;
                    InitTitleBar.Text = DisplayValue.ToString();
                }

            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Editor, Log.LogTypes.Error, UIConstants.msg_TitleElveRo, string.Empty, ex);
            }
        }

        void objManageRec_OnUpdateUI()
        {
            try
            {

                // Resets per-capture recorder settings so a text value or percentage from the
                // previous object doesn't carry into the action about to be chosen for the new
                // one.
                objManageRec.CommandSource = SMARTRecorderBase.CommandSourceType.Semantic;
                objManageRec.Percentage = string.Empty;
                objManageRec.PlayModeType = SMARTRecorderBase.PlayMode.Seq;
                objManageRec.SMARTRecGroup = SMARTRecorderBase.SMARTRecorderCommandGroup.AA;
                objManageRec.TextValue = string.Empty;

                // OnUpdateUI can be raised off the UI thread. Each refresh is marshalled with
                // Invoke, which blocks until it finishes, so the three steps run in order: image,
                // then actions, then grid.
                if (picboxObjImage.InvokeRequired)
                {
                    picboxObjImage.Invoke(new MethodInvoker(UpdateObjectImage));
                }
                else
                {
                    UpdateObjectImage();
                }

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(UpdateActionList));
                }
                else
                {
                    UpdateActionList();
                }

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(UpdatePropertyGrid));
                }
                else
                {
                    UpdatePropertyGrid();
                }
            }
            catch
            {
            }
        }

        private void UpdateObjectImage()
        {
            try
            {
                // Any exception here is swallowed, leaving the previous object's picture in place.
                picboxObjImage.BackgroundImage = objManageRec.ImageFile;
            }
            catch
            {
            }
        }

        private void UpdateActionList()
        {
            try
            {
                // Rebuilds the item list before choosing a selection. Setting Text on this
                // DropDownList combo selects a matching item, which raises SelectedIndexChanged
                // and lays out the panels for that action.
                SetControlDefaultAction();
                cmbAction.Refresh();
                if (cmbAction.Items.Count > 0)
                {
                    // A right-click capture wins over the recorder's default. Otherwise the
                    // default is used only if the list contains it, and LeftClick is used in its
                    // place; for example, a default missing from the list becomes LeftClick.
                    if (objManageRec.IsRightClick == true)
                    {
                        cmbAction.Text = StringEnum.GetStringValue(AAOABObjectAction.RightClick);
                    }
                    else
                    {
                        string defAction = objManageRec.GetDefaultAction();
                        cmbAction.Text = cmbAction.Items.Contains(defAction) == true ? defAction : StringEnum.GetStringValue(AAOABObjectAction.LeftClick);
                    }
                }
            }
            catch
            {
            }
        }

        private void SetControlDefaultAction()
        {
            try
            {
                // Clears first so the list holds exactly the actions for the current object type
                // and technology. If GetActionList throws, the combo stays empty and
                // UpdateActionList skips its selection step.
                cmbAction.Items.Clear();
                List<string> actionList = objManageRec.GetActionList(objManageRec.ObjectType, objManageRec.Technology);
                foreach (string action in actionList)
                {
                    cmbAction.Items.Add(action);
                }
            }
            catch
            {
            }
        }

        private void UpdatePropertyGrid()
        {
            try
            {
                // Unbinding first drops the old columns. Detaching the painter during the rebind
                // keeps it from running against a half-built column set, and pairing each attach
                // with a detach keeps a single painter subscribed.
                dgvProperties.DataSource = null;
                dgvProperties.CellPainting -= new DataGridViewCellPaintingEventHandler(dgvProperties_CellPainting);
                // Both recorder calls must finish before PropertyInfoTable is read, because the
                // flip copies whatever the table holds at that moment.
                objManageRec.GetPropertyDetails();
                objManageRec.SetDefaultCriteria();
                dgvProperties.DataSource = performFlip(objManageRec.PropertyInfoTable);
                dgvProperties.CellPainting += new DataGridViewCellPaintingEventHandler(dgvProperties_CellPainting);
                dgvProperties.CellMouseEnter += new DataGridViewCellEventHandler(dgvProperties_CellMouseEnter);
                // Indexes follow performFlip's layout: 0 Enabled image, 1 Property, 2 Value, 3
                // Comparison (hidden), 4 Parameterize image. DisplayIndex 1 draws the parameterize
                // icon right after the enabled icon, though its data index stays 4.
                dgvProperties.Columns[0].Width = 20;
                dgvProperties.Columns[0].HeaderText = string.Empty;
                dgvProperties.Columns[1].Width = 80;
                dgvProperties.Columns[1].ReadOnly = true;
                dgvProperties.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvProperties.Columns[2].ReadOnly = true;
                dgvProperties.Columns[3].Visible = false;
                dgvProperties.Columns[4].Width = 20;
                dgvProperties.Columns[4].HeaderText = string.Empty;
                dgvProperties.Columns[4].DisplayIndex = 1;
                dgvProperties.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvProperties.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvProperties.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
                // Runs after binding because it works on rows that already exist and looks them up
                // by property name.
                HideRows();
            }
            catch
            {
            }
        }

        void dgvProperties_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Tooltips are set when the pointer first enters a data cell (RowIndex above -1) in
            // either icon column; header cells are skipped.
            if (e.RowIndex > -1)
            {
                if (e.ColumnIndex == 0)
                {
                    dgvProperties.Rows[e.RowIndex].Cells[0].ToolTipText = UIConstants.msg_SMARTRecorderEnabled;
                }
                else if (e.ColumnIndex == 4)
                {
                    dgvProperties.Rows[e.RowIndex].Cells[4].ToolTipText = UIConstants.msg_SMARTRecorderParameterization;
                }
            }
        }

        void dgvProperties_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only the two image-column headers are drawn by hand; every other cell, and all data
            // rows, use default painting.
            if (e.RowIndex == -1)
            {
                if (e.ColumnIndex == 0 || e.ColumnIndex == 4)
                {
                    // Insets the icon box by one pixel on the top and left and trims three from
                    // the size. A 20×22 header at (0,0) gives the rectangle (1,1,17,19).
                    Rectangle newRect = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 3, e.CellBounds.Height - 3);
                    using (Brush gridBrush = new SolidBrush(this.dgvProperties.GridColor))
                    using (Brush backColorBrush = new SolidBrush(e.CellStyle.BackColor))
                    using (Pen gridLinePen = new Pen(gridBrush))
                    {

                        e.Graphics.FillRectangle(backColorBrush, e.CellBounds);

                        e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                        e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);

                        e.Graphics.DrawRectangle(Pens.Blue, newRect);
                        // Paints the background and border but leaves out the content foreground,
                        // so no header text appears under the icon drawn next.
                        e.Paint(newRect, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                        if (e.ColumnIndex == 0)
                        {
                            e.Graphics.DrawImage(Routines.GetImage("Disable.png"), newRect);
                        }
                        else if (e.ColumnIndex == 4)
                        {
                            e.Graphics.DrawImage(Routines.GetImage(">"), newRect);
                        }
                        // Marks the cell as painted so the grid doesn't draw over the custom
                        // header.
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a five-column display table from the recorder's table. It reads the source
        /// columns by position 0–4 and turns the two flag columns into images, storing the boolean
        /// in each image's Tag.
        /// </summary>
        private DataTable performFlip(DataTable Src)
        {
            DataTable newTable = new DataTable();
            newTable.Columns.Add(SMARTRecorderBase.TableColumn.Enabled.ToString(), typeof(Image));
            newTable.Columns.Add(SMARTRecorderBase.TableColumn.Property.ToString(), typeof(string));
            newTable.Columns.Add(SMARTRecorderBase.TableColumn.Value.ToString(), typeof(string));
            newTable.Columns.Add(SMARTRecorderBase.TableColumn.Comparison.ToString(), typeof(string));
            newTable.Columns.Add(SMARTRecorderBase.TableColumn.Parameterize.ToString(), typeof(Image));

            for (int i = 0; i < Src.Rows.Count; i++)
            {
                List<object> lstRow = new List<object>();
                // Only a case-insensitive "false" counts as off. "False" becomes Disable.png with
                // Tag false, while "True", an empty cell or any other text becomes Enable.png with
                // Tag true.
                if (Src.Rows[i][0].ToString().ToLower().Equals("false"))
                {
                    Image im = Routines.GetImage("Disable.png");
                    im.Tag = false;
                    lstRow.Add(im);
                }
                else
                {
                    Image im = Routines.GetImage("Enable.png");
                    im.Tag = true;
                    lstRow.Add(im);
                }
                lstRow.Add(Src.Rows[i][1]);
                lstRow.Add(Src.Rows[i][2]);
                lstRow.Add(Src.Rows[i][3]);
                // Same rule for the parameterize flag: "false" gives the ">" image, and anything
                // else gives "P" with Tag true.
                if (Src.Rows[i][4].ToString().ToLower().Equals("false"))
                {
                    Image im = Routines.GetImage(">");
                    im.Tag = false;
                    lstRow.Add(im);
                }
                else
                {
                    Image im = Routines.GetImage("P");
                    im.Tag = true;
                    lstRow.Add(im);
                }
                newTable.Rows.Add(lstRow.ToArray());
            }
            return newTable;
        }

        /// <summary>
        /// Copies the grid back into the recorder's table by row position, so grid row i must still
        /// be table row i. Hidden rows count too, because RowCount includes invisible rows. Only
        /// Enabled, Value and Parameterize are written back; Property and Comparison are left as
        /// they were.
        /// </summary>
        public void ConvertBackToPropertyTable()
        {
            for (int i = 0; i < dgvProperties.RowCount; i++)
            {
                // The flag is read from the image's Tag, not from the picture. A cell whose Value
                // isn't an Image throws and stops the copy at that row.
                objManageRec.PropertyInfoTable.Rows[i][SMARTRecorderBase.TableColumn.Enabled.ToString()] = ((Image)dgvProperties.Rows[i].Cells[0].Value).Tag.ToString().ToLower().Equals("true");
                objManageRec.PropertyInfoTable.Rows[i][SMARTRecorderBase.TableColumn.Value.ToString()] = dgvProperties.Rows[i].Cells[SMARTRecorderBase.TableColumn.Value.ToString()].Value.ToString();
                objManageRec.PropertyInfoTable.Rows[i][SMARTRecorderBase.TableColumn.Parameterize.ToString()] = ((Image)dgvProperties.Rows[i].Cells[4].Value).Tag.ToString().ToLower().Equals("true");
            }
        }
        
        private void SetStyles()
        {
            Icon = Routines.GetWindowIcon();
            pnlAction.BringToFront();
            //set form position at right center of primary screen
            this.Location = new Point(Screen.PrimaryScreen.Bounds.Width - this.Width - 5, Screen.PrimaryScreen.Bounds.Height / 2 - this.Height / 2);
            tblObjectImageTab.BackgroundImage = Routines.GetImage("Checkpoints.png");
            picCancel.ButtonBackGroundImage = Routines.GetImage("Cancel.PNG");
            picPause.ButtonBackGroundImage = Routines.GetImage("Pausebig.png");
            picStop.ButtonBackGroundImage = Routines.GetImage("Recordbig.png");
        }

        /// <summary>
        /// Finds the clicked cell by adding up the actual row heights and column widths. With a
        /// first column 78 px wide, a click at x = 90 falls in column 1, which shows the checkpoint
        /// panel.
        /// </summary>
        private void tblObjectImageTab_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                SuspendLayout();
                int k = 0;
                int top = 0;

                foreach (int h in tblObjectImageTab.GetRowHeights())
                {
                    int j = 0;
                    int left = 0;
                    foreach (int w in tblObjectImageTab.GetColumnWidths())
                    {
                        var cell = new Rectangle(left, top, w, h);

                        if (cell.Contains(e.Location)) //Clicked on the specific cell.
                        {
                            // Column 0 shows the action panel and column 1 the checkpoint panel.
                            // The header image is swapped too, so the strip shows which panel is
                            // in front.
                            if (j == 0)
                            {
                                tblObjectImageTab.BackgroundImage = Routines.GetImage("Checkpoints.png");
                                pnlAction.BringToFront();
                            }
                            else if (j == 1)
                            {
                                tblObjectImageTab.BackgroundImage = Routines.GetImage("Action.png");
                                pnlCheckpoint.BringToFront();
                            }
                            // Returning inside try still runs the finally, so layout always
                            // resumes.
                            return;
                        }
                        left += w;
                        j++;
                    }
                    top += h;
                    k++;
                }
            }
            finally
            {
                ResumeLayout();
            }
        }


        
        public void HideRows()
        {
            try
            {
                for (int i = 0; i < dgvProperties.Rows.Count; i++)
                {

                    // Rows named in hideRowName are hidden. ObjectId is the one exception: it is
                    // shown again unless the current technology is listed in ObejctIdExcludeTech.
                    if (objManageRec.hideRowName.Contains(dgvProperties.Rows[i].Cells[1].Value.ToString()))
                    {
                        // Binding is suspended first because a bound DataGridView throws when the
                        // row at the currency manager's position is made invisible.
                        CurrencyManager cm = (CurrencyManager)this.BindingContext[dgvProperties.DataSource];
                        cm.SuspendBinding();
                        dgvProperties.Rows[i].Visible = false;
                        if (dgvProperties.Rows[i].Cells[1].Value.ToString().Equals(StringEnum.GetStringValue(AAOABObjectPropertyName.ObjectId)) && objManageRec.ObejctIdExcludeTech.Contains(objManageRec.Technology) == false)
                        {
                            dgvProperties.Rows[i].Visible = true;
                        }
                    }
                    else
                    {
                        // For any technology other than the HTML browser, the HTMLID and HTMLName
                        // rows stay visible but read-only. For the browser, rows in
                        // HtmlExcludedRows are hidden as well.
                        if (objManageRec.Technology != AAOABTechnologyType.HTML_BROWSER)
                        {
                            if (dgvProperties.Rows[i].Cells[1].Value.ToString().Equals(StringEnum.GetStringValue(AAOABObjectPropertyName.HTMLID))
                           || dgvProperties.Rows[i].Cells[1].Value.ToString().Equals(StringEnum.GetStringValue(AAOABObjectPropertyName.HTMLName)))
                            {
                                dgvProperties.Rows[i].ReadOnly = true;
                            }
                        }
                        if (objManageRec != null && objManageRec.Technology == AAOABTechnologyType.HTML_BROWSER)
                        {
                            if (objManageRec.HtmlExcludedRows.Contains(dgvProperties.Rows[i].Cells[1].Value.ToString()))
                            {
                                dgvProperties.Rows[i].Visible = false;
                            }
                        }
                    }
                }

            }
            catch { }
        }
        
        #endregion

        #region UI Controls EventHandlers

        private void TaskBarStartup_Load(object sender, EventArgs e)
        {
            // Runs after the constructor, so a saved position replaces the right-center placement
            // made in SetStyles.
            GetRecordingWinPostion();
        }               
        
        private void btnCancel_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Unsubscribes before stopping so a late update from the recorder can't redraw a
                // form that is closing. This handler is wired to picStop's click.
                objManageRec.OnUpdateUI -= new SMARTRecorderBase.UpdateUIDelegate(objManageRec_OnUpdateUI);
                objManageRec.stopSMARTRecording();
                SaveRecordingWinPostion();

                // Saves the position here and again in FormClosing; both saves write the same Left
                // and Top.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch
            {
            }
        }
        
        private void cmbAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The recorder's SelectedAction is set before the layout changes, because
                // ReurnValueIfTextBoxF2 and btnPerform_ButtonClick later read it. Text that maps
                // to no enum value throws, the exception is swallowed, and the previous action and
                // layout remain.
                objManageRec.SelectedAction = (AAOABObjectAction)StringEnum.GetEnumByStringvalue(cmbAction.Text, typeof(AAOABObjectAction));
                changeDisplayOnActionIndex(objManageRec.SelectedAction);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the name shown for an Excel item. Outside Excel the item's Name is used as it
        /// stands. In Excel the code looks up a property by one resource name, then by a second,
        /// and returns its value, or an empty string if neither is found or the value is empty.
        /// </summary>
        private string GetControlName(AAObject objItem)
        {
            if (objItem == null)
            {
                return string.Empty;
            }

            if (objManageRec.AAObjNode.objNode.Technology.techType != AAOABTechnologyType.MICROSOFT_EXCELL)
            {
                return objItem.Name;
            }

            int indexOfObjectId = objItem.Properties.IndexOf(new AAOABObjectProperty(ResourceStrings.MemoryAccessor.GetString2(8036), String.Empty));
            if (indexOfObjectId < 0)
            {
                indexOfObjectId = objItem.Properties.IndexOf(new AAOABObjectProperty(ResourceStrings.MemoryAccessor.GetString2(8052), String.Empty));
            }

            if (indexOfObjectId < 0)
            {
                return String.Empty;
            }

            if (String.IsNullOrEmpty(objItem.Properties[indexOfObjectId].Value))
            {
                return String.Empty;
            }

            return objItem.Properties[indexOfObjectId].Value;
        }

        /// <summary>
        /// Handles action list selection.
        /// </summary>
        private void changeDisplayOnActionIndex(AAOABObjectAction selectedAction)
        {
            try
            {
                // Every action starts from the same reset layout, so panels, heights and button
                // positions left by the previous action don't carry over.
                ToggleParameterizationSection();
                // ObjectType is a string parsed into the enum. A name that isn't a member throws,
                // and the catch leaves only the reset layout.
                AAOABObjectType item = (AAOABObjectType)System.Enum.Parse(typeof(AAOABObjectType), objManageRec.ObjectType);
                AAOABObjectAction _selectAction = selectedAction;
                DateTime date1;
                switch (_selectAction)
                {
                    case AAOABObjectAction.ClickOffset:
                    case AAOABObjectAction.DoubleClickOffSet:

                    case AAOABObjectAction.GetTableCellValue:
                    case AAOABObjectAction.GetGridCellValue:
                    case AAOABObjectAction.GetGridCellDropdownValues:
                    case AAOABObjectAction.GetGridColumnHeaderValues:
                    case AAOABObjectAction.GetAllGridRowsMatchingCell:
                    case AAOABObjectAction.GetGridCellCoordinates:
                    case AAOABObjectAction.GetGridCellText:
                    case AAOABObjectAction.GetGridColumnHeaderText:

                    case AAOABObjectAction.SetGridCellValue:
                    case AAOABObjectAction.SetGridCellValueCoordinate:

                        pnlVariable.Visible = true;
                        pnlVariable.BringToFront();

                        // Table objects whose action name contains a resource-defined substring
                        // get String variables only. Every other grid action offers both Number
                        // and String variables, with different selector flags.
                        if ((item.Equals(AAOABObjectType.TABLE) || item.Equals(AAOABObjectType.HTMLTABLE))
                            && selectedAction.ToString().ToLower().Contains(ResourceStrings.MemoryAccessor.GetString2(8070)))
                        {
                            F2Support.FillVariableCombo(objManageRec.MyCommand, cmbVariable, "String", true, false, false, false, false, true);
                        }
                        else
                        {
                            F2Support.FillVariableCombo(objManageRec.MyCommand, cmbVariable, "Number,String", false, false, true, false, true, true);
                        }
                        // Selecting index 0 throws if the fill left the combo empty. The catch
                        // then skips the remaining layout for this action.
                        cmbVariable.SelectedIndex = 0;
                        cmbVariable.DropDownStyle = ComboBoxStyle.DropDownList;
                        cmbVariable.EnableF2Support = false;

                        if (item.Equals(AAOABObjectType.DATAGRID) && _selectAction == AAOABObjectAction.SetGridCellValue)
                        {
                            pnlRow.Visible = true;
                            fillPanelValues(pnlRow);
                            pnlRow.BringToFront();
                            this.txtTableValue.Visible = false;
                            // Height 48 shows only the row and column boxes. The variable panel
                            // moves below them: 224 + 48 + 1 = 273.
                            pnlRow.Height = 48;
                            pnlVariable.Location = new Point(pnlRow.Location.X, pnlRow.Location.Y + pnlRow.Height + 1);
                        }
                        else if (item.Equals(AAOABObjectType.DATAGRID) && _selectAction == AAOABObjectAction.SetGridCellValueCoordinate)
                        {
                            pnlInputCheckpoint.Visible = true;
                            fillPanelValues(pnlInputCheckpoint);
                            pnlInputCheckpoint.BringToFront();
                            // The variable panel is back at pnlRow's location (y 224) after the
                            // reset, so the input panel lands at 224 + 28 + 1 = 253.
                            pnlInputCheckpoint.Location = new Point(pnlVariable.Location.X, pnlVariable.Location.Y + pnlVariable.Height + 1);
                        }
                        break;

                    case AAOABObjectAction.SetText:
                    case AAOABObjectAction.AppendText:
                        pnlInputCheckpoint.Visible = true;
                        lblHint.Visible = false;
                        lblDelay.Visible = true;
                        txtDelayTime.Visible = true;
                        BtnMagnifierTool.Visible = true;
                        // Height 56 exposes the second line of the panel, which holds the delay
                        // box and the magnifier button. The buttons then sit at 224 + 56 + 2 =
                        // 282.
                        pnlInputCheckpoint.Height = 56;
                        fillPanelValues(pnlInputCheckpoint);
                        // "0" is the starting delay. For WPF and WinForms targets,
                        // saveParameterBasedOnAction later replaces it with 1000.
                        txtDelayTime.Text = "0";
                        txtDelayTime.BringToFront();
                        pnlInputCheckpoint.BringToFront();
                        btnPerform.Visible = true;
                        btnPerform.Top = btnStore.Top = pnlInputCheckpoint.Top + pnlInputCheckpoint.Height + 2;
                        break;

                    case AAOABObjectAction.DoubleClick:
                        btnPerform.Visible = true;
                        // No input panel for this action; the perform button sits under the action
                        // combo at 200 + 21 + 5 = 226.
                        btnPerform.Top = cmbAction.Top + cmbAction.Height + 5;
                        break;

                    case AAOABObjectAction.GetAttribute:
                    case AAOABObjectAction.GetTextValue:
                        cmbVariable.Text = string.Empty;
                        // The branch is picked by a resource-defined substring of the lowercased
                        // action name. One branch asks for a variable name in the input panel; the
                        // other offers the item list as an editable value combo.
                        if (selectedAction.ToString().ToLower().Contains(ResourceStrings.MemoryAccessor.GetString2(8164)))
                        {
                            pnlInputCheckpoint.Visible = true;
                            fillPanelValues(pnlInputCheckpoint);
                            pnlInputCheckpoint.BringToFront();
                            lblInputCaption.Text = "Variable Name*";
                        }
                        else if (selectedAction.ToString().ToLower().Contains(ResourceStrings.MemoryAccessor.GetString2(8196)))
                        {
                            pnlVariable.Visible = true;
                            fillPanelValues(pnlVariable);
                            pnlVariable.BringToFront();
                            lblVariableName.Text = "Value*";
                            try
                            {
                                cmbVariable.Items.Clear();
                                cmbVariable.DataSource = null;
                            }
                            catch { }
                            // DropDown, unlike DropDownList, lets the user type a value that isn't
                            // among the listed items.
                            cmbVariable.DropDownStyle = ComboBoxStyle.DropDown;

                            if (objManageRec.AAObjNode != null)
                            {
                                foreach (AAObjectItem AAItem in objManageRec.AAObjNode.Items)
                                {
                                    cmbVariable.Items.Add(AAItem.Item);
                                }
                            }

                            if (objManageRec.AAObjNode.objItem != null)
                            {

                                //if item type is WPFListItem or WPFListViewItem or objItem.Role is LIST_ITEM then show value
                                if (objManageRec.Technology != AAOABTechnologyType.SAPGUI)
                                {
                                    if (item.Equals(AAOABObjectType.WPFListItem) || item.Equals(AAOABObjectType.WPFListViewItem) ||
                                        objManageRec.AAObjNode.objItem.Role == AAOABObjectType.LIST_ITEM)
                                    {
                                        cmbVariable.Text = objManageRec.AAObjNode.objItem.Value;
                                    }
                                    else
                                    {
                                        cmbVariable.Text = GetControlName(objManageRec.AAObjNode.objItem);
                                    }
                                }
                                else
                                {
                                    cmbVariable.Text = objManageRec.AAObjNode.objItem.Value;
                                }
                            }

                            // Falls back to the first listed item only when nothing was
                            // preselected.
                            if (cmbVariable.Items.Count > 0 && String.IsNullOrEmpty(cmbVariable.Text))
                            {
                                cmbVariable.SelectedIndex = 0;
                            }
                        }

                        // This is the only branch that turns F2 variable selection back on for
                        // cmbVariable. The grid and GetProperty branches switch it off.
                        cmbVariable.EnableF2Support = true;

                        if (item.Equals(AAOABObjectType.WPFListItem) || item.Equals(AAOABObjectType.WPFListViewItem))
                        {
                            btnPerform.Visible = true;
                        }
                        break;

                    case AAOABObjectAction.SetTableCellValue:
                        pnlRow.Visible = true;
                        fillPanelValues(pnlRow);
                        // Full height 72 shows row, column and value boxes. The buttons move to
                        // 224 + 72 + 2 = 298.
                        pnlRow.Height = 72;
                        pnlRow.BringToFront();
                        // Makes the store handler read the table value box.
                        parameterControl = txtTableValue;
                        btnPerform.Top = btnStore.Top = pnlRow.Top + pnlRow.Height + 2;
                        break;

                    case AAOABObjectAction.FillPagePart:
                        pnlFindText.Visible = true;
                        fillPanelValues(pnlFindText);
                        pnlFindText.BringToFront();
                        // Buttons sit below the two-line find panel: 224 + 53 + 2 = 279.
                        btnPerform.Top = btnStore.Top = pnlFindText.Top + pnlFindText.Height + 2;
                        break;

                    case AAOABObjectAction.GetPageInfo:
                        pnlInputCheckpoint.Visible = true;
                        fillPanelValues(pnlInputCheckpoint);
                        lblInputCaption.Text = ResourceStrings.MemoryAccessor.GetString2(8224);
                        break;

                    case AAOABObjectAction.GetProperty:
                        pnlPropertyIndex.Visible = true;
                        pnlVariable.Visible = true;
                        F2Support.FillVariableCombo(objManageRec.MyCommand, cmbVariable, ResourceStrings.MemoryAccessor.GetString2(8248), false, false, true, false, true, true);
                        cmbVariable.SelectedIndex = 0;
                        cmbVariable.DropDownStyle = ComboBoxStyle.DropDownList;
                        cmbVariable.EnableF2Support = false;
                        // The variable panel is stacked under the property picker at 224 + 28 + 1
                        // = 253.
                        pnlVariable.Location = new Point(pnlVariable.Location.X, pnlPropertyIndex.Location.Y + pnlPropertyIndex.Height + 1);
                        FillPropertyCombo();
                        break;

                    case AAOABObjectAction.PerformParametrizedAction:
                        // Height 44 reveals the hint label at y 28. addColumnInFlowLayout then
                        // places the buttons at 224 + 44 + 2 = 270.
                        pnlInputCheckpoint.Height = 44;
                        lblHint.Visible = true;
                        addColumnInFlowLayout("Regular Expression");
                        // Defaults to today. A captured date of 5 March 2024 is shown as
                        // "03/05/24".
                        date1 = DateTime.Now;

                        if (objManageRec.AAObjNode.objNode.Role == AAOABObjectType.MS_ACCESS_RECORD)
                        {
                            // An Excel record shows its raw value unformatted, and the break skips
                            // the date formatting below.
                            if (objManageRec.Technology == AAOABTechnologyType.MICROSOFT_EXCELL)
                            {
                                txtCheckPointVar.Text = objManageRec.AAObjNode.objItem.Value;
                                break;
                            }
                            // DateTime.Parse uses the current culture. Text it can't read throws,
                            // and the catch leaves the box empty as addColumnInFlowLayout cleared
                            // it.
                            date1 = DateTime.Parse(objManageRec.AAObjNode.objItem.Value);
                        }
                        else if (objManageRec.AAObjNode.objNode.Role == AAOABObjectType.MS_ACCESS_FIELD || objManageRec.AAObjNode.objNode.Role == AAOABObjectType.MS_ACCESS_COMBOBOX)
                        {
                            date1 = DateTime.Parse(objManageRec.AAObjNode.objNode.Value);
                        }
                        // Month and day as two digits each ("mm"/"dd" are not number formats).
                        txtCheckPointVar.Text = date1.Month.ToString("00") + "/" + date1.Day.ToString("00") + "/" + date1.Year.ToString().Remove(0, 2);
                        break;

                    case AAOABObjectAction.GetTableSize:
                        addColumnInFlowLayout("Regular Expression");
                        break;

                    case AAOABObjectAction.GetTableCellCoordinates:
                        addColumnInFlowLayout("Skip and Type");
                        // Digits only, at most four. The reset removes this handler on every
                        // action change, so no more than one copy is attached.
                        txtCheckPointVar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(OnlyDigit);
                        txtCheckPointVar.MaxLength = 4;
                        break;

                    case AAOABObjectAction.SetDate:
                        addColumnInFlowLayout("Year");
                        // Digits only, with no length cap beyond the reset's MaxLength of 0, which
                        // a TextBox treats as no set limit.
                        txtCheckPointVar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(OnlyDigit);
                        break;

                    case AAOABObjectAction.GetDate:
                        pnlDateRange.Visible = true;
                        btnPerform.Visible = true;
                        // Buttons sit below the date range panel: 224 + 65 + 2 = 291.
                        btnPerform.Top = btnStore.Top = pnlDateRange.Top + pnlDateRange.Height + 2;
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills the GetProperty picker with the same names HideRows leaves visible: hidden names
        /// are skipped, except ObjectId for technologies not excluded, and the browser's excluded
        /// lists are also skipped.
        /// </summary>
        private void FillPropertyCombo()
        {
            try
            {
                cmbGetProperty.Items.Clear();
                // Reads the column named by a resource string. The names are sorted
                // alphabetically, so the order differs from the grid's.
                List<string> propertyNames = objManageRec.PropertyInfoTable.AsEnumerable()
                    .Select(row => row.Field<string>(ResourceStrings.MemoryAccessor.GetString2(14406)))
                    .ToList();
                propertyNames.Sort();
                foreach (string propertyName in propertyNames)
                {
                    if (!objManageRec.hideRowName.Contains(propertyName))
                    {
                        if (objManageRec.Technology != AAOABTechnologyType.HTML_BROWSER
                            || (!objManageRec.HtmlExcludedRows.Contains(propertyName) && !objManageRec.HtmlExcludedGetProperties.Contains(propertyName)))
                        {
                            cmbGetProperty.Items.Add(propertyName);
                        }
                    }
                    else if (propertyName.Equals(StringEnum.GetStringValue(AAOABObjectPropertyName.ObjectId)) && !objManageRec.ObejctIdExcludeTech.Contains(objManageRec.Technology))
                    {
                        cmbGetProperty.Items.Add(propertyName);
                    }
                }
                // Throws if every name was filtered out; the catch leaves the picker empty.
                cmbGetProperty.SelectedIndex = 0;
            }
            catch { }
        }

        /// <summary>
        /// Shows the single-line input panel with the given caption and the perform button. The
        /// buttons are placed from the panel's current height, so callers that change the height
        /// must do it first.
        /// </summary>
        private void addColumnInFlowLayout(string caption)
        {
            pnlInputCheckpoint.Visible = true;
            fillPanelValues(pnlInputCheckpoint);
            pnlInputCheckpoint.BringToFront();
            lblInputCaption.Text = caption;
            btnPerform.Visible = true;
            btnPerform.Top = btnStore.Top = pnlInputCheckpoint.Top + pnlInputCheckpoint.Height + 2;
        }

        /// <summary>
        /// Clears only the panel's direct children: text boxes are emptied and combos lose their
        /// items. Labels and other controls keep their text.
        /// </summary>
        private void fillPanelValues(Control panel)
        {
            try
            {
                foreach (Control control in panel.Controls)
                {
                    if (control is AATextBox)
                    {
                        control.Text = string.Empty;
                    }
                    else if (control is AACombobox)
                    {
                        ((AACombobox)control).Items.Clear();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns every optional part of the action panel to its hidden default. The values 224,
        /// 258 and 29 match the designer's stacking spot and the one-line input height.
        /// </summary>
        private void ToggleParameterizationSection()
        {
            cmbVariable.DropDownStyle = ComboBoxStyle.DropDown;

            pnlVariable.Visible = false;
            lblVariableName.Text = "Value*";
            pnlRow.Visible = false;
            // Undoes the shifts that the grid and GetProperty branches apply to the variable
            // panel.
            pnlVariable.Location = pnlRow.Location;
            txtTableValue.Visible = true;

            pnlFindText.Visible = false;

            pnlInputCheckpoint.Visible = false;
            pnlInputCheckpoint.Top = 224;
            lblInputCaption.Visible = true;
            lblInputCaption.Text = UIConstants.Txt_Status;

            btnStore.Visible = false;
            btnStore.Top = 258;

            btnPerform.Visible = false;
            btnPerform.Top = 258;

            SetRecordingPaused(false, "");
            pnlPropertyIndex.Visible = false;
            // Removing with a new delegate works because delegates compare equal when their target
            // and method match.
            txtCheckPointVar.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(OnlyDigit);
            txtCheckPointVar.MaxLength = 0;
            pnlDateRange.Visible = false;
            pnlInputCheckpoint.Height = 29;
            lblDelay.Visible = false;
            txtDelayTime.Visible = false;
            lblHint.Visible = false;
            BtnMagnifierTool.Visible = false;
        }

        private void pbManage_Click1(object sender, EventArgs e)
        {
            // Recording is paused while the message boxes are open. The finally resumes it on
            // every return path.
            objManageRec.pauseSMARTRecording();
            string status = string.Empty;
            try
            {
                try
                {
                    // The placeholder from the constructor always has empty text, so the store
                    // action shows this message until txtTableValue has been assigned.
                    if (String.IsNullOrEmpty(parameterControl.Text))
                    {
                        MessageBox.Show(ResourceStrings.MemoryAccessor.GetString2(8424), UIConstants.msg_TitleElveRo,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (parameterControl.Text.ToLower().Equals(ResourceStrings.MemoryAccessor.GetString2(8502).ToLower()))
                    {
                        MessageBox.Show(ResourceStrings.MemoryAccessor.GetString2(8558), UIConstants.msg_TitleElveRo,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // A name that is already a variable only updates the status and the box text;
                    // CreateVariable runs only for new names.
                    if (F2Support.IsValidVariable("$" + parameterControl.Text + "$", objManageRec.MyCommand))
                    {
                        status = ResourceStrings.MemoryAccessor.GetString2(8636) + parameterControl.Text + ResourceStrings.MemoryAccessor.GetString2(8658);
                        ReurnValueIfTextBoxF2(parameterControl);
                        return;
                    }

                    // An empty return means the variable was created. Any other string is shown to
                    // the user as the reason it wasn't.
                    string message = objManageRec.CreateVariable(parameterControl.Text);
                    if (String.IsNullOrEmpty(message))
                    {
                        status = ResourceStrings.MemoryAccessor.GetString2(8694) + parameterControl.Text + ResourceStrings.MemoryAccessor.GetString2(8716);
                        ReurnValueIfTextBoxF2(parameterControl);
                    }
                    else
                    {
                        MessageBox.Show(message, UIConstants.msg_TitleElveRo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                catch { }
            }
            finally
            {
                objManageRec.resumeSMARTRecording();
                // The status bar changes only when a status was set. Paths that showed a message
                // box leave the old caption.
                if (!String.IsNullOrEmpty(status))
                {
                    SetStatusBarCaption(status);
                }
            }
        }

        /// <summary>
        /// Turns the name into a variable reference, so "Total" becomes "$Total$". The placeholder
        /// control is neither type, so nothing changes there; combos are rewritten only for
        /// GetTextValue and GetAttribute.
        /// </summary>
        private void ReurnValueIfTextBoxF2(Control control)
        {
            try
            {
                if (control is AATextBox)
                {
                    control.Text = "$" + parameterControl.Text + "$";
                }
                else if (control is AACombobox)
                {
                    if (objManageRec.SelectedAction == AAOABObjectAction.GetTextValue || objManageRec.SelectedAction == AAOABObjectAction.GetAttribute)
                    {
                        control.Text = "$" + parameterControl.Text + "$";
                    }
                }
            }
            catch { }
        }

        private void frmAllProperty_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is off for these child controls' own handlers, so this runs only for
                // the editors wired to it in the designer. Recording pauses while the variable
                // selector is open.
                if (e.KeyCode == Keys.F2)
                {
                    objManageRec.pauseSMARTRecording();
                    Control c = (Control)sender;
                    // Compares the exact type name, so a subclass of either control doesn't match
                    // and gets no selector.
                    if (c.GetType().ToString().Equals("TA.CustomControls.AATextBox"))
                    {
                        AATextBox tb = (AATextBox)c;
                        if (tb.EnableF2Support)
                        {
                            F2Support.ShowVaribleSelector(c, objManageRec.MyCommand, true, true, true, true, false, false, true);
                        }
                    }
                    else if (c.GetType().ToString().Equals("TA.CustomControls.AACombobox"))
                    {
                        AACombobox cb = (AACombobox)c;
                        if (cb.EnableF2Support)
                        {
                            // A combo with this name gets a different set of selector flags from
                            // every other F2 target.
                            if (c.Name == "cmbIndexValue")
                            {
                                F2Support.ShowVaribleSelector(c, objManageRec.MyCommand, false, false, true, false, true, false, false);
                            }
                            else
                            {
                                F2Support.ShowVaribleSelector(c, objManageRec.MyCommand, true, true, true, true, false, false, true);
                            }
                        }
                    }
                    objManageRec.resumeSMARTRecording();
                }
            }
            catch { }
        }

        public void SetF2Tip(string TipCaption)
        {
            // Used only through SetRecordingPaused in the shown code.
            lblF2Tip.Text = "Press F2 key for to parameterize " + TipCaption + " using global variable";
        }

        private void SetRecordingPaused(bool Visible, string TipCaption = "")
        {
            f2Tip.Visible = Visible;
            lblF2Tip.Visible = Visible;
            if (Visible)
            {
                // Trailing colons are trimmed before whitespace. "Value:" becomes "Value", but
                // "Name: " keeps its colon, because the last character is a space when
                // TrimEnd(':') runs.
                SetF2Tip(TipCaption.TrimEnd(':').Trim());
            }
        }

        public void SetStatusBarCaption(string captionString)
        {
            StatusBarLabel.Text = captionString;
        }

        private void btnPerform_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Inputs are copied into the recorder before it performs the action, so
                // PerformObjectAction sees what the user typed. Errors from either call are
                // swallowed.
                saveParameterBasedOnAction(objManageRec.SelectedAction);
                objManageRec.PerformObjectAction();
            }
            catch
            {
            }
        }

        private bool UpdateVariable(string newVariableName)
        {
            try
            {
                // Stores the name as a "$name$" reference; "Count" becomes "$Count$". The result
                // is false only if the recorder's setter throws.
                objManageRec.AssignToVariable = "$" + newVariableName + "$";
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Copies the controls shown for the action into the recorder fields that action reads.
        /// Actions without a case change nothing and still return true. False is returned only when
        /// an exception escapes every case.
        /// </summary>
        public bool saveParameterBasedOnAction(AAOABObjectAction SelectedAction)
        {
            try
            {
                AAOABObjectAction action = SelectedAction;
                switch (action)
                {
                    case AAOABObjectAction.ClickOffset:
                    case AAOABObjectAction.DoubleClickOffSet:
                    case AAOABObjectAction.GetTableCellValue:
                    case AAOABObjectAction.GetGridCellValue:
                    case AAOABObjectAction.GetGridCellDropdownValues:
                    case AAOABObjectAction.GetGridColumnHeaderValues:
                    case AAOABObjectAction.GetAllGridRowsMatchingCell:
                    case AAOABObjectAction.GetGridCellCoordinates:
                    case AAOABObjectAction.GetGridCellText:
                    case AAOABObjectAction.GetGridColumnHeaderText:
                        UpdateVariable(cmbVariable.Text);
                        break;
                    case AAOABObjectAction.SetGridCellValue:
                        UpdateVariable(cmbVariable.Text);
                        objManageRec.Row = txtRow.Text;
                        objManageRec.Column = (txtColumn.Text);
                        break;
                    case AAOABObjectAction.SetGridCellValueCoordinate:
                        UpdateVariable(cmbVariable.Text);
                        objManageRec.TextValue = txtCheckPointVar.Text;
                        break;
                    case AAOABObjectAction.SetText:
                    case AAOABObjectAction.AppendText:
                        objManageRec.TextValue = txtCheckPointVar.Text;
                        objManageRec.Delay = txtDelayTime.Text;
                        // For WPF and WinForms targets in .NET applications, an empty or "0" delay
                        // becomes 1000; any other value is kept.
                        if (objManageRec.AAObjNode.objNode.Technology.applicationType == AAOABApplicationType.NET_APPLICATION)
                        {
                            if (objManageRec.AAObjNode.objNode.Technology.techType == AAOABTechnologyType.WPF || objManageRec.AAObjNode.objNode.Technology.techType == AAOABTechnologyType.WINFORM)
                            {
                                if (String.IsNullOrEmpty(objManageRec.Delay) || objManageRec.Delay == "0")
                                {
                                    objManageRec.Delay = "1000";
                                }
                            }
                        }
                        break;
                    case AAOABObjectAction.Check:
                    case AAOABObjectAction.UnCheck:
                    case AAOABObjectAction.SetCheckbox:
                        try
                        {
                            // Reuses the action's enum name as a checkbox status name. A name with
                            // no matching status throws inside the inner try, and StatusToSet
                            // keeps its previous value.
                            objManageRec.StatusToSet = (SMARTRecorderBase.CheckBoxStatus)Enum.Parse(typeof(SMARTRecorderBase.CheckBoxStatus), action.ToString());
                        }
                        catch { }
                        break;
                    case AAOABObjectAction.GetAttribute:
                        objManageRec.Index = txtCheckPointVar.Text;
                        break;
                    case AAOABObjectAction.GetTextValue:
                        objManageRec.TextValue = cmbVariable.Text;
                        break;
                    case AAOABObjectAction.SetTableCellValue:
                        objManageRec.TextValue = txtTableValue.Text;
                        objManageRec.Row = txtRow.Text;
                        objManageRec.Column = txtColumn.Text;
                        break;
                    case AAOABObjectAction.FillPagePart:
                        objManageRec.TextValue = txtTextValue.Text;
                        objManageRec.FindText = txtFindText.Text;
                        break;
                    case AAOABObjectAction.GetPageInfo:
                        objManageRec.CsvPath = txtCheckPointVar.Text;
                        break;
                    case AAOABObjectAction.GetProperty:
                        UpdateVariable(cmbVariable.Text);
                        objManageRec.PropertyName = cmbGetProperty.Text;
                        break;
                    case AAOABObjectAction.GetTableSize:
                        // GetTableSize, SetDate, GetTableCellCoordinates and
                        // PerformParametrizedAction all send txtCheckPointVar's text as
                        // PropertyValue. They differ only in the PropertyName passed with it.
                        objManageRec.PropertyName = "None";
                        objManageRec.PropertyValue = txtCheckPointVar.Text;
                        break;
                    case AAOABObjectAction.SetDate:
                        objManageRec.PropertyName = ResourceStrings.MemoryAccessor.GetString2(9138);
                        objManageRec.PropertyValue = txtCheckPointVar.Text;
                        break;
                    case AAOABObjectAction.GetTableCellCoordinates:
                        objManageRec.PropertyName = ResourceStrings.MemoryAccessor.GetString2(9158);
                        objManageRec.PropertyValue = txtCheckPointVar.Text;
                        break;
                    case AAOABObjectAction.PerformParametrizedAction:
                        objManageRec.PropertyName = ResourceStrings.MemoryAccessor.GetString2(9170);
                        objManageRec.PropertyValue = txtCheckPointVar.Text;
                        break;
                    case AAOABObjectAction.GetDate:
                        objManageRec.FromDate = txtFromDate.Text;
                        objManageRec.ToDate = txtToDate.Text;
                        break;
                    default:
                        break;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Wired to picCancel's click. It opens the insert-checkpoint dialog for the recorder and
        /// queues the command the dialog returns.
        /// </summary>
        private void createInsertCheckPoint_Click(object sender, EventArgs e)
        {
            try
            {
                // Drops TopMost so the dialog can appear above this window; the finally restores
                // it.
                TopMost = false;
                ICommand command = objManageRec.GetDefaultInsertCheckpoint(null);
                // The recorder itself is passed as the dialog's contract. If that cast fails, the
                // exception is logged and nothing is queued.
                TA.EditorX.UI.InsertCheckpoint.InsertCheckpoint objInsertCheckpoint = new TA.EditorX.UI.InsertCheckpoint.InsertCheckpoint((TA.EditorX.UI.InsertCheckpoint.IInsertCheckpointContract)objManageRec);
                objInsertCheckpoint.CheckpointUIOwner = this;

                ICommand newCommand = objInsertCheckpoint.ShowInsertCheckpointUI(command);

                if (newCommand != null)
                {
                    objManageRec.AddCommandInQueue(newCommand);
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Core, Log.LogTypes.Error, UIConstants.txtSMARTRecorder, string.Empty, ex);
            }
            finally
            {
                TopMost = true;
                // Clears the captured node even after an error. The capture-image handler then
                // does nothing until the recorder supplies a new node.
                objManageRec.AAObjNode = null;
            }
        }

        private void formMove(object sender, EventArgs e)
        {
            // Runs on every location change, including the programmatic moves in SetStyles and
            // GetRecordingWinPostion, so the recorder always holds the form's current bounds.
            RECT rect = new RECT();
            rect.Left = this.Left;
            rect.Right = this.Right;
            rect.Bottom = this.Bottom;
            rect.Top = this.Top;
            objManageRec.frmRect = rect;
            objManageRec.UpdateRecordingUiLocation();
        }

        private void dgvProperties_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgvProperties_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgvProperties_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                // In column 0, the row whose lowercased name equals GlobalVariable_Flags can't be
                // toggled. Column 4 toggles on every row, subject to EnableCellFunction's rule.
                if (e.ColumnIndex == 0)
                {
                    if (!dgvProperties.Rows[e.RowIndex].Cells[1].Value.ToString().ToLower().Equals(UIConstants.GlobalVariable_Flags))
                    {
                        EnableCellFunction((DataGridViewCell)dgvProperties.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                    }
                }
                else if (e.ColumnIndex == 4)
                {
                    EnableCellFunction((DataGridViewCell)dgvProperties.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                }
            }
            catch { }
            finally
            {
                // Ends any edit the click began, whether or not the toggle succeeded.
                dgvProperties.EndEdit();
            }
        }

        /// <summary>
        /// Toggles a flag cell. A cell whose Tag is true is switched off (Tag false), with the off
        /// image of its column as performFlip draws it: Disable.png in column 0, ">" in column 4;
        /// column 4 on shows "P". The cells are taken as plain cells: Mono binds an Image column
        /// of the table as text cells. Column 4 can only be switched on while the same row's column
        /// 0 is on. Switching column 0 on also switches column 4 off if it was on, because the
        /// recursive call sees column 4's Tag true and takes the else branch. Switching column 0
        /// off leaves column 4 unchanged.
        /// </summary>
        private void EnableCellFunction(DataGridViewCell a)
        {
            // The state is read from the image Tag. A Tag of true prints as "True" and compares
            // equal after lowercasing.
            if (!((Image)a.Value).Tag.ToString().ToLower().Equals("true"))
            {

                if (a.ColumnIndex == 0)
                {
                    a.Value = Routines.GetImage("Enable.png");
                    ((Image)a.Value).Tag = true;
                    // Reuses the same method on column 4 so its off image and Tag are set in one
                    // place.
                    if (((Image)dgvProperties.Rows[a.RowIndex].Cells[4].Value).Tag.ToString().ToLower().Equals("true"))
                    {
                        EnableCellFunction((DataGridViewCell)dgvProperties.Rows[a.RowIndex].Cells[4]);
                    }
                }
                else if (((Image)dgvProperties.Rows[a.RowIndex].Cells[0].Value).Tag.ToString().ToLower().Equals("true"))
                {
                    a.Value = Routines.GetImage("P");
                    ((Image)a.Value).Tag = true;
                }

            }
            else
            {
                a.Value = Routines.GetImage(a.ColumnIndex == 4 ? ">" : "Disable.png");
                ((Image)a.Value).Tag = false;
            }
        }

        private void btnMagnifierTool_ButtonClick(object sender, EventArgs e)
        {
            // Wired to btnCaptureImage's click. It needs a captured node, so it does nothing after
            // createInsertCheckPoint_Click has cleared it.
            if (objManageRec.AAObjNode == null)
            {
                return;
            }

            objManageRec.pauseSMARTRecording();
            AAAvatarAccessBridge.AvatarAccessBridge avatarBridge = new AAAvatarAccessBridge.AvatarAccessBridge(objManageRec.MyCommand.ParentTask.LocalAvatar);

            try
            {
                IntPtr wndHandle = IntPtr.Zero;
                Automation.Core.CommonFiles.Avatar.Avatar.AvatarTypes avatarType = Automation.Core.CommonFiles.Avatar.Avatar.AvatarTypes.Hwnd;

                // The recorder fills in the window handle and the avatar kind. A window avatar
                // gets a region chosen by the user; a process avatar gets the whole window. Any
                // other kind yields no image and ends the method.
                objManageRec.GetAvatarDetail(ref wndHandle, ref avatarType);

                Bitmap _Image = null;

                if (avatarType == Automation.Core.CommonFiles.Avatar.Avatar.AvatarTypes.Hwnd)
                {
                    _Image = CaptureWindowRegion(wndHandle, objManageRec.WindowTitle);
                }
                else if (avatarType == Automation.Core.CommonFiles.Avatar.Avatar.AvatarTypes.Process)
                {
                    _Image = CaptureWindowProcess(wndHandle);
                }

                if (_Image == null)
                {
                    return;
                }

                // The new image is stored and the avatar file saved before the object image is
                // read back, so the picture box shows the saved version.
                avatarBridge.UpdateAvatarImage(objManageRec.AvatarId, _Image);

                avatarBridge.SaveAvatarFile();

                picboxObjImage.BackgroundImage = (Bitmap)(object)avatarBridge.GetObjectImageFromObjectID(objManageRec.AvatarId, objManageRec.ObjectId);
            }
            catch
            {
            }
            finally
            {
                // Recording resumes on every path, including the early return and swallowed
                // errors.
                objManageRec.resumeSMARTRecording();
            }
        }

        private Bitmap CaptureWindowRegion(IntPtr hWnd, string WindowTitle)
        {
            Rectangle rect = new Rectangle();
            Bitmap b = null;
            try
            {
                // A zero or hidden window handle returns null before this form is hidden, so the
                // finally restores a form that never disappeared.
                if ((hWnd == IntPtr.Zero) || (VisibleWindowList.IsWindowVisible(hWnd) == false))
                {
                    return null;
                }

                // Hides this always-on-top window so it doesn't cover the area being captured.
                Visible = false;

                VisibleWindowList vl = new VisibleWindowList();
                vl.BringToFront(null, hWnd);

                using (CaptureAreaForm form = new CaptureAreaForm(WindowTitle))
                {
                    DialogResult dr = form.ShowDialog();
                    if (dr == DialogResult.Cancel)
                    {
                        Visible = true;
                        this.Activate();

                        return null;
                    }

                    Size size = form._LastSize;
                    // A zero-sized selection leaves b null, so the method returns null.
                    if (size.Width > 0 && size.Height > 0)
                    {
                        b = form.captureImage;

                        rect = new Rectangle()
                        {
                            Location = form._LastLoc,
                            Size = size
                        };

                        Rectangle windowRect = Rectangle.Empty;
                        TA.EditorX.UI.Shared.Capture.GetWindowRect(hWnd, out windowRect);
                        // Negative window origins are clamped to 0, so offsets for a window
                        // starting off-screen are measured from the screen edge.
                        if (windowRect.X < 0)
                        {
                            windowRect.X = 0;
                        }
                        if (windowRect.Y < 0)
                        {
                            windowRect.Y = 0;
                        }

                        // Offsets are taken relative to the window. With the window at (100, 50)
                        // and a 120×40 selection at (300, 200), the code gives left 200, top 150,
                        // RectWidth 320 and RectHeight 190. The last two are the selection's right
                        // and bottom edges measured from the window's left and top.
                        objManageRec.RectLeft = rect.X - windowRect.X;
                        objManageRec.RectTop = rect.Y - windowRect.Y;
                        objManageRec.RectWidth = rect.Right - windowRect.Left;
                        objManageRec.RectHeight = rect.Bottom - windowRect.Top;

                        if (b != null)
                        {
                            // Crops the captured image to the selection's own rectangle.
                            b = TA.EditorX.UI.Shared.Capture.cropImage(b, rect);
                        }
                    }
                }

                return b;
            }
            catch
            {
                // An exception returns whatever image was captured so far, which may be uncropped
                // or null.
                return b;
            }
            finally
            {
                Visible = true;
                this.Activate();
            }
        }

        private Bitmap CaptureWindowProcess(IntPtr hWnd)
        {
            Bitmap _Image = null;
            Rectangle rect = new Rectangle();
            try
            {
                if ((hWnd == IntPtr.Zero) || (VisibleWindowList.IsWindowVisible(hWnd) == false))
                {
                    return null;
                }

                Visible = false;

                // Captures the whole window; any exception returns null.
                _Image = TA.EditorX.UI.Shared.Capture.CaptureWindow(hWnd);
                TA.EditorX.UI.Shared.Capture.GetWindowRect(hWnd, out rect);
                if (rect.X < 0)
                {
                    rect.X = 0;
                }
                if (rect.Y < 0)
                {
                    rect.Y = 0;
                }

                return _Image;
            }
            catch
            {
                return null;
            }
            finally
            {
                Visible = true;
                this.Activate();
            }
        }

        private void ckbToolTipOnCheckedChanged(object sender, EventArgs e)
        {
            // The checkbox starts checked in the designer, so the recorder's tooltip setting
            // changes only when the user toggles it.
            objManageRec.SetToolTipFor(ckbToolTip.Checked);
        }

        private void OnlyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Rejects every key except digits and control characters such as Backspace.
                // char.IsDigit also accepts decimal digits from other scripts.
                e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            }
            catch { }
        }

        public void GetRecordingWinPostion()
        {
            try
            {
                int screenLeftPoint = Screen.PrimaryScreen.WorkingArea.Left;
                int screenTopPoint = Screen.PrimaryScreen.WorkingArea.Top;

                // Convert.ToInt16 throws for text that isn't numeric or is outside −32768..32767.
                // The exception is logged and the form stays where SetStyles placed it.
                int screenLeft = Convert.ToInt16(ProductConfiguration.GetValue(ProductComponents.Editor, UIConstants.msg_TitleElveRo, SRFormPostionX, screenLeftPoint.ToString()));
                int screenTop = Convert.ToInt16(ProductConfiguration.GetValue(ProductComponents.Editor, UIConstants.msg_TitleElveRo, SRFormPostionY, screenTopPoint.ToString()));

                // A saved X that would put the form past the working area's right edge snaps to
                // that edge: 1800 becomes 1920 - 266 = 1654 on a 1920-wide work area. Any other
                // saved X is kept.
                if (screenLeft > Screen.PrimaryScreen.WorkingArea.Width - this.Width)
                {
                    screenLeft = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
                }

                // A saved Y above the work area's top is replaced by the vertically centered
                // position. With a 1040-high work area and a 540-high form, that is 520 − 270 =
                // 250.
                if (screenTop < screenTopPoint)
                {
                    screenTop = Convert.ToInt32(Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2);
                }

                Point frmLocation = new Point(screenLeft, screenTop);

                this.Location = frmLocation;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Editor, Log.LogTypes.Error, UIConstants.msg_TitleElveRo, string.Empty, ex);
            }
        }

        private void SaveRecordingWinPostion()
        {
            // Saves the outer Left and Top, the same values GetRecordingWinPostion restores into
            // Location.
            ProductConfiguration.SetValue(ProductComponents.Editor, UIConstants.msg_TitleElveRo, SRFormPostionX, this.Left.ToString());
            ProductConfiguration.SetValue(ProductComponents.Editor, UIConstants.msg_TitleElveRo, SRFormPostionY, this.Top.ToString());

        }

        private void TaskBarStartup_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveRecordingWinPostion();
        }

        /// <summary>
        /// The Tag holds the button's state. The first matching resource value pauses recording and
        /// disables the action and tab panels, the capture and perform buttons, and cancel. The
        /// second restores them and resumes. A Tag matching neither changes nothing.
        /// </summary>
        private void picPause_ButtonClick(object sender, EventArgs e)
        {
            if (picPause.Tag.ToString().Equals(ResourceStrings.MemoryAccessor.GetString2(9662)))
            {
                picPause.Tag = ResourceStrings.MemoryAccessor.GetString2(9676);
                picPause.ButtonBackGroundImage = Routines.GetImage(ResourceStrings.MemoryAccessor.GetString2(9692));
                pnlAction.Enabled = pnlTabs.Enabled = btnCaptureImage.ButtonEnabled = btnPerform.ButtonEnabled = false;
                picCancel.ButtonBackGroundImage = Routines.GetImage(ResourceStrings.MemoryAccessor.GetString2(9724));
                picCancel.ButtonEnabled = false;
                objManageRec.pauseSMARTRecording();
                return;
            }

            if (picPause.Tag.ToString().Equals(ResourceStrings.MemoryAccessor.GetString2(9756)))
            {
                picPause.Tag = ResourceStrings.MemoryAccessor.GetString2(9772);
                picPause.ButtonBackGroundImage = Routines.GetImage(ResourceStrings.MemoryAccessor.GetString2(9786));
                pnlAction.Enabled = pnlTabs.Enabled = btnCaptureImage.ButtonEnabled = btnPerform.ButtonEnabled = true;
                picCancel.ButtonBackGroundImage = Routines.GetImage(ResourceStrings.MemoryAccessor.GetString2(9816));
                picCancel.ButtonEnabled = true;
                objManageRec.resumeSMARTRecording();
            }
        }
        #endregion

        #region Other Private Methods

        private void TaskBarStartup_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is set in the designer, so the form sees keys pressed inside any
                // child control before the control does.
                if ((e.Alt == true) && (e.KeyCode == Keys.F4))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Editor, Log.LogTypes.Trace, UIConstants.txtSMARTRecorderForm, string.Empty, ex);
            }
        }

        private void picCheckpoint_MouseHover(object sender, EventArgs e)
        {
            // Builds a warning balloon with three resource-defined lines for the magnifier button.
            this.objToolTip = new ToolTip();
            objToolTip.IsBalloon = true;
            objToolTip.ToolTipIcon = ToolTipIcon.Warning;
            objToolTip.ToolTipTitle = "Help";
            objToolTip.SetToolTip(BtnMagnifierTool, ResourceStrings.MemoryAccessor.GetString2(9908) + Environment.NewLine + ResourceStrings.MemoryAccessor.GetString2(10072) + Environment.NewLine + ResourceStrings.MemoryAccessor.GetString2(10196));
        }

        /// <summary>
        /// Sets the same enabled states and images as picPause_ButtonClick, and also locks the
        /// tooltip checkbox and the pause button itself. It doesn't pause or resume the recorder;
        /// callers do that.
        /// </summary>
        public void PauseRecordingUI(bool isPaused)
        {
            if (isPaused)
            {
                picPause.Tag = "StopIsPlaying";
                picPause.ButtonBackGroundImage = Routines.GetImage("Resumebig.png");
                pnlAction.Enabled = pnlTabs.Enabled = btnCaptureImage.ButtonEnabled = btnPerform.ButtonEnabled = false;
                picCancel.ButtonBackGroundImage = Routines.GetImage("CancelGrey.PNG");
                picCancel.ButtonEnabled = false;
                ckbToolTip.Enabled = false;
                picPause.ButtonEnabled = false;
            }
            else
            {
                picPause.Tag = "PlayIsStop";
                picPause.ButtonBackGroundImage = Routines.GetImage("Pausebig.png");
                pnlAction.Enabled = pnlTabs.Enabled = btnCaptureImage.ButtonEnabled = btnPerform.ButtonEnabled = true;
                picCancel.ButtonBackGroundImage = Routines.GetImage("Cancel.PNG");
                picCancel.ButtonEnabled = true;
                ckbToolTip.Enabled = true;
                picPause.ButtonEnabled = true;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer-standard cleanup: the component container is disposed only when disposing
            // from managed code and it exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. Every option panel inside pnlAction sits at (1, 224), so only the one
        /// brought to front shows, and the store and perform buttons start at y 258. pnlAction and
        /// pnlCheckpoint overlap at (7, 7) inside pnlTabs, and the tab strip switches between them.
        /// picStop runs the stop handler, picCancel the insert-checkpoint dialog, btnStore the
        /// variable store, and btnCaptureImage the capture. The row, column and delay boxes accept
        /// digits only and have shortcuts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSMARTRecordingUI));
            this.tblMain = new TableLayoutPanel();
            this.pnlHeader = new Panel();
            this.picPause = new AACommandButton();
            this.InitTitleBar = new AALabel();
            this.picCancel = new AACommandButton();
            this.picStop = new AACommandButton();
            this.pnlBody = new Panel();
            this.ckbToolTip = new AACheckBox();
            this.statusStrip = new StatusStrip();
            this.StatusBarLabel = new ToolStripStatusLabel();
            this.tblObjectImageTab = new TableLayoutPanel();
            this.pnlTabs = new AAPanel();
            this.pnlCheckpoint = new Panel();
            this.lblTip = new AALabel();
            this.picboxObjImage = new PictureBox();
            this.lblCaptureHint = new AALabel();
            this.btnCaptureImage = new AACommandButton();
            this.lblObjectImage = new AALabel();
            this.pnlAction = new Panel();
            this.lblF2Tip = new AALabel();
            this.f2Tip = new AAF2Tip();
            this.cmbAction = new AACombobox();
            this.lblAction = new AALabel();
            this.dgvProperties = new DataGridView();
            this.lblProperties = new AALabel();
            this.btnPerform = new AACommandButton();
            this.btnStore = new AACommandButton();
            this.pnlPropertyIndex = new Panel();
            this.lblGetProperty = new AALabel();
            this.cmbGetProperty = new AACombobox();
            this.pnlVariable = new Panel();
            this.lblVariableName = new AALabel();
            this.cmbVariable = new AACombobox();
            this.pnlFindText = new Panel();
            this.txtTextValue = new AATextBox();
            this.lblTextValue = new AALabel();
            this.txtFindText = new AATextBox();
            this.lblFindText = new AALabel();
            this.pnlRow = new Panel();
            this.lblTableValue = new AALabel();
            this.txtColumn = new AATextBox();
            this.txtTableValue = new AATextBox();
            this.lblColumn = new AALabel();
            this.txtRow = new AATextBox();
            this.lblRow = new AALabel();
            this.pnlDateRange = new Panel();
            this.lblDateFormat = new AALabel();
            this.lblToDate = new AALabel();
            this.txtToDate = new AATextBox();
            this.lblFromDate = new AALabel();
            this.txtFromDate = new AATextBox();
            this.pnlInputCheckpoint = new Panel();
            this.txtDelayTime = new AATextBox();
            this.BtnMagnifierTool = new AACommandButton();
            this.lblDelay = new AALabel();
            this.lblHint = new AALabel();
            this.lblInputCaption = new AALabel();
            this.txtCheckPointVar = new AATextBox();
            this.tblMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.pnlTabs.SuspendLayout();
            this.pnlCheckpoint.SuspendLayout();
            ((ISupportInitialize)this.picboxObjImage).BeginInit();
            this.pnlAction.SuspendLayout();
            ((ISupportInitialize)this.dgvProperties).BeginInit();
            this.pnlPropertyIndex.SuspendLayout();
            this.pnlVariable.SuspendLayout();
            this.pnlFindText.SuspendLayout();
            this.pnlRow.SuspendLayout();
            this.pnlDateRange.SuspendLayout();
            this.pnlInputCheckpoint.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            this.tblMain.BackColor = Color.FromArgb(238, 238, 230);
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tblMain.Controls.Add(this.pnlHeader, 0, 0);
            this.tblMain.Controls.Add(this.pnlBody, 0, 1);
            this.tblMain.Dock = DockStyle.Fill;
            this.tblMain.Location = new Point(0, 0);
            this.tblMain.Margin = new Padding(0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 2;
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 12.52567F));
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 87.47433F));
            this.tblMain.Size = new Size(260, 514);
            this.tblMain.TabIndex = 0;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.FromArgb(238, 238, 230);
            this.pnlHeader.Controls.Add(this.picPause);
            this.pnlHeader.Controls.Add(this.InitTitleBar);
            this.pnlHeader.Controls.Add(this.picCancel);
            this.pnlHeader.Controls.Add(this.picStop);
            this.pnlHeader.Dock = DockStyle.Fill;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Margin = new Padding(0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(260, 64);
            this.pnlHeader.TabIndex = 0;
            // 
            // picPause
            // 
            this.picPause.BackColor = Color.FromArgb(238, 238, 230);
            this.picPause.ButtonBackGroundImage = null;
            this.picPause.ButtonDisableImage = null;
            this.picPause.ButtonEnabled = true;
            this.picPause.ButtonText = null;
            this.picPause.ButtonTextFont = null;
            this.picPause.Cursor = Cursors.Hand;
            this.picPause.IsDefault = false;
            this.picPause.Location = new Point(112, 7);
            this.picPause.MousePointer = AACommandButton.MouseSymbol.Hand;
            this.picPause.Name = "picPause";
            this.picPause.Size = new Size(99, 36);
            this.picPause.TabIndex = 1;
            this.picPause.Tag = ResourceStrings.MemoryAccessor.GetString2(10592);
            this.picPause.Text = ResourceStrings.MemoryAccessor.GetString2(10606);
            this.picPause.ToolTip = "";
            this.picPause.UseVisualStyleBackColor = false;
            this.picPause.OnButtonClick += new EventHandler(this.picPause_ButtonClick);
            // 
            // InitTitleBar
            // 
            this.InitTitleBar.AutoSize = true;
            this.InitTitleBar.BackColor = Color.FromArgb(238, 238, 230);
            this.InitTitleBar.DoNotChangeFont = false;
            this.InitTitleBar.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(10642), 8F);
            this.InitTitleBar.ForeColor = Color.Black;
            this.InitTitleBar.Location = new Point(18, 45);
            this.InitTitleBar.Name = "InitTitleBar";
            this.InitTitleBar.Size = new Size(66, 14);
            this.InitTitleBar.TabIndex = 2;
            this.InitTitleBar.Text = ResourceStrings.MemoryAccessor.GetString2(10674);
            // 
            // picCancel
            // 
            this.picCancel.BackColor = Color.FromArgb(238, 238, 230);
            this.picCancel.ButtonBackGroundImage = null;
            this.picCancel.ButtonDisableImage = null;
            this.picCancel.ButtonEnabled = true;
            this.picCancel.ButtonText = null;
            this.picCancel.ButtonTextFont = null;
            this.picCancel.Cursor = Cursors.Hand;
            this.picCancel.IsDefault = false;
            this.picCancel.Location = new Point(217, 7);
            this.picCancel.MousePointer = AACommandButton.MouseSymbol.Hand;
            this.picCancel.Name = "picCancel";
            this.picCancel.Size = new Size(35, 36);
            this.picCancel.TabIndex = 2;
            this.picCancel.Text = ResourceStrings.MemoryAccessor.GetString2(10736);
            this.picCancel.ToolTip = ResourceStrings.MemoryAccessor.GetString2(10772);
            this.picCancel.UseVisualStyleBackColor = false;
            this.picCancel.OnButtonClick += new EventHandler(this.createInsertCheckPoint_Click);
            // 
            // picStop
            // 
            this.picStop.BackColor = Color.FromArgb(238, 238, 230);
            this.picStop.ButtonBackGroundImage = null;
            this.picStop.ButtonDisableImage = null;
            this.picStop.ButtonEnabled = true;
            this.picStop.ButtonText = null;
            this.picStop.ButtonTextFont = null;
            this.picStop.Cursor = Cursors.Hand;
            this.picStop.IsDefault = false;
            this.picStop.Location = new Point(6, 7);
            this.picStop.MousePointer = AACommandButton.MouseSymbol.Hand;
            this.picStop.Name = "picStop";
            this.picStop.Size = new Size(99, 36);
            this.picStop.TabIndex = 0;
            this.picStop.Text = ResourceStrings.MemoryAccessor.GetString2(10828);
            this.picStop.ToolTip = "";
            this.picStop.UseVisualStyleBackColor = false;
            this.picStop.OnButtonClick += new EventHandler(this.btnCancel_ButtonClick);
            // 
            // pnlBody
            // 
            this.pnlBody.BackColor = Color.FromArgb(238, 238, 230);
            this.pnlBody.Controls.Add(this.ckbToolTip);
            this.pnlBody.Controls.Add(this.statusStrip);
            this.pnlBody.Controls.Add(this.tblObjectImageTab);
            this.pnlBody.Controls.Add(this.pnlTabs);
            this.pnlBody.Dock = DockStyle.Fill;
            this.pnlBody.Location = new Point(0, 64);
            this.pnlBody.Margin = new Padding(0);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new Size(260, 450);
            this.pnlBody.TabIndex = 1;
            // 
            // ckbToolTip
            // 
            this.ckbToolTip.AutoSize = true;
            this.ckbToolTip.BackColor = Color.FromArgb(238, 238, 230);
            this.ckbToolTip.Checked = true;
            this.ckbToolTip.CheckState = CheckState.Checked;
            this.ckbToolTip.Location = new Point(3, 385);
            this.ckbToolTip.Name = "ckbToolTip";
            this.ckbToolTip.Size = new Size(166, 17);
            this.ckbToolTip.TabIndex = 8;
            this.ckbToolTip.Text = ResourceStrings.MemoryAccessor.GetString2(10946);
            this.ckbToolTip.UseVisualStyleBackColor = false;
            this.ckbToolTip.CheckedChanged += new EventHandler(this.ckbToolTipOnCheckedChanged);
            // 
            // statusStrip
            // 
            this.statusStrip.GripMargin = new Padding(0);
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.StatusBarLabel });
            this.statusStrip.Location = new Point(0, 428);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(260, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 53;
            this.statusStrip.Text = ResourceStrings.MemoryAccessor.GetString2(11038);
            // 
            // StatusBarLabel
            // 
            this.StatusBarLabel.BackColor = Color.Transparent;
            this.StatusBarLabel.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(11066), 8.25F, FontStyle.Bold);
            this.StatusBarLabel.Margin = new Padding(0);
            this.StatusBarLabel.Name = "StatusBarLabel";
            this.StatusBarLabel.Size = new Size(85, 22);
            this.StatusBarLabel.Text = ResourceStrings.MemoryAccessor.GetString2(11128);
            this.StatusBarLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tblObjectImageTab
            // 
            this.tblObjectImageTab.BackColor = Color.Transparent;
            this.tblObjectImageTab.BackgroundImageLayout = ImageLayout.None;
            this.tblObjectImageTab.ColumnCount = 2;
            this.tblObjectImageTab.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 78F));
            this.tblObjectImageTab.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 375F));
            this.tblObjectImageTab.Cursor = Cursors.Hand;
            this.tblObjectImageTab.Location = new Point(15, 4);
            this.tblObjectImageTab.Margin = new Padding(5, 0, 0, 0);
            this.tblObjectImageTab.Name = "tblObjectImageTab";
            this.tblObjectImageTab.Padding = new Padding(5, 0, 0, 0);
            this.tblObjectImageTab.RowCount = 1;
            this.tblObjectImageTab.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblObjectImageTab.Size = new Size(167, 22);
            this.tblObjectImageTab.TabIndex = 50;
            this.tblObjectImageTab.MouseClick += new MouseEventHandler(this.tblObjectImageTab_MouseClick);
            // 
            // pnlTabs
            // 
            this.pnlTabs.BackColor = Color.FromArgb(238, 238, 230);
            this.pnlTabs.Controls.Add(this.pnlAction);
            this.pnlTabs.Controls.Add(this.pnlCheckpoint);
            this.pnlTabs.InnerPanelColor = Color.FromArgb(238, 238, 230);
            this.pnlTabs.IsRoundedPanel = false;
            this.pnlTabs.Location = new Point(2, 22);
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.OuterBorderColor = Color.FromArgb(190, 190, 160);
            this.pnlTabs.Size = new Size(255, 362);
            this.pnlTabs.TabIndex = 51;
            this.pnlTabs.XPosition = 3;
            this.pnlTabs.YPosition = 3;
            // 
            // pnlCheckpoint
            // 
            this.pnlCheckpoint.BackColor = Color.FromArgb(238, 238, 230);
            this.pnlCheckpoint.Controls.Add(this.lblTip);
            this.pnlCheckpoint.Controls.Add(this.picboxObjImage);
            this.pnlCheckpoint.Controls.Add(this.lblCaptureHint);
            this.pnlCheckpoint.Controls.Add(this.btnCaptureImage);
            this.pnlCheckpoint.Controls.Add(this.lblObjectImage);
            this.pnlCheckpoint.Location = new Point(7, 7);
            this.pnlCheckpoint.Name = "pnlCheckpoint";
            this.pnlCheckpoint.Size = new Size(243, 350);
            this.pnlCheckpoint.TabIndex = 1;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.BackColor = Color.FromArgb(238, 238, 230);
            this.lblTip.DoNotChangeFont = false;
            this.lblTip.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(11278), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTip.ForeColor = Color.Black;
            this.lblTip.Location = new Point(6, 207);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new Size(38, 14);
            this.lblTip.TabIndex = 16;
            this.lblTip.Text = ResourceStrings.MemoryAccessor.GetString2(11312);
            // 
            // picboxObjImage
            // 
            this.picboxObjImage.BackgroundImageLayout = ImageLayout.Stretch;
            this.picboxObjImage.BorderStyle = BorderStyle.FixedSingle;
            this.picboxObjImage.Location = new Point(9, 21);
            this.picboxObjImage.Name = "picboxObjImage";
            this.picboxObjImage.Size = new Size(222, 151);
            this.picboxObjImage.TabIndex = 15;
            this.picboxObjImage.TabStop = false;
            // 
            // lblCaptureHint
            // 
            this.lblCaptureHint.BackColor = Color.FromArgb(238, 238, 230);
            this.lblCaptureHint.DoNotChangeFont = false;
            this.lblCaptureHint.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(11350), 8F);
            this.lblCaptureHint.ForeColor = Color.Black;
            this.lblCaptureHint.Location = new Point(50, 206);
            this.lblCaptureHint.Name = "lblCaptureHint";
            this.lblCaptureHint.Size = new Size(175, 64);
            this.lblCaptureHint.TabIndex = 13;
            this.lblCaptureHint.Text = ResourceStrings.MemoryAccessor.GetString2(11384);
            // 
            // btnCaptureImage
            // 
            this.btnCaptureImage.BackColor = Color.FromArgb(238, 238, 230);
            this.btnCaptureImage.ButtonBackGroundImage = null;
            this.btnCaptureImage.ButtonDisableImage = null;
            this.btnCaptureImage.ButtonEnabled = true;
            this.btnCaptureImage.ButtonText = ResourceStrings.MemoryAccessor.GetString2(11618);
            this.btnCaptureImage.ButtonTextFont = null;
            this.btnCaptureImage.Cursor = Cursors.Hand;
            this.btnCaptureImage.IsDefault = false;
            this.btnCaptureImage.Location = new Point(119, 178);
            this.btnCaptureImage.MousePointer = AACommandButton.MouseSymbol.Hand;
            this.btnCaptureImage.Name = "btnCaptureImage";
            this.btnCaptureImage.Size = new Size(112, 22);
            this.btnCaptureImage.TabIndex = 11;
            this.btnCaptureImage.TabStop = false;
            this.btnCaptureImage.Text = ResourceStrings.MemoryAccessor.GetString2(11688);
            this.btnCaptureImage.ToolTip = "";
            this.btnCaptureImage.UseVisualStyleBackColor = false;
            this.btnCaptureImage.OnButtonClick += new EventHandler(this.btnMagnifierTool_ButtonClick);
            // 
            // lblObjectImage
            // 
            this.lblObjectImage.AutoSize = true;
            this.lblObjectImage.BackColor = Color.FromArgb(238, 238, 230);
            this.lblObjectImage.DoNotChangeFont = false;
            this.lblObjectImage.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(11724), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblObjectImage.ForeColor = Color.Black;
            this.lblObjectImage.Location = new Point(1, 2);
            this.lblObjectImage.Name = "lblObjectImage";
            this.lblObjectImage.Size = new Size(109, 14);
            this.lblObjectImage.TabIndex = 0;
            this.lblObjectImage.Text = ResourceStrings.MemoryAccessor.GetString2(11770);
            // 
            // pnlAction
            // 
            this.pnlAction.BackColor = Color.FromArgb(238, 238, 230);
            this.pnlAction.Controls.Add(this.lblF2Tip);
            this.pnlAction.Controls.Add(this.f2Tip);
            this.pnlAction.Controls.Add(this.cmbAction);
            this.pnlAction.Controls.Add(this.lblAction);
            this.pnlAction.Controls.Add(this.dgvProperties);
            this.pnlAction.Controls.Add(this.lblProperties);
            this.pnlAction.Controls.Add(this.btnPerform);
            this.pnlAction.Controls.Add(this.btnStore);
            this.pnlAction.Controls.Add(this.pnlPropertyIndex);
            this.pnlAction.Controls.Add(this.pnlVariable);
            this.pnlAction.Controls.Add(this.pnlFindText);
            this.pnlAction.Controls.Add(this.pnlRow);
            this.pnlAction.Controls.Add(this.pnlDateRange);
            this.pnlAction.Controls.Add(this.pnlInputCheckpoint);
            this.pnlAction.Location = new Point(7, 7);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new Size(243, 352);
            this.pnlAction.TabIndex = 0;
            // 
            // lblF2Tip
            // 
            this.lblF2Tip.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblF2Tip.BackColor = Color.FromArgb(238, 238, 230);
            this.lblF2Tip.DoNotChangeFont = false;
            this.lblF2Tip.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(11832), 8F);
            this.lblF2Tip.ForeColor = Color.Black;
            this.lblF2Tip.Location = new Point(5, 325);
            this.lblF2Tip.Name = "lblF2Tip";
            this.lblF2Tip.Size = new Size(227, 28);
            this.lblF2Tip.TabIndex = 13;
            this.lblF2Tip.Text = ResourceStrings.MemoryAccessor.GetString2(11872);
            // 
            // f2Tip
            // 
            this.f2Tip.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.f2Tip.AutoSize = true;
            this.f2Tip.BackColor = Color.FromArgb(238, 238, 230);
            this.f2Tip.Location = new Point(3, 308);
            this.f2Tip.Name = "f2Tip";
            this.f2Tip.Size = new Size(45, 19);
            this.f2Tip.TabIndex = 12;
            this.f2Tip.TabStop = false;
            // 
            // cmbAction
            // 
            this.cmbAction.DoNotChangeFont = false;
            this.cmbAction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAction.EnableF2Support = true;
            this.cmbAction.F2Form = null;
            this.cmbAction.FormattingEnabled = true;
            this.cmbAction.IntegralHeight = false;
            this.cmbAction.Location = new Point(62, 200);
            this.cmbAction.Name = "cmbAction";
            this.cmbAction.Size = new Size(177, 21);
            this.cmbAction.TabIndex = 1;
            this.cmbAction.ToolTip = "";
            this.cmbAction.SelectedIndexChanged += new EventHandler(this.cmbAction_SelectedIndexChanged);
            // 
            // lblAction
            // 
            this.lblAction.AutoSize = true;
            this.lblAction.BackColor = Color.FromArgb(238, 238, 230);
            this.lblAction.DoNotChangeFont = false;
            this.lblAction.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(12100), 8F);
            this.lblAction.ForeColor = Color.Black;
            this.lblAction.Location = new Point(0, 202);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new Size(44, 14);
            this.lblAction.TabIndex = 2;
            this.lblAction.Text = ResourceStrings.MemoryAccessor.GetString2(12136);
            // 
            // dgvProperties
            // 
            this.dgvProperties.AllowUserToAddRows = false;
            this.dgvProperties.AllowUserToDeleteRows = false;
            this.dgvProperties.AllowUserToResizeColumns = false;
            this.dgvProperties.AllowUserToResizeRows = false;
            this.dgvProperties.BackgroundColor = Color.FromArgb(238, 238, 230);
            this.dgvProperties.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProperties.Location = new Point(2, 19);
            this.dgvProperties.Name = "dgvProperties";
            this.dgvProperties.RowHeadersVisible = false;
            this.dgvProperties.Size = new Size(239, 175);
            this.dgvProperties.TabIndex = 0;
            this.dgvProperties.CellContentClick += new DataGridViewCellEventHandler(this.dgvProperties_CellContentClick);
            this.dgvProperties.CellEndEdit += new DataGridViewCellEventHandler(this.dgvProperties_CellEndEdit);
            this.dgvProperties.CellValueChanged += new DataGridViewCellEventHandler(this.dgvProperties_CellValueChanged);
            // 
            // lblProperties
            // 
            this.lblProperties.AutoSize = true;
            this.lblProperties.BackColor = Color.FromArgb(238, 238, 230);
            this.lblProperties.DoNotChangeFont = false;
            this.lblProperties.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(12188), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblProperties.ForeColor = Color.Black;
            this.lblProperties.Location = new Point(1, 2);
            this.lblProperties.Name = "lblProperties";
            this.lblProperties.Size = new Size(128, 14);
            this.lblProperties.TabIndex = 0;
            this.lblProperties.Text = ResourceStrings.MemoryAccessor.GetString2(12222);
            // 
            // btnPerform
            // 
            this.btnPerform.BackColor = Color.FromArgb(238, 238, 230);
            this.btnPerform.ButtonBackGroundImage = null;
            this.btnPerform.ButtonDisableImage = null;
            this.btnPerform.ButtonEnabled = true;
            this.btnPerform.ButtonText = ResourceStrings.MemoryAccessor.GetString2(12270);
            this.btnPerform.ButtonTextFont = null;
            this.btnPerform.Cursor = Cursors.Hand;
            this.btnPerform.IsDefault = false;
            this.btnPerform.Location = new Point(140, 258);
            this.btnPerform.MousePointer = AACommandButton.MouseSymbol.Hand;
            this.btnPerform.Name = "btnPerform";
            this.btnPerform.Size = new Size(99, 22);
            this.btnPerform.TabIndex = 7;
            this.btnPerform.Text = ResourceStrings.MemoryAccessor.GetString2(12338);
            this.btnPerform.ToolTip = "";
            this.btnPerform.UseVisualStyleBackColor = false;
            this.btnPerform.OnButtonClick += new EventHandler(this.btnPerform_ButtonClick);
            // 
            // btnStore
            // 
            this.btnStore.BackColor = Color.FromArgb(238, 238, 230);
            this.btnStore.ButtonBackGroundImage = null;
            this.btnStore.ButtonDisableImage = null;
            this.btnStore.ButtonEnabled = true;
            this.btnStore.ButtonText = ResourceStrings.MemoryAccessor.GetString2(12370);
            this.btnStore.ButtonTextFont = null;
            this.btnStore.Cursor = Cursors.Hand;
            this.btnStore.IsDefault = false;
            this.btnStore.Location = new Point(11, 258);
            this.btnStore.MousePointer = AACommandButton.MouseSymbol.Hand;
            this.btnStore.Name = "btnStore";
            this.btnStore.Size = new Size(99, 22);
            this.btnStore.TabIndex = 6;
            this.btnStore.Text = ResourceStrings.MemoryAccessor.GetString2(12440);
            this.btnStore.ToolTip = "";
            this.btnStore.UseVisualStyleBackColor = false;
            this.btnStore.Visible = false;
            this.btnStore.OnButtonClick += new EventHandler(this.pbManage_Click1);
            // 
            // pnlPropertyIndex
            // 
            this.pnlPropertyIndex.BackColor = Color.FromArgb(238, 238, 230);
            this.pnlPropertyIndex.Controls.Add(this.lblGetProperty);
            this.pnlPropertyIndex.Controls.Add(this.cmbGetProperty);
            this.pnlPropertyIndex.Location = new Point(1, 224);
            this.pnlPropertyIndex.Name = "pnlPropertyIndex";
            this.pnlPropertyIndex.Size = new Size(240, 28);
            this.pnlPropertyIndex.TabIndex = 1;
            this.pnlPropertyIndex.Visible = false;
            // 
            // lblGetProperty
            // 
            this.lblGetProperty.AutoSize = true;
            this.lblGetProperty.BackColor = Color.FromArgb(238, 238, 230);
            this.lblGetProperty.DoNotChangeFont = false;
            this.lblGetProperty.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(12510), 8F);
            this.lblGetProperty.ForeColor = Color.Black;
            this.lblGetProperty.Location = new Point(0, 7);
            this.lblGetProperty.Name = "lblGetProperty";
            this.lblGetProperty.Size = new Size(54, 14);
            this.lblGetProperty.TabIndex = 2;
            this.lblGetProperty.Text = ResourceStrings.MemoryAccessor.GetString2(12544);
            // 
            // cmbGetProperty
            // 
            this.cmbGetProperty.DoNotChangeFont = false;
            this.cmbGetProperty.EnableF2Support = true;
            this.cmbGetProperty.F2Form = null;
            this.cmbGetProperty.FormattingEnabled = true;
            this.cmbGetProperty.IntegralHeight = false;
            this.cmbGetProperty.Location = new Point(61, 5);
            this.cmbGetProperty.Name = "cmbGetProperty";
            this.cmbGetProperty.Size = new Size(177, 21);
            this.cmbGetProperty.TabIndex = 0;
            this.cmbGetProperty.ToolTip = "";
            this.cmbGetProperty.KeyDown += new KeyEventHandler(this.frmAllProperty_KeyDown);
            // 
            // pnlVariable
            // 
            this.pnlVariable.BackColor = Color.FromArgb(238, 238, 230);
            this.pnlVariable.Controls.Add(this.lblVariableName);
            this.pnlVariable.Controls.Add(this.cmbVariable);
            this.pnlVariable.Location = new Point(1, 224);
            this.pnlVariable.Name = "pnlVariable";
            this.pnlVariable.Size = new Size(240, 28);
            this.pnlVariable.TabIndex = 2;
            this.pnlVariable.Visible = false;
            // 
            // lblVariableName
            // 
            this.lblVariableName.AutoSize = true;
            this.lblVariableName.BackColor = Color.FromArgb(238, 238, 230);
            this.lblVariableName.DoNotChangeFont = false;
            this.lblVariableName.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(12632), 8F);
            this.lblVariableName.ForeColor = Color.Black;
            this.lblVariableName.Location = new Point(0, 7);
            this.lblVariableName.Name = "lblVariableName";
            this.lblVariableName.Size = new Size(52, 14);
            this.lblVariableName.TabIndex = 2;
            this.lblVariableName.Text = ResourceStrings.MemoryAccessor.GetString2(12674);
            // 
            // cmbVariable
            // 
            this.cmbVariable.DoNotChangeFont = false;
            this.cmbVariable.EnableF2Support = true;
            this.cmbVariable.F2Form = null;
            this.cmbVariable.FormattingEnabled = true;
            this.cmbVariable.IntegralHeight = false;
            this.cmbVariable.Location = new Point(61, 5);
            this.cmbVariable.Name = "cmbVariable";
            this.cmbVariable.Size = new Size(177, 21);
            this.cmbVariable.TabIndex = 0;
            this.cmbVariable.ToolTip = "";
            this.cmbVariable.KeyDown += new KeyEventHandler(this.frmAllProperty_KeyDown);
            // 
            // pnlFindText
            // 
            this.pnlFindText.BackColor = Color.FromArgb(238, 238, 230);
            this.pnlFindText.Controls.Add(this.txtTextValue);
            this.pnlFindText.Controls.Add(this.lblTextValue);
            this.pnlFindText.Controls.Add(this.txtFindText);
            this.pnlFindText.Controls.Add(this.lblFindText);
            this.pnlFindText.Location = new Point(1, 224);
            this.pnlFindText.Name = "pnlFindText";
            this.pnlFindText.Size = new Size(240, 53);
            this.pnlFindText.TabIndex = 5;
            this.pnlFindText.Visible = false;
            // 
            // txtTextValue
            // 
            this.txtTextValue.BackColor = Color.White;
            this.txtTextValue.BorderStyle = BorderStyle.FixedSingle;
            this.txtTextValue.DoNotChangeFont = false;
            this.txtTextValue.EnableF2Support = true;
            this.txtTextValue.F2Form = null;
            this.txtTextValue.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(12766), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtTextValue.ForeColor = Color.Black;
            this.txtTextValue.Location = new Point(61, 30);
            this.txtTextValue.Name = "txtTextValue";
            this.txtTextValue.Size = new Size(177, 20);
            this.txtTextValue.TabIndex = 1;
            this.txtTextValue.ToolTip = "";
            this.txtTextValue.KeyDown += new KeyEventHandler(this.frmAllProperty_KeyDown);
            // 
            // lblTextValue
            // 
            this.lblTextValue.AutoSize = true;
            this.lblTextValue.BackColor = Color.FromArgb(238, 238, 230);
            this.lblTextValue.DoNotChangeFont = false;
            this.lblTextValue.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(12836), 8F);
            this.lblTextValue.ForeColor = Color.Black;
            this.lblTextValue.Location = new Point(-2, 33);
            this.lblTextValue.Name = "lblTextValue";
            this.lblTextValue.Size = new Size(69, 14);
            this.lblTextValue.TabIndex = 2;
            this.lblTextValue.Text = ResourceStrings.MemoryAccessor.GetString2(12876);
            // 
            // txtFindText
            // 
            this.txtFindText.BackColor = Color.White;
            this.txtFindText.BorderStyle = BorderStyle.FixedSingle;
            this.txtFindText.DoNotChangeFont = false;
            this.txtFindText.EnableF2Support = true;
            this.txtFindText.F2Form = null;
            this.txtFindText.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(12904), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtFindText.ForeColor = Color.Black;
            this.txtFindText.Location = new Point(61, 4);
            this.txtFindText.Name = "txtFindText";
            this.txtFindText.Size = new Size(177, 20);
            this.txtFindText.TabIndex = 0;
            this.txtFindText.ToolTip = "";
            this.txtFindText.KeyDown += new KeyEventHandler(this.frmAllProperty_KeyDown);
            // 
            // lblFindText
            // 
            this.lblFindText.AutoSize = true;
            this.lblFindText.BackColor = Color.FromArgb(238, 238, 230);
            this.lblFindText.DoNotChangeFont = false;
            this.lblFindText.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(12976), 8F);
            this.lblFindText.ForeColor = Color.Black;
            this.lblFindText.Location = new Point(-2, 6);
            this.lblFindText.Name = "lblFindText";
            this.lblFindText.Size = new Size(66, 14);
            this.lblFindText.TabIndex = 0;
            this.lblFindText.Text = ResourceStrings.MemoryAccessor.GetString2(13018);
            // 
            // pnlRow
            // 
            this.pnlRow.BackColor = Color.FromArgb(238, 238, 230);
            this.pnlRow.Controls.Add(this.lblTableValue);
            this.pnlRow.Controls.Add(this.txtColumn);
            this.pnlRow.Controls.Add(this.txtTableValue);
            this.pnlRow.Controls.Add(this.lblColumn);
            this.pnlRow.Controls.Add(this.txtRow);
            this.pnlRow.Controls.Add(this.lblRow);
            this.pnlRow.Location = new Point(1, 224);
            this.pnlRow.Name = "pnlRow";
            this.pnlRow.Size = new Size(240, 72);
            this.pnlRow.TabIndex = 4;
            this.pnlRow.Visible = false;
            // 
            // lblTableValue
            // 
            this.lblTableValue.AutoSize = true;
            this.lblTableValue.BackColor = Color.FromArgb(238, 238, 230);
            this.lblTableValue.DoNotChangeFont = false;
            this.lblTableValue.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(13086), 8F);
            this.lblTableValue.ForeColor = Color.Black;
            this.lblTableValue.Location = new Point(0, 52);
            this.lblTableValue.Name = "lblTableValue";
            this.lblTableValue.Size = new Size(52, 14);
            this.lblTableValue.TabIndex = 5;
            this.lblTableValue.Text = ResourceStrings.MemoryAccessor.GetString2(13138);
            // 
            // txtColumn
            // 
            this.txtColumn.BackColor = Color.White;
            this.txtColumn.BorderStyle = BorderStyle.FixedSingle;
            this.txtColumn.DoNotChangeFont = false;
            this.txtColumn.EnableF2Support = true;
            this.txtColumn.F2Form = null;
            this.txtColumn.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(13162), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtColumn.ForeColor = Color.Black;
            this.txtColumn.Location = new Point(61, 26);
            this.txtColumn.Name = "txtColumn";
            this.txtColumn.ShortcutsEnabled = false;
            this.txtColumn.Size = new Size(177, 20);
            this.txtColumn.TabIndex = 1;
            this.txtColumn.ToolTip = "";
            this.txtColumn.KeyDown += new KeyEventHandler(this.frmAllProperty_KeyDown);
            this.txtColumn.KeyPress += new KeyPressEventHandler(this.OnlyDigit);
            // 
            // txtTableValue
            // 
            this.txtTableValue.BackColor = Color.White;
            this.txtTableValue.BorderStyle = BorderStyle.FixedSingle;
            this.txtTableValue.DoNotChangeFont = false;
            this.txtTableValue.EnableF2Support = true;
            this.txtTableValue.F2Form = null;
            this.txtTableValue.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(13238), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtTableValue.ForeColor = Color.Black;
            this.txtTableValue.Location = new Point(61, 50);
            this.txtTableValue.Name = "txtTableValue";
            this.txtTableValue.Size = new Size(177, 20);
            this.txtTableValue.TabIndex = 2;
            this.txtTableValue.ToolTip = "";
            this.txtTableValue.KeyDown += new KeyEventHandler(this.frmAllProperty_KeyDown);
            // 
            // lblColumn
            // 
            this.lblColumn.AutoSize = true;
            this.lblColumn.BackColor = Color.FromArgb(238, 238, 230);
            this.lblColumn.DoNotChangeFont = false;
            this.lblColumn.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(13310), 8F);
            this.lblColumn.ForeColor = Color.Black;
            this.lblColumn.Location = new Point(0, 28);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Size = new Size(51, 14);
            this.lblColumn.TabIndex = 2;
            this.lblColumn.Text = ResourceStrings.MemoryAccessor.GetString2(13350);
            // 
            // txtRow
            // 
            this.txtRow.BackColor = Color.White;
            this.txtRow.BorderStyle = BorderStyle.FixedSingle;
            this.txtRow.DoNotChangeFont = false;
            this.txtRow.EnableF2Support = true;
            this.txtRow.F2Form = null;
            this.txtRow.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(13372), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtRow.ForeColor = Color.Black;
            this.txtRow.Location = new Point(61, 2);
            this.txtRow.Name = "txtRow";
            this.txtRow.ShortcutsEnabled = false;
            this.txtRow.Size = new Size(177, 20);
            this.txtRow.TabIndex = 0;
            this.txtRow.ToolTip = "";
            this.txtRow.KeyDown += new KeyEventHandler(this.frmAllProperty_KeyDown);
            this.txtRow.KeyPress += new KeyPressEventHandler(this.OnlyDigit);
            // 
            // lblRow
            // 
            this.lblRow.AutoSize = true;
            this.lblRow.BackColor = Color.FromArgb(238, 238, 230);
            this.lblRow.DoNotChangeFont = false;
            this.lblRow.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(13442), 8F);
            this.lblRow.ForeColor = Color.Black;
            this.lblRow.Location = new Point(0, 2);
            this.lblRow.Name = "lblRow";
            this.lblRow.Size = new Size(39, 14);
            this.lblRow.TabIndex = 0;
            this.lblRow.Text = ResourceStrings.MemoryAccessor.GetString2(13476);
            // 
            // pnlDateRange
            // 
            this.pnlDateRange.BackColor = Color.FromArgb(238, 238, 230);
            this.pnlDateRange.Controls.Add(this.lblDateFormat);
            this.pnlDateRange.Controls.Add(this.lblToDate);
            this.pnlDateRange.Controls.Add(this.txtToDate);
            this.pnlDateRange.Controls.Add(this.lblFromDate);
            this.pnlDateRange.Controls.Add(this.txtFromDate);
            this.pnlDateRange.Location = new Point(1, 224);
            this.pnlDateRange.Name = "pnlDateRange";
            this.pnlDateRange.Size = new Size(240, 65);
            this.pnlDateRange.TabIndex = 80;
            this.pnlDateRange.Visible = false;
            // 
            // lblDateFormat
            // 
            this.lblDateFormat.AutoSize = true;
            this.lblDateFormat.BackColor = Color.FromArgb(238, 238, 230);
            this.lblDateFormat.DoNotChangeFont = false;
            this.lblDateFormat.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(13520), 8F);
            this.lblDateFormat.ForeColor = Color.Black;
            this.lblDateFormat.Location = new Point(59, 50);
            this.lblDateFormat.Name = "lblDateFormat";
            this.lblDateFormat.Size = new Size(135, 14);
            this.lblDateFormat.TabIndex = 7;
            this.lblDateFormat.Text = ResourceStrings.MemoryAccessor.GetString2(13554);
            // 
            // lblToDate
            // 
            this.lblToDate.AutoSize = true;
            this.lblToDate.BackColor = Color.FromArgb(238, 238, 230);
            this.lblToDate.DoNotChangeFont = false;
            this.lblToDate.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(13606), 8F);
            this.lblToDate.ForeColor = Color.Black;
            this.lblToDate.Location = new Point(0, 28);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Size = new Size(24, 14);
            this.lblToDate.TabIndex = 6;
            this.lblToDate.Text = ResourceStrings.MemoryAccessor.GetString2(13642);
            // 
            // txtToDate
            // 
            this.txtToDate.BackColor = Color.White;
            this.txtToDate.BorderStyle = BorderStyle.FixedSingle;
            this.txtToDate.DoNotChangeFont = false;
            this.txtToDate.EnableF2Support = true;
            this.txtToDate.F2Form = null;
            this.txtToDate.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(13654), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtToDate.ForeColor = Color.Black;
            this.txtToDate.Location = new Point(61, 26);
            this.txtToDate.Name = "txtToDate";
            this.txtToDate.Size = new Size(177, 20);
            this.txtToDate.TabIndex = 1;
            this.txtToDate.ToolTip = "";
            this.txtToDate.KeyDown += new KeyEventHandler(this.frmAllProperty_KeyDown);
            // 
            // lblFromDate
            // 
            this.lblFromDate.AutoSize = true;
            this.lblFromDate.BackColor = Color.FromArgb(238, 238, 230);
            this.lblFromDate.DoNotChangeFont = false;
            this.lblFromDate.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(13720), 8F);
            this.lblFromDate.ForeColor = Color.Black;
            this.lblFromDate.Location = new Point(0, 2);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new Size(37, 14);
            this.lblFromDate.TabIndex = 2;
            this.lblFromDate.Text = ResourceStrings.MemoryAccessor.GetString2(13756);
            // 
            // txtFromDate
            // 
            this.txtFromDate.BackColor = Color.White;
            this.txtFromDate.BorderStyle = BorderStyle.FixedSingle;
            this.txtFromDate.DoNotChangeFont = false;
            this.txtFromDate.EnableF2Support = true;
            this.txtFromDate.F2Form = null;
            this.txtFromDate.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(13772), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtFromDate.ForeColor = Color.Black;
            this.txtFromDate.Location = new Point(61, 2);
            this.txtFromDate.Name = "txtFromDate";
            this.txtFromDate.Size = new Size(177, 20);
            this.txtFromDate.TabIndex = 0;
            this.txtFromDate.ToolTip = "";
            this.txtFromDate.KeyDown += new KeyEventHandler(this.frmAllProperty_KeyDown);
            // 
            // pnlInputCheckpoint
            // 
            this.pnlInputCheckpoint.BackColor = Color.FromArgb(238, 238, 230);
            this.pnlInputCheckpoint.Controls.Add(this.txtDelayTime);
            this.pnlInputCheckpoint.Controls.Add(this.BtnMagnifierTool);
            this.pnlInputCheckpoint.Controls.Add(this.lblDelay);
            this.pnlInputCheckpoint.Controls.Add(this.lblHint);
            this.pnlInputCheckpoint.Controls.Add(this.lblInputCaption);
            this.pnlInputCheckpoint.Controls.Add(this.txtCheckPointVar);
            this.pnlInputCheckpoint.Location = new Point(1, 224);
            this.pnlInputCheckpoint.Name = "pnlInputCheckpoint";
            this.pnlInputCheckpoint.Size = new Size(240, 56);
            this.pnlInputCheckpoint.TabIndex = 3;
            this.pnlInputCheckpoint.Visible = false;
            // 
            // txtDelayTime
            // 
            this.txtDelayTime.BackColor = Color.White;
            this.txtDelayTime.BorderStyle = BorderStyle.FixedSingle;
            this.txtDelayTime.DoNotChangeFont = false;
            this.txtDelayTime.EnableF2Support = true;
            this.txtDelayTime.F2Form = null;
            this.txtDelayTime.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(13866), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtDelayTime.ForeColor = Color.Black;
            this.txtDelayTime.Location = new Point(61, 30);
            this.txtDelayTime.MaxLength = 9;
            this.txtDelayTime.Name = "txtDelayTime";
            this.txtDelayTime.ShortcutsEnabled = false;
            this.txtDelayTime.Size = new Size(149, 20);
            this.txtDelayTime.TabIndex = 1;
            this.txtDelayTime.ToolTip = "";
            this.txtDelayTime.Visible = false;
            this.txtDelayTime.KeyDown += new KeyEventHandler(this.frmAllProperty_KeyDown);
            this.txtDelayTime.KeyPress += new KeyPressEventHandler(this.OnlyDigit);
            // 
            // BtnMagnifierTool
            // 
            this.BtnMagnifierTool.BackColor = Color.FromArgb(238, 238, 230);
            this.BtnMagnifierTool.ButtonBackGroundImage = ((Image)(resources.GetObject(ResourceStrings.MemoryAccessor.GetString2(13930))));
            this.BtnMagnifierTool.ButtonDisableImage = null;
            this.BtnMagnifierTool.ButtonEnabled = true;
            this.BtnMagnifierTool.ButtonText = "";
            this.BtnMagnifierTool.ButtonTextFont = null;
            this.BtnMagnifierTool.Cursor = Cursors.Default;
            this.BtnMagnifierTool.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(14000), 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.BtnMagnifierTool.IsDefault = false;
            this.BtnMagnifierTool.Location = new Point(218, 33);
            this.BtnMagnifierTool.MousePointer = AACommandButton.MouseSymbol.Default;
            this.BtnMagnifierTool.Name = "BtnMagnifierTool";
            this.BtnMagnifierTool.Size = new Size(16, 16);
            this.BtnMagnifierTool.TabIndex = 238;
            this.BtnMagnifierTool.ToolTip = "";
            this.BtnMagnifierTool.UseVisualStyleBackColor = false;
            this.BtnMagnifierTool.Visible = false;
            this.BtnMagnifierTool.MouseHover += new EventHandler(this.picCheckpoint_MouseHover);
            // 
            // lblDelay
            // 
            this.lblDelay.AutoSize = true;
            this.lblDelay.BackColor = Color.FromArgb(238, 238, 230);
            this.lblDelay.DoNotChangeFont = false;
            this.lblDelay.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(14062), 8F);
            this.lblDelay.ForeColor = Color.Black;
            this.lblDelay.Location = new Point(-1, 33);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new Size(65, 14);
            this.lblDelay.TabIndex = 236;
            this.lblDelay.Text = ResourceStrings.MemoryAccessor.GetString2(14096);
            this.lblDelay.Visible = false;
            // 
            // lblHint
            // 
            this.lblHint.AutoSize = true;
            this.lblHint.BackColor = Color.FromArgb(238, 238, 230);
            this.lblHint.DoNotChangeFont = false;
            this.lblHint.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(14124), 8F);
            this.lblHint.ForeColor = Color.Black;
            this.lblHint.Location = new Point(59, 28);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new Size(135, 14);
            this.lblHint.TabIndex = 8;
            this.lblHint.Text = ResourceStrings.MemoryAccessor.GetString2(14158);
            this.lblHint.Visible = false;
            // 
            // lblInputCaption
            // 
            this.lblInputCaption.AutoSize = true;
            this.lblInputCaption.BackColor = Color.FromArgb(238, 238, 230);
            this.lblInputCaption.DoNotChangeFont = false;
            this.lblInputCaption.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(14210), 8F);
            this.lblInputCaption.ForeColor = Color.Black;
            this.lblInputCaption.Location = new Point(0, 6);
            this.lblInputCaption.Name = "lblInputCaption";
            this.lblInputCaption.Size = new Size(33, 14);
            this.lblInputCaption.TabIndex = 3;
            this.lblInputCaption.Tag = "";
            this.lblInputCaption.Text = ResourceStrings.MemoryAccessor.GetString2(14252);
            // 
            // txtCheckPointVar
            // 
            this.txtCheckPointVar.BackColor = Color.White;
            this.txtCheckPointVar.BorderStyle = BorderStyle.FixedSingle;
            this.txtCheckPointVar.DoNotChangeFont = false;
            this.txtCheckPointVar.EnableF2Support = true;
            this.txtCheckPointVar.F2Form = null;
            this.txtCheckPointVar.Font = new Font(ResourceStrings.MemoryAccessor.GetString2(14268), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtCheckPointVar.ForeColor = Color.Black;
            this.txtCheckPointVar.Location = new Point(61, 5);
            this.txtCheckPointVar.Name = "txtCheckPointVar";
            this.txtCheckPointVar.Size = new Size(176, 20);
            this.txtCheckPointVar.TabIndex = 0;
            this.txtCheckPointVar.ToolTip = "";
            this.txtCheckPointVar.KeyDown += new KeyEventHandler(this.frmAllProperty_KeyDown);
            // 
            // frmSMARTRecordingUI
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(238, 238, 230);
            this.ClientSize = new Size(260, 514);
            this.ControlBox = false;
            this.Controls.Add(this.tblMain);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSMARTRecordingUI";
            this.ShowInTaskbar = false;
            this.Text = ResourceStrings.MemoryAccessor.GetString2(14378);
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.TaskBarStartup_FormClosing);
            this.Load += new EventHandler(this.TaskBarStartup_Load);
            this.LocationChanged += new EventHandler(this.formMove);
            this.KeyDown += new KeyEventHandler(this.TaskBarStartup_KeyDown);
            this.tblMain.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlBody.ResumeLayout(false);
            this.pnlBody.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.pnlTabs.ResumeLayout(false);
            this.pnlCheckpoint.ResumeLayout(false);
            this.pnlCheckpoint.PerformLayout();
            ((ISupportInitialize)this.picboxObjImage).EndInit();
            this.pnlAction.ResumeLayout(false);
            this.pnlAction.PerformLayout();
            ((ISupportInitialize)this.dgvProperties).EndInit();
            this.pnlPropertyIndex.ResumeLayout(false);
            this.pnlPropertyIndex.PerformLayout();
            this.pnlVariable.ResumeLayout(false);
            this.pnlVariable.PerformLayout();
            this.pnlFindText.ResumeLayout(false);
            this.pnlFindText.PerformLayout();
            this.pnlRow.ResumeLayout(false);
            this.pnlRow.PerformLayout();
            this.pnlDateRange.ResumeLayout(false);
            this.pnlDateRange.PerformLayout();
            this.pnlInputCheckpoint.ResumeLayout(false);
            this.pnlInputCheckpoint.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
