/*
 * Drives the SMART recorder's panel for one task: it shows the form, turns the object the recorder
 * captured into commands added to the task, runs the selected action on that object and saves the
 * task. It shares state with the inherited recorder base and with the form. AAObjNode,
 * SelectedAction, Wait, MyCommand and PropertyInfoTable are read and replaced here, while the form
 * writes parameters and criteria into them. savePreviousSMARTObject commits a captured object in a
 * fixed order: an optional delay command, an open-browser command when a search criterion is
 * ticked, the object command itself, and then the object is cleared. LoadRecordinUI must run
 * before any member that touches the form, because the form field stays null until then.
 */
#region Namespaces

using Automation.Common;
using Automation.Core.CommonFiles;
using Automation.Core.CommonFiles.Avatar;
using Automation.Core.Shared;
using Automation.Core.SystemVariables;
using Automation.Core.TaskModel;
using Automation.Core.TaskModel.CommandModel;
using Automation.Core.TaskModel.VariableModel;
using Automation.ObjectAccessibility;
using Automation.ObjectModel;
using TA.EditorX.UI.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TA.EditorX.UI;
using TA.EditorX.UI.InsertCheckpoint;
using TA.EditorX.UI.WebAutomation.CommonFiles;
using TA.EditorX.UI.WebAutomation.WebRecorder.WebAutomationClass;
using TA.SMARTRecording;
using TaskPersistence;

#endregion

namespace TA.Main
{
    /// <summary>
    /// Also serves the insert-checkpoint flow through IInsertCheckpointContract. That flow reaches
    /// the recorder through the pause, resume, checkpoint and variable members below.
    /// </summary>
    public class ManageRecordingUI : SMARTRecorderBase, IInsertCheckpointContract
    {

        #region private variable

        /// <summary>
        /// Created on the first LoadRecordinUI call and reused after that. Until then, every member
        /// that uses it throws a null reference exception.
        /// </summary>
        private frmSMARTRecordingUI frmRecUI = null;
        /// <summary>
        /// Filled by LoadRecordinUI from the form's edges. UpdateRecordingUiLocation passes it to
        /// the tooltip, so it holds the bounds taken at that time.
        /// </summary>
        public RECT frmRect;
        /// <summary>
        /// SetStatusBarCaptionInUI maps each value to the caption text shown on the form.
        /// </summary>
        public enum RecordingStaus
        {
            Pause,
            Resume,
            CreatingAvatar
        }
        public bool IsRightClick;
        /// <summary>
        /// Set to true once SaveWebRecorderCommand has added a browser command. After that, further
        /// calls on this instance do nothing.
        /// </summary>
        bool isOpenBrowserStatus = false;
        public List<string> hideRowName;

        /// <summary>
        /// Only the reference is read-only. Callers get the same list object, so changes they make
        /// to it are seen here as well.
        /// </summary>
        public List<string> HtmlExcludedRows { get { return htmlExcludedRows; } }
        public List<string> HtmlExcludedGetProperties { get { return htmlExcludedGetProperties; } }
        List<string> htmlExcludedRows = null;
        List<string> htmlExcludedGetProperties = null;

        public List<AAOABTechnologyType> ObejctIdExcludeTech;

        SMARTRecorder smartRecorder = null;
        Queue<ICommand> queue;
        ITask mytask;

        #endregion private variable

        /// <summary>
        /// The controller of the recorder's panel for the task being recorded. The property rows
        /// the panel hides and the technologies whose object id it hides are set here.
        /// </summary>
        public ManageRecordingUI(SMARTRecorder smartRecorder, ITask task)
        {
            this.smartRecorder = smartRecorder;
            this.mytask = task;
            queue = new Queue<ICommand>();
            hideRowName = new List<string> { "Handle", StringEnum.GetStringValue(AAOABObjectPropertyName.ObjectId) };
            ObejctIdExcludeTech = new List<AAOABTechnologyType> { AAOABTechnologyType.HTML, AAOABTechnologyType.HTML_BROWSER };
            htmlExcludedRows = new List<string> { "X", "Y", "Width", "Height" };
            htmlExcludedGetProperties = new List<string> { "Role", "Window" };
            // Gives MyCommand a value before the first save. SetOpenBrowserCommand and
            // SaveWebRecorderCommand read MyCommand.ParentTask and need it non-null.
            MyCommand = new Command(task, Constants.TA_MAIN_ON_RECORDER_INPUT, Constants.TA_MAIN_SM_OBJ_UPDATE);
        }

        #region public method

        /// <summary>
        /// The tooltip is optional here: without one, nothing happens.
        /// </summary>
        public void UpdateRecordingUiLocation()
        {
            if (smartRecorder.smartToolTip != null)
            {
                smartRecorder.smartToolTip.UpdateRecordingUIPositions(frmRect);
            }
        }

        /// <summary>
        /// Reading this before LoadRecordinUI throws, because the form does not exist yet.
        /// </summary>
        public IntPtr FormHandle
        {
            get { return frmRecUI.Handle; }
        }

        /// <summary>
        /// Repeated calls reuse the same form and show it again.
        /// </summary>
        public void LoadRecordinUI()
        {
            if (frmRecUI == null)
            {
                frmRecUI = new frmSMARTRecordingUI(this);
            }
            frmRecUI.Show();
            // Rows are hidden only after Show, and the bounds are captured last, so frmRect holds
            // the position of the form as shown.
            frmRecUI.HideRows();
            frmRect = GetCurrentRect();

        }

        /// <summary>
        /// Copies the form's four edges into a RECT for the tooltip.
        /// </summary>
        private RECT GetCurrentRect()
        {
            RECT r = new RECT();
            r.Left = frmRecUI.Left;
            r.Right = frmRecUI.Right;
            r.Bottom = frmRecUI.Bottom;
            r.Top = frmRecUI.Top;
            return r;
        }

        /// <summary>
        /// Disposes the form but leaves the field set. A later LoadRecordinUI therefore does not
        /// create a new form.
        /// </summary>
        public void UnloadRecordingUi()
        {
            frmRecUI.Dispose();
        }

        //Call stopSMARTRecording at the time of saving command or forceful close.
        public void stopSMARTRecording()
        {
            smartRecorder.StopRecording(false);
        }

        //use this method to resume.
        public void resumeSMARTRecording()
        {
            smartRecorder.ResumeRecording();
        }
        //use this method to pause.
        public void pauseSMARTRecording()
        {
            smartRecorder.PauseRecording(true);
        }

        /// <summary>
        /// An empty task is reported and not saved. During plugin install, answering Yes returns
        /// without saving.
        /// </summary>
        public void saveSMARTRecorderTest(bool pluginIntall = false)
        {
            // No task, nothing to save; checked before its commands are counted.
            if (mytask == null)
            {
                return;
            }
            // A task with no commands gets an information message and is not saved.
            if (mytask.Commands.Count == 0)
            {
                MessageBox.Show("You have not recorded any commands." + Environment.NewLine + "Please record some commands and then click save.", UIConstants.msg_TitleElveRo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // During plugin install the user is asked first. Yes returns without saving; No falls
            // through to the save below.
            if (pluginIntall && mytask.Commands.Count > 0)
            {
                if (MessageBox.Show("You have recorded commands that haven't been saved." + Environment.NewLine + Environment.NewLine + "Are you sure you want to continue installation without saving these recorded commands?", UIConstants.msg_TitleElveRo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
            }

            if (mytask != null)
            {
                TaskSaver.SaveTask(mytask, true);
            }
        }
        /// <summary>
        /// To add a new command to command queue and save it when any SMART recording command is clicked.
        /// </summary>
        /// <param name="iCmd"></param>
        /// <returns></returns>
        public bool AddCommandInQueue(ICommand iCmd)
        {
            // Appends the command to the task's command list through addCommit. Any exception
            // there gives false instead of reaching the caller.
            try
            {
                return this.addCommit(iCmd);

            }
            catch (Exception exc)
            {
                return false;
            }
        }
        /// <summary>
        /// When recording is stopped, pop up the command from the command queue.
        /// </summary>
        /// <param name="iCmd"></param>
        /// <returns></returns>

        public bool GetCommandInQueue(ICommand iCmd)
        {
            // Removes the head of the internal queue. On an empty queue, Dequeue throws and the
            // method returns false.
            try
            {
                queue.Dequeue();
                return true;
            }
            catch (Exception exc)
            {
                return false;
            }
        }

        /// <summary>
        /// Adds the command straight to the task's Commands collection. The command's position in
        /// the task is the order of the calls.
        /// </summary>
        private bool addCommit(ICommand e)
        {
            try
            {
                mytask.Commands.Add(e);
                return true;
            }
            catch (Exception exc)
            {
                return false;
            }
        }

        /// <summary>
        /// Function to save all data of AAXML AAB Plug-in
        /// </summary>
        /// <returns></returns>
        public bool savePreviousSMARTObject()
        {
            try
            {
                // With no captured object there is nothing to commit. This is the only path that
                // returns false, because exceptions below are swallowed and true is still
                // returned.
                if (AAObjNode == null)
                {
                    return false;
                }

                // Runs while Wait still holds the pending delay, before it is reset to "0" below.
                saveIntermediateWaitIfRequired();

                // The open-browser command goes in ahead of the object command whenever any
                // property row is ticked as a search criterion.
                if (saveWaitIfRequired())
                {
                    saveOpenBrowserCommand();
                }

                Wait = "0";
                // A fresh command for the object, since MyCommand may have been replaced by the
                // open-browser command above.
                MyCommand = new Command(mytask, Constants.TA_MAIN_ON_RECORDER_INPUT, Constants.TA_MAIN_SM_OBJ_UPDATE);
                CommandSource = CommandSourceType.viaUIAutomation;

                // The form writes the parameters that the chosen action needs before SaveCommand
                // reads them.
                frmRecUI.saveParameterBasedOnAction(SelectedAction);

                SaveCommand();

                AddCommandInQueue(MyCommand);

                // Clearing the object makes a second call return false until the recorder captures
                // a new one.
                AAObjNode = null;

                ResetDefaultSearchCriteria();

            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Runs at most once per instance; isOpenBrowserStatus blocks later calls.
        /// </summary>
        public void SaveWebRecorderCommand()
        {
            if (!isOpenBrowserStatus)
            {
                Thread thread;
                // Only WEB objects are handled. The recorder's window title is passed to WRLogger
                // together with the window handle to find the browser control. Exceptions inside
                // the thread are swallowed.
                thread = new Thread(() =>
                {
                    try
                    {
                        if (AAObjNode.objNode.Technology.applicationType == AAOABApplicationType.WEB)
                        {
                            string className = SMARTRecorder.GetWindowText(smartRecorder.WindowHandle);
                            AAHtmlControl control = WRLogger.GetOpenBrowserCommandUsingIEWindow(className, smartRecorder.WindowHandle);
                            if (control != null)
                            {
                                // Added to the task of MyCommand, not through AddCommandInQueue.
                                MyCommand.ParentTask.Commands.Add(SetOpenBrowserCommand(control, null));
                                isOpenBrowserStatus = true;
                            }
                        }
                    }
                    catch
                    {
                    }
                });
                // The work runs on a single-threaded apartment thread. Join blocks the caller
                // until it ends, so the command is already in the task when this method returns.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                thread.Join();
            }
        }
               
        /// <summary>
        /// Set Open Browser Command
        /// </summary>
        /// <param name="mHtmCnt">AAHtmlControl Object</param>
        /// <param name="iCommand"></param>
        /// <returns>ICommand</returns>
        public ICommand SetOpenBrowserCommand(AAHtmlControl mHtmCnt, ICommand iCommand = null)
        {
            // With an existing command, its group and name are overwritten in place; otherwise a
            // new Web command is made in MyCommand's task. A CommandIndex of 1 gives "Open
            // Browser", and any other value gives "Connect to Existing Browser".
            ICommand cmd = null;
            //if there exist same open browser command simply customise the parameters of an existing
            if (iCommand != null)
            {
                cmd = iCommand;
                cmd.Group = "Web";
                cmd.Name = (mHtmCnt.CommandIndex == 1) ? "Open Browser" : "Connect to Existing Browser";
            }
            else
            {
                cmd = new Command(MyCommand.ParentTask as ITask, "Web", (mHtmCnt.CommandIndex == 1) ? "Open Browser" : "Connect to Existing Browser");
            }
            // Parameters are reinitialised first, so a reused command keeps none of its old values
            // before the URL and the serialized control are set.
            cmd.InitializeParameters();
            cmd.SetParameter(OpenBrowserCommand.WebParametersNames.BrowsePath, mHtmCnt.PageURL);
            SerializeDeserialize sd = new SerializeDeserialize();
            cmd.SetParameter(OpenBrowserCommand.WebParametersNames.AAHtmlConrol, sd.SerializeHTMLObject(mHtmCnt));
            return cmd;
        }


        /// <summary>
        /// Replaces MyCommand and commits it at once. savePreviousSMARTObject then makes a new
        /// MyCommand for the object itself.
        /// </summary>
        private bool saveOpenBrowserCommand()
        {
            MyCommand = new Command(mytask, Constants.TA_MAIN_ON_RECORDER_INPUT, Constants.TA_MAIN_OPEN_BROWSER_COMMAND);
            CommandSource = CommandSourceType.viaUIAutomation;
            SaveCommand();
            AddCommandInQueue(MyCommand);
            return true;
        }

        public void SetDefaultCriteria()
        {
        }

        /// <summary>
        /// Sets the first column of every row to false. The next captured object therefore starts
        /// with no criteria ticked.
        /// </summary>
        private void ResetDefaultSearchCriteria()
        {
            try
            {
                if (PropertyInfoTable != null && PropertyInfoTable.Rows.Count > 0)
                {
                    PropertyInfoTable.Select(TableColumn.Enabled.ToString() + " = " + true);
                    foreach (DataRow rw in PropertyInfoTable.Rows)
                    {
                        rw[0] = false;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Copies the form's edits back into the table first, so the check sees what the user
        /// ticked. Returns true when at least one row is marked as a search criterion. The ticks
        /// are in the Enabled column, where the form writes them.
        /// </summary>
        private bool saveWaitIfRequired()
        {
            ConvertBackToPropertyTable();
            // The filter is built as text. With Enabled as the column name it reads "Enabled =
            // True", and it matches the rows the user ticked.
            DataRow[] rows = PropertyInfoTable.Select(TableColumn.Enabled.ToString() + " = " + true);
            if (rows.Count<DataRow>() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string when nothing had to be added or the delay was added. Otherwise
        /// it returns the validation or exception message, which savePreviousSMARTObject does not
        /// check.
        /// </summary>
        private string saveIntermediateWaitIfRequired()
        {
            try
            {
                // The delay command is built only when intermediate delays are switched on in the
                // recorder settings.
                if (!smartRecorder.smartInfo.intermediateDelay)
                {
                    return string.Empty;
                }
                string error = string.Empty;

                // The enum names serve as strings through ToString, for the command group and name
                // and for its parameters. For example, a Wait of "1500" gives a Regular delay of
                // 1500 ms.
                ICommand waitCommand = new Command(mytask, DelayBaseXMLConstants.Delay.ToString(), DelayBaseXMLConstants.Delay.ToString());
                waitCommand.InitializeParameters();
                error = waitCommand.SetParameter(DelayBaseXMLConstants.Option.ToString(), DelayBaseXMLConstants.Regular.ToString());
                error = waitCommand.SetParameter(DelayBaseXMLConstants.MilliSec.ToString(), Wait);
                //Validate command parameters
                error = waitCommand.Validate();

                if (error == string.Empty)
                {
                    AddCommandInQueue(waitCommand);
                    Wait = "0";
                    return string.Empty;
                }
                // Wait goes back to "0" on both paths, so a rejected delay is not carried over to
                // the next object.
                Wait = "0";
                return error;
            }
            catch (Exception ex)
            {
                // An exception is shown to the user and its message returned. Wait is left
                // unchanged on this path.
                MessageBox.Show(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Runs SelectedAction on the captured object live, with the recorder paused and the panel
        /// hidden. The finally block shows the panel again, restores the cursor for mouse clicks,
        /// brings the recorded window to the front and resumes recording. A failed action still
        /// returns true; false comes only from an exception.
        /// </summary>
        public bool PerformObjectAction()
        {

            pauseSMARTRecording();

            HourGlass h = new HourGlass();
            // Saved before the action so the finally block can put the cursor back after a
            // MOUSE_CLICK moves it.
            Point pos = Cursor.Position;
            try
            {
                string text = string.Empty;
                string text1 = string.Empty;
                frmRecUI.Hide();
                
                AAOABExecutor execute = new AAOABExecutor();

                // Set JAVA either 32 bit or 64 bit
                if (AAObjNode.objNode.Technology.techType == AAOABTechnologyType.Java)
                {
                    execute.IsJava64BitFlag = JavaAPI.IsJava64BitFlag;
                }

                getInputParam(out text, out text1);
                // The executor receives the application's start-up folder as its JavaScriptFile
                // value.
                execute.JavaScriptFile = Application.StartupPath;

                AAOABResult result = execute.Execute(AAObjNode, SelectedAction, text, text1, smartRecorder.WindowHandle);
                if (!result.GetStatus())
                {
                    AAOABErrorCode errorCode = result.GetErrorCode();
                    // Only an InvalidModel error is reported to the user; other failed results
                    // pass silently.
                    if (errorCode == AAOABErrorCode.InvalidModel)
                    {
                        if (h != null)
                        {
                            h.SetDefaultCursor();
                        }
                        // Setting h to null stops the finally block from resetting the cursor a
                        // second time.
                        h = null;
                        MessageBox.Show("Unable to assign value to the variable. Please record a new object to perform" + " '" + StringEnum.GetStringValue(this.SelectedAction) + "' action.", UIConstants.msg_TitleElveRo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                return true;

            }
            catch
            {
                return false;
            }
            finally
            {
                if (h != null)
                {
                    h.SetDefaultCursor();
                }
                frmRecUI.Show();
                if (SelectedAction == AAOABObjectAction.MOUSE_CLICK)
                {
                    Cursor.Position = pos;
                }
                this.BringApplicationToFront();
                resumeSMARTRecording();
            }
        }

        /// <summary>
        /// Any failure while focusing the window is ignored, so the finally block of
        /// PerformObjectAction always reaches the resume.
        /// </summary>
        void BringApplicationToFront()
        {
            try
            {
                VisibleWindowList.SetForegroundWindow(smartRecorder.WindowHandle);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps the chosen action to the two text inputs the executor takes; actions not listed
        /// leave both empty. For GET_CELL, a Row of "2" and a Column of "3" give a second input of
        /// "2!∞3" and a first input of TextValue.
        /// </summary>
        private bool getInputParam(out string output, out string output1)
        {
            output = string.Empty;
            output1 = string.Empty;
            try
            {
                AAOABObjectAction action = SelectedAction;

                switch (action)
                {
                    case AAOABObjectAction.RIGHT_CLICK:
                    case AAOABObjectAction.DOUBLE_CLICK:
                        {
                            output = TextValue;
                            output1 = Delay;
                            break;
                        }
                    case AAOABObjectAction.GET_ITEM:
                        {
                            output = Index;
                            break;
                        }
                    case AAOABObjectAction.SET_VALUE:
                        {
                            output = TextValue;
                            break;
                        }
                    case AAOABObjectAction.GET_CELL:
                        {
                            output1 = Row + "!∞" + Column;
                            output = TextValue;
                            break;
                        }
                    case AAOABObjectAction.CONFIRM_PROPERTY:
                        {
                            output1 = FindText;
                            output = TextValue;
                            break;
                        }
                    case AAOABObjectAction.WRITE_TO_CSV:
                        {
                            output = CsvPath;
                            break;
                        }
                    case AAOABObjectAction.GET_PROPERTY_VALUE:
                    case AAOABObjectAction.CONFIRM_PROPERTY_VALUE:
                    case AAOABObjectAction.INPUT_TO_SECURE_TEXTFIELD:
                    case AAOABObjectAction.INPUT_TO_TABLE_CELL:
                        {
                            output = PropertyValue;
                            break;
                        }
                    case AAOABObjectAction.IS_WITHIN_DATE:
                        {
                            output = FromDate;
                            output1 = ToDate;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Flushes pending keystrokes, then commits any captured object, so both land in the task
        /// before the checkpoint. The returned command is not added to the task here.
        /// </summary>
        public ICommand GetDefaultInsertCheckpoint(object checkpintInfoObject)
        {
            smartRecorder.SaveKeystrokesCommandBeforeIC();
            savePreviousSMARTObject();

            Command iCommand = new Automation.Core.TaskModel.CommandModel.Command(mytask, "Insert Checkpoint", StringConstants.WindowControlCmdTbId);
            iCommand.InitializeParameters();

            return iCommand;
        }

        //Pause Recording of Object recorder from IC
        public void PauseObjectRecorder()
        {
            pauseSMARTRecording();
        }

        //ReStart Recording of Object recorder from IC
        public void ResumeObjectRecorder()
        {
            resumeSMARTRecording();
        }

        /// <summary>
        /// Returns an empty string on success and an error message otherwise. The name is checked
        /// as typed, then wrapped in dollar signs, so "abc" becomes "$abc$" for the lookups and the
        /// new variable.
        /// </summary>
        public string CreateVariable(string varName)
        {
            try
            {
                bool isSubtable = false;
                if (AAObjNode != null && AAObjNode.objNode != null && AAObjNode.objNode.Role == AAOABObjectType.SubTable)
                {
                    isSubtable = true;
                }

                string name = varName;
                string result = Validation.isValidVariableName(name);
                name = "$" + name + "$";
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
                // for System Variable
                foreach (Category cat in Manager.Categories)
                {
                    foreach (SystemVariable var in cat.Variables)
                    {
                        // System variable names are compared trimmed and without regard to case. A
                        // clash gives the system-variable message, except for the status variable
                        // name, which returns success without creating anything.
                        if (var.Name.ToLower().Trim().Equals(name.ToLower().Trim()))
                        {
                            if (name.ToLower().Trim().Equals(Constants.TA_MAIN_SM_OBJ_STATUS_VAR_NAME))
                            {
                                return string.Empty;
                            }

                            return Constants.TA_MAIN_SM_SYS_VAR_MSG + varName + Constants.TA_MAIN_CLOSE_BRACE;
                        }
                    }
                }

                // An existing task variable of the same name is kept as is and still counts as
                // success.
                if (mytask.Variables[name] == null)
                {
                    Variable v;

                    //Added For Subtable
                    if (!isSubtable)
                    {
                        v = new Variable(mytask, name, Variable.ValueTypes.String, string.Empty);
                    }
                    else
                    {
                        // For a SubTable object, the variable is made as an array. It starts with
                        // the row-count, column-count and header-text entries.
                        v = new Variable(mytask, name, false, Variable.ValueTypes.String, Variable.ArrayOptions.Single);
                        v.Value = new List<string>();
                        ((List<string>)v.Value).Add(Constants.TA_MAIN_SM_OBJ_ROW_COUNT);
                        ((List<string>)v.Value).Add(Constants.TA_MAIN_SM_OBJ_COLUMN_COUNT);
                        ((List<string>)v.Value).Add(Constants.TA_MAIN_SM_OBJ_HEADER_TEXT);
                    }
                    mytask.Variables.Add(v);
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Checks if the object is editable or not and accordingly chooses Set Value action
        /// </summary>
        /// <param name="objItem"></param>
        /// <returns></returns>
        AAOABObjectAction checkIfObjIsEditable(AAObject objItem)
        {
            // With no item to inspect, the action falls back to click.
            if (objItem == null)
            {
                return AAOABObjectAction.click;
            }
            if (AAObjNode.objNode.Technology.techType == AAOABTechnologyType.JAVA)
            {
                // Only JAVA objects are inspected. The "editable" property is looked up first,
                // then "editableText", through IndexOf, so a match depends on how the property
                // type compares for equality. A missing or empty value gives click, and a
                // non-empty one gives SET_VALUE. Every other technology gets SET_VALUE.
                int k = objItem.Properties.IndexOf(new AAOABObjectProperty("editable", ""));
                if (k < 0)
                {
                    k = objItem.Properties.IndexOf(new AAOABObjectProperty("editableText", ""));
                }
                if (k < 0)
                {
                    return AAOABObjectAction.click;
                }
                else
                {
                    if (string.IsNullOrEmpty(objItem.Properties[k].Value))
                    {
                        return AAOABObjectAction.click;
                    }
                    else
                    {
                        return AAOABObjectAction.SET_VALUE;
                    }
                }
            }
            return AAOABObjectAction.SET_VALUE;
        }

        /// <summary>
        /// Picks a starting action from the captured object's role, with some roles refined by
        /// technology, states or value. The result is returned as the action's string value. Roles
        /// not listed get click.
        /// </summary>
        public string GetDefaultAction()
        {
            AAOABObjectAction defaultAction = AAOABObjectAction.click;
            switch (AAObjNode.objNode.Role)
            {
                case AAOABObjectType.PushButton:
                case AAOABObjectType.PushButtonMenu:
                case AAOABObjectType.PUSHBUTTON:
                case AAOABObjectType.Button:
                case AAOABObjectType.SalesHeader:
                case AAOABObjectType.SalesLine:
                    defaultAction = AAOABObjectAction.click;
                    break;
                case AAOABObjectType.Radio_Button:
                    if (AAObjNode.objNode.Technology.techType.Equals(AAOABTechnologyType.HTML) &&
                        AAObjNode.objNode.Technology.applicationType.Equals(AAOABApplicationType.WEB))
                    {
                        defaultAction = AAOABObjectAction.LEFT_CLICK;
                        break;
                    }
                    defaultAction = AAOABObjectAction.click;
                    break;
                case AAOABObjectType.Link:
                    defaultAction = AAOABObjectAction.CLICK_LINK;
                    break;
                case AAOABObjectType.ListItem:
                    // The object's own default action wins first: "click" gives SELECT_ITEM and
                    // "toggle" gives UNSELECT_ITEM. After that the states are checked. "selected"
                    // without "un" gives UNSELECT_ITEM, while "unselected" contains "un" and falls
                    // through to SELECT_ITEM.
                    if (AAObjNode.objNode.DefaultAction.ToLower().Equals("click"))
                    {
                        defaultAction = AAOABObjectAction.SELECT_ITEM;
                        break;
                    }
                    else if (AAObjNode.objNode.DefaultAction.ToLower().Equals("toggle"))
                    {
                        defaultAction = AAOABObjectAction.UNSELECT_ITEM;
                        break;
                    }
                    else if ((AAObjNode.objNode.States.ToLower().Contains("selected") &&
                                 (!AAObjNode.objNode.States.ToLower().Contains("un"))))
                    {
                        defaultAction = AAOABObjectAction.UNSELECT_ITEM;
                        break;
                    }

                    defaultAction = AAOABObjectAction.SELECT_ITEM;
                    break;

                case AAOABObjectType.CheckBoxMenuItem:
                case AAOABObjectType.Calendar:
                case AAOABObjectType.Tab:
                    defaultAction = AAOABObjectAction.click;
                    break;
                case AAOABObjectType.ComboBox:
                case AAOABObjectType.SubCell:
                case AAOABObjectType.Spinner:
                case AAOABObjectType.AAECOMBOBOX:
                    // An editable or enabled state gives click; any other state gives RIGHT_CLICK.
                    if (AAObjNode.objNode.States.ToLower().Contains("editable") ||
                        AAObjNode.objNode.States.ToLower().Contains("enabled"))
                    {
                        defaultAction = AAOABObjectAction.click;
                        break;
                    }
                    defaultAction = AAOABObjectAction.RIGHT_CLICK;
                    break;
                case AAOABObjectType.List:
                case AAOABObjectType.Tree:
                    // Java lists and trees, and those with no items, get click. Others with items
                    // get SET_VALUE.
                    if (AAObjNode.objNode.Technology.techType == AAOABTechnologyType.Java || ((AAObjNode.Items == null) || (AAObjNode.Items.Count <= 0)))
                    {
                        defaultAction = AAOABObjectAction.click;
                    }
                    else
                    {
                        defaultAction = AAOABObjectAction.SET_VALUE;
                    }
                    break;
                case AAOABObjectType.Table:
                case AAOABObjectType.Slider:
                case AAOABObjectType.ScrollBar:
                    defaultAction = AAOABObjectAction.SET_VALUE;
                    break;
                case AAOABObjectType.TextField:
                case AAOABObjectType.PasswordField:
                case AAOABObjectType.TextArea:
                case AAOABObjectType.AAEWARDTEXTFIELD:
                case AAOABObjectType.WARDTEXTFIELD:
                case AAOABObjectType.AAESEARCHFIELD:
                case AAOABObjectType.AAESLIDERTEXTFIELD:
                case AAOABObjectType.AAEDATETIMEINPUT:
                    defaultAction = checkIfObjIsEditable(AAObjNode.objItem);
                    break;
                case AAOABObjectType.SubTable:
                    defaultAction = checkIfObjIsEditable(AAObjNode.objItem);
                    break;
                case AAOABObjectType.ScrollPane:
                    defaultAction = AAOABObjectAction.CONFIRM_PROPERTY_VALUE;
                    break;
                case AAOABObjectType.StatusBar:
                case AAOABObjectType.AAESTATUSBAR:
                    // An empty status bar value gives click. Any text gives
                    // CONFIRM_PROPERTY_VALUE.
                    if((AAObjNode.objNode.Value == string.Empty))
                    {
                        defaultAction = AAOABObjectAction.click;
                    }
                    else
                    {
                        defaultAction = AAOABObjectAction.CONFIRM_PROPERTY_VALUE;
                    }
                    break;
                case AAOABObjectType.Text:
                case AAOABObjectType.AAEDBFIELDTEXT:
                case AAOABObjectType.AAEDBFIELDFORMATTEDTEXT:
                    defaultAction = AAOABObjectAction.GET_PROPERTY_VALUE;
                    break;
                default:
                    defaultAction = AAOABObjectAction.click;
                    break;
            }
            return StringEnum.GetStringValue(defaultAction);
        }

        public void SetToolTipFor(bool isShow)
        {
            smartRecorder.smartToolTip.ShowToolTipUI(isShow);
        }
        /// <summary>
        /// For in process avatar creation after pause click execution
        /// </summary>
        public void GetAvatarDetail(ref IntPtr hWnd, ref Avatar.AvatarTypes avatarType)
        {
            // Both values come from the recorder. Its window handle and the avatar type are copied
            // out through the ref arguments.
            hWnd = smartRecorder.WindowHandle;
            avatarType = smartRecorder.smartInfo.sAvatartype;
        }

        public void SetStatusBarCaptionInUI(RecordingStaus recStatus)
        {
            switch (recStatus)
            {
                case RecordingStaus.Pause:
                    frmRecUI.SetStatusBarCaption("Paused");
                    break;
                case RecordingStaus.Resume:
                    frmRecUI.SetStatusBarCaption("Resume Recording");
                    break;
                case RecordingStaus.CreatingAvatar:
                    frmRecUI.SetStatusBarCaption("Creating Avatar...");
                    break;
            }
        }

        public void RecordingUIHideShow(bool isShow)
        {
            frmRecUI.Visible = isShow;
        }

        public void ConvertBackToPropertyTable()
        {
            // Invoke runs the form's copy on its UI thread and waits for it to finish. Callers on
            // other threads therefore see the updated table as soon as this returns.
            frmRecUI.Invoke(new MethodInvoker(frmRecUI.ConvertBackToPropertyTable));
        }

        #endregion public method

        #region private method

        /// <summary>
        /// Values are used only through ToString, as command and parameter names, so renaming a
        /// member changes the strings written into the delay command.
        /// </summary>
        enum DelayBaseXMLConstants
        {
            Delay, Option, Regular, MilliSec, MWC, ManageWndCtrl
        }

        #endregion private method

        /// <summary>
        /// Forwards the paused state to the form, which shows it.
        /// </summary>
        public void PauseRecordingUI(bool isPaused)
        {
            frmRecUI.PauseRecordingUI(isPaused);
        }
    }

}
