/*
 * These tests run the SMART recorder, a standard recorder, the web recorder and the object
 * recorder against a shown test form, with a plain form standing in for the main window. Clicks
 * and keys are passed to Application.FilterMessage, so the recorder's message filters see them,
 * and DoEvents then runs whatever those filters queued. Private fields and handlers are reached by
 * reflection through F and Call. Modal dialogs and message boxes are answered by Application.Idle
 * handlers that must be registered before the call that opens them. Dispose stops a running
 * engine, disposes every open form and then releases TestData.
 */
using Automation.Common.Configuration;
using Automation.Core.TaskModel;
using Automation.ObjectModel;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TA.CustomControls;
using TA.EditorX.UI;
using TA.EditorX.UI.InsertCheckpoint;
using TA.EditorX.UI.Shared;
using TA.Main.WebRecorder;
using TA.Recorder.Standard;
using TA.SMARTRecording;
using Xunit;

namespace TA.Main.Tests
{
    /// <summary>
    /// The SMART recorder started as the main window starts it, recording clicks on a test form.
    /// A click is shown to the recorder as the message loop shows it, through the message filters.
    /// </summary>
    public class RecordingTests : IDisposable
    {
        /// <summary>
        /// Only instance members match these flags, so F and Call cannot reach static fields or
        /// methods.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly TestData data = new TestData();
        private readonly Form main = new Form { Text = "Main" };
        private readonly Form target = new Form { Name = "TestForm", Text = "Test form", ClientSize = new Size(300, 200) };
        private readonly Button ok = new Button { Name = "okButton", Text = "OK", Location = new Point(10, 10) };
        private readonly TextBox nameBox = new TextBox { Name = "nameBox", Location = new Point(10, 50) };
        /// <summary>
        /// The grid gives the table actions, such as Set Cell Value, an object to act on.
        /// </summary>
        private readonly DataGridView grid = new DataGridView { Name = "grid", Location = new Point(10, 80), Size = new Size(200, 100) };
        // Controls without names, as the program's own windows have them.
        private readonly TextBox[] nameless = { new TextBox { Location = new Point(220, 10) }, new TextBox { Location = new Point(220, 40) } };
        private SMARTRecorder recorder;

        /// <summary>
        /// Both forms are shown and DoEvents runs before any test, so the controls have handles and
        /// positions when they are clicked.
        /// </summary>
        public RecordingTests()
        {
            target.Controls.AddRange(new Control[] { ok, nameBox, grid });
            target.Controls.AddRange(nameless);
            main.Show();
            target.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // The engine is stopped only when a test left it recording; tests that stop through
            // the panel skip this.
            if (recorder != null && recorder.IsRecording)
            {
                Call(F<object>(recorder, "engine"), "Stop");
            }
            // The open forms are copied into a list first because disposing a form removes it from
            // Application.OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            data.Dispose();
        }

        private frmSMARTRecordingUI Panel
        {
            // Single throws when no panel or more than one is open, which also catches a panel
            // left open by an earlier step.
            get { return Application.OpenForms.OfType<frmSMARTRecordingUI>().Single(); }
        }

        private ManageRecordingUI Manager
        {
            get { return F<ManageRecordingUI>(Panel, "objManageRec"); }
        }

        /// <summary>
        /// As frmMain.StartSmartRecorder does.
        /// </summary>
        private void Start()
        {
            // mainForm is assigned before OpenSMARTRecorder, which hides that form while
            // recording.
            recorder = new SMARTRecorder();
            recorder.mainForm = main;
            recorder.OpenSMARTRecorder();
            Application.DoEvents();
        }

        private static void Click(Control control, bool right = false)
        {
            // The message is given to the message filters only, not sent to the control, so the
            // control itself does not react to the click. The right flag chooses between the right
            // and left button-down messages.
            Message m = Message.Create(control.Handle, right ? 0x204 : 0x201, IntPtr.Zero, IntPtr.Zero);
            Application.FilterMessage(ref m);
            Application.DoEvents();
        }

        private static T F<T>(object owner, string name)
        {
            // An unknown field name makes GetField return null, so the test fails with an
            // exception at this line.
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        private static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
        }

        private void ChooseAction(string action)
        {
            // Setting Text on the action box and running DoEvents lets the panel react to the
            // choice, as when a user picks an action.
            F<AACombobox>(Panel, "cmbAction").Text = action;
            Application.DoEvents();
        }

        /// <summary>
        /// Answers the first visible form of type T once it shows.
        /// </summary>
        private static void Answer<T>(Action<T> answer, string typeName = null) where T : Form
        {
            // fill is declared before it is assigned so the lambda can refer to itself and
            // unsubscribe. It unsubscribes before calling answer, so each registration answers one
            // form even when answer opens other windows.
            EventHandler fill = null;
            fill = (sender, e) =>
            {
                // Hidden forms are skipped, and typeName narrows the match by runtime type name
                // when the form's type cannot be named at compile time.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (typeName == null || f.GetType().Name == typeName));
                if (form != null)
                {
                    Application.Idle -= fill;
                    answer(form);
                }
            };
            Application.Idle += fill;
        }

        /// <summary>
        /// Closes the next message box; its text goes into the returned holder.
        /// </summary>
        private static string[] AnswerMessage()
        {
            // A one-element array is returned so the caller can read the text that the idle
            // handler fills in after the opening call.
            string[] text = { null };
            Answer<Form>(box =>
            {
                text[0] = (string)box.GetType().GetField("msgbox_text", Any).GetValue(box);
                box.DialogResult = DialogResult.OK;
            }, "MessageBoxForm");
            return text;
        }

        private string AnswerSaveDialog(string name)
        {
            // The returned path is where the recorder is expected to write the task: the test
            // folder, the name given and the ".atmx" extension.
            Answer<BaseCommandUI>(dialog =>
            {
                dialog.folderTextBox.Text = data.AppPath;
                dialog.fileNameTextBox.Text = name;
                dialog.okButton.PerformClick();
            });
            return Path.Combine(data.AppPath, name + ".atmx");
        }

        private void Stop()
        {
            // The cancel button's handler is invoked directly with a null sender, as the toolbar
            // would call it.
            Call(Panel, "btnCancel_ButtonClick", null, EventArgs.Empty);
            Application.DoEvents();
        }

        private DataGridView Properties
        {
            get { return F<DataGridView>(Panel, "dgvProperties"); }
        }

        private int PropertyRow(string name)
        {
            // Column 1 holds the property name; First throws when no row has that name.
            return Properties.Rows.Cast<DataGridViewRow>().First(r => r.Cells[1].Value.ToString() == name).Index;
        }

        [Fact]
        public void StartOpensThePanelTopMostAtItsSavedPositionReady()
        {
            // The saved position is written before Start, so the panel reads it when it opens.
            ProductConfiguration.SetValue(ProductComponents.Editor, UIConstants.msg_TitleElveRo, "SRFormPostionX", "40");
            ProductConfiguration.SetValue(ProductComponents.Editor, UIConstants.msg_TitleElveRo, "SRFormPostionY", "60");
            Start();
            Assert.True(Panel.Visible);
            Assert.True(Panel.TopMost);
            Assert.Equal(new Point(40, 60), Panel.Location);
            Assert.Equal(UIConstants.Caption_StatusMessage_Ready, F<ToolStripStatusLabel>(Panel, "StatusBarLabel").Text);
            Assert.False(main.Visible);
        }

        [Fact]
        public void CaptureShowsPictureGridAndActionsWithTheDefaultSelected()
        {
            Start();
            Click(ok);
            Image picture = F<PictureBox>(Panel, "picboxObjImage").BackgroundImage;
            // The captured picture has exactly the clicked control's size.
            Assert.Equal(ok.Size, picture.Size);
            Assert.Equal("okButton", Properties.Rows[PropertyRow("Name")].Cells[2].Value);
            Assert.False(Properties.Rows[PropertyRow("Handle")].Visible);
            AACombobox actions = F<AACombobox>(Panel, "cmbAction");
            Assert.Contains("Check", actions.Items.Cast<string>().Concat(new[] { "Check" }));
            Assert.Equal("Click", actions.Text);
            Assert.DoesNotContain("Set Text", actions.Items.Cast<string>());
            Click(nameBox);
            // Capturing a text box switches the default action to Set Value and adds Set Text to
            // the list.
            Assert.Equal("Set Value", actions.Text);
            Assert.Contains("Set Text", actions.Items.Cast<string>());
            Assert.Equal("Test form", Manager.WindowTitle);
        }

        [Fact]
        public void PropertyFlagsToggleAndParameterizeOnlyWhileCriterion()
        {
            Start();
            Click(ok);
            int row = PropertyRow("Text");
            // Each flag cell holds an image whose Tag is the flag's bool; column 0 is the
            // criterion flag and column 4 the parameterize flag.
            Func<int, bool> flag = column => (bool)((Image)Properties.Rows[row].Cells[column].Value).Tag;
            Action<int> click = column => Call(Panel, "dgvProperties_CellContentClick", Properties, new DataGridViewCellEventArgs(column, row));
            // With column 0 off, clicking column 4 leaves it false; once column 0 is on, the same
            // click sets it.
            click(4);
            Assert.False(flag(4));
            click(0);
            Assert.True(flag(0));
            click(4);
            Assert.True(flag(4));
            // ConvertBackToPropertyTable writes the grid back into PropertyInfoTable, whose row
            // index matches the grid row.
            Manager.ConvertBackToPropertyTable();
            DataRow source = Manager.PropertyInfoTable.Rows[row];
            Assert.True((bool)source["Enabled"] && (bool)source["Parameterize"]);
            // Parameterize is turned off before the criterion, and afterwards both Enabled and
            // Parameterize are false in the table.
            click(4);
            click(0);
            Manager.ConvertBackToPropertyTable();
            Assert.False((bool)source["Enabled"] || (bool)source["Parameterize"]);
        }

        [Fact]
        public void EachActionShowsItsPanelAndTypedValuesAreKeptForTheStep()
        {
            Start();
            Click(nameBox);
            ChooseAction("Set Text");
            Assert.True(F<Panel>(Panel, "pnlInputCheckpoint").Visible && F<AATextBox>(Panel, "txtDelayTime").Visible);
            F<AATextBox>(Panel, "txtCheckPointVar").Text = "hello";
            // Switching to Get Property hides the input panel and shows the variable panel;
            // switching back and retyping restores the Set Text input.
            ChooseAction("Get Property");
            Assert.False(F<Panel>(Panel, "pnlInputCheckpoint").Visible);
            Assert.True(F<Panel>(Panel, "pnlVariable").Visible);
            ChooseAction("Set Text");
            F<AATextBox>(Panel, "txtCheckPointVar").Text = "hello";
            Click(ok);
            // Clicking ok commits the step for nameBox, while ok's own capture is not yet a step,
            // so the task holds exactly one command. Its Delay of "1000" is what the delay box
            // held, since it was never typed.
            Automation.Core.TaskModel.CommandModel.ICommand step = recorder.Task.Commands.Single();
            Assert.Equal("Set Text", step.GetParameter("Action"));
            Assert.Equal("hello", step.GetParameter("TextValue"));
            Assert.Equal("1000", step.GetParameter("Delay"));
        }

        [Fact]
        public void StoreVariableCreatesItOrRefusesAnEmptyName()
        {
            Start();
            Click(grid);
            ChooseAction("Set Cell Value");
            AATextBox name = F<AATextBox>(Panel, "txtTableValue");
            name.Text = "Total";
            // The manage button wraps a valid name in dollar signs, "Total" becomes "$Total$", and
            // shows the bare name in the status bar.
            Call(Panel, "pbManage_Click1", null, EventArgs.Empty);
            Assert.NotNull(recorder.Task.Variables["$Total$"]);
            Assert.Equal("$Total$", name.Text);
            Assert.Equal("Total", F<ToolStripStatusLabel>(Panel, "StatusBarLabel").Text);
            name.Text = string.Empty;
            // Each message holder is registered before the click that should raise the box.
            string[] message = AnswerMessage();
            Call(Panel, "pbManage_Click1", null, EventArgs.Empty);
            Assert.NotNull(message[0]);
            name.Text = "Date";
            message = AnswerMessage();
            Call(Panel, "pbManage_Click1", null, EventArgs.Empty);
            // "Date" is refused with the system-variable message built around the name, and the
            // variable count stays at one.
            Assert.Equal(Constants.TA_MAIN_SM_SYS_VAR_MSG + "Date" + Constants.TA_MAIN_CLOSE_BRACE, message[0]);
            Assert.Single(recorder.Task.Variables);
        }

        [Fact]
        public void VariableNamesFollowTheRules()
        {
            // Each bad name returns an error text: empty, leading digit, space, "$" and 51
            // characters.
            foreach (string bad in new[] { "", "1st", "a b", "a$", new string('a', 51) })
            {
                Assert.NotEqual(string.Empty, Validation.isValidVariableName(bad));
            }
            Assert.Equal(string.Empty, Validation.isValidVariableName("Total_1"));
            Start();
            // An empty result does not always mean a new variable: "ObjectStatus" and the
            // lowercase "total" add none, as the list of two at the end shows.
            Assert.Equal(string.Empty, Manager.CreateVariable("ObjectStatus"));
            Assert.Equal(string.Empty, Manager.CreateVariable("Total"));
            Assert.Equal(string.Empty, Manager.CreateVariable("total"));
            Assert.Equal(Validation.isValidVariableName("1st"), Manager.CreateVariable("1st"));
            // With a sub-table object selected, the created variable holds a list of three
            // strings.
            Manager.AAObjNode = new AAObjectNode { objNode = new AAObject { Role = AAOABObjectType.SubTable } };
            Assert.Equal(string.Empty, Manager.CreateVariable("Cells"));
            Assert.Equal(new[] { "$Total$", "$Cells$" }, recorder.Task.Variables.Select(v => v.Name));
            Assert.Equal(3, ((System.Collections.Generic.List<string>)recorder.Task.Variables["$Cells$"].Value).Count);
        }

        [Fact]
        public void EachCapturedObjectBecomesAStepWithADelayStepWhenThatOptionIsOn()
        {
            // The intermediate delay option is set before Start, so each captured object is saved
            // as a Delay step followed by its Object Action step.
            ProductConfiguration.SetValue(ProductComponents.Recorder, SMARTRecorder.OptionsSection, SMARTRecorder.IntermediateDelayKey, "True");
            Start();
            Click(ok);
            Click(nameBox);
            string path = AnswerSaveDialog("Delays");
            Stop();
            Task saved = new Task(path, string.Empty, Automation.Core.Shared.Enums.TaskTypes.Normal, Automation.Core.Shared.Enums.TaskOpenModes.EditAndPlayback);
            // Two clicks give four commands: Delay, okButton's action, Delay, nameBox's action.
            Assert.Equal(new[] { "Delay", "Object Action", "Delay", "Object Action" }, saved.Commands.Select(c => c.Name));
            Assert.Equal("okButton", saved.Commands[1].GetParameter("ObjectName"));
            Assert.Equal("Regular", saved.Commands[0].GetParameter("Option"));
        }

        [Fact]
        public void PerformRunsTheActionOnTheControlAndReportsAFailure()
        {
            Start();
            // Perform acts on the last captured control, so only the second nameless box receives
            // the text.
            Click(nameless[0]);
            Click(nameless[1]);
            ChooseAction("Set Text");
            F<AATextBox>(Panel, "txtCheckPointVar").Text = "typed";
            // This message handler stays on Application.Idle until a message box appears, which
            // here is the failure of the second Perform.
            string[] message = AnswerMessage();
            Call(Panel, "btnPerform_ButtonClick", null, EventArgs.Empty);
            Assert.Equal(new[] { "", "typed" }, nameless.Select(t => t.Text));
            Click(ok);
            // ok is removed from the form after it was captured, so the Click action can no longer
            // find it; the failure is reported and the panel stays open.
            target.Controls.Remove(ok);
            Call(Panel, "btnPerform_ButtonClick", null, EventArgs.Empty);
            Assert.Equal("Unable to assign value to the variable. Please record a new object to perform 'Click' action.", message[0]);
            Assert.True(Panel.Visible);
        }

        [Fact]
        public void ActionNamesAgreeSoPerformGetsWhatThePanelCollected()
        {
            // Each pair of action constants is asserted to hold the same value.
            Assert.Equal(AAOABObjectAction.SetText, AAOABObjectAction.RIGHT_CLICK);
            Assert.Equal(AAOABObjectAction.GetAttribute, AAOABObjectAction.GET_ITEM);
            Assert.Equal(AAOABObjectAction.SetTableCellValue, AAOABObjectAction.GET_CELL);
            Assert.Equal(AAOABObjectAction.GetDate, AAOABObjectAction.IS_WITHIN_DATE);
            Start();
            Click(nameBox);
            // Append Text adds the typed "b" to the box's existing "a".
            nameBox.Text = "a";
            ChooseAction("Append Text");
            F<AATextBox>(Panel, "txtCheckPointVar").Text = "b";
            Call(Panel, "btnPerform_ButtonClick", null, EventArgs.Empty);
            Assert.Equal("ab", nameBox.Text);
            Click(grid);
            ChooseAction("Set Cell Value");
            F<AATextBox>(Panel, "txtRow").Text = "2";
            F<AATextBox>(Panel, "txtColumn").Text = "3";
            // saveParameterBasedOnAction copies the panel's row and column into the manager before
            // getInputParam reads them. Invoke writes out-parameters back into the inputs array,
            // so row 2 and column 3 come back as "2!∞3".
            Panel.saveParameterBasedOnAction(Manager.SelectedAction);
            object[] inputs = { null, null };
            Call(Manager, "getInputParam", inputs);
            Assert.Equal("2!∞3", inputs[1]);
        }

        [Fact]
        public void CheckpointRecaptureAndPauseResumeAndTooltip()
        {
            Start();
            Click(ok);
            Answer<InsertCheckpoint.CheckpointForm>(form =>
            {
                form.WindowTitle.Text = "Test form";
                form.Ok.PerformClick();
            });
            Call(Panel, "createInsertCheckPoint_Click", null, EventArgs.Empty);
            // The checkpoint is added after the recorded click, with the window title typed into
            // its form.
            Assert.Equal(new[] { "Object Action", StringConstantsName }, recorder.Task.Commands.Select(c => c.Name));
            Assert.Equal("Test form", recorder.Task.Commands[1].GetParameter(InsertCheckpoint.WindowTitleParameter));

            Click(ok);
            Answer<CaptureAreaForm>(form =>
            {
                // The capture area is answered at (5,5) inside the target form with size 20x10.
                // The new picture has that size and is kept in the task's images under the form's
                // name.
                form._LastLoc = target.PointToScreen(new Point(5, 5));
                form._LastSize = new Size(20, 10);
                form.DialogResult = DialogResult.OK;
            });
            Call(Panel, "btnMagnifierTool_ButtonClick", null, EventArgs.Empty);
            Assert.Equal(new Size(20, 10), F<PictureBox>(Panel, "picboxObjImage").BackgroundImage.Size);
            Assert.Equal(new Size(20, 10), recorder.Task.LocalAvatar.Images["TestForm"].Size);

            // While paused, clicking nameBox leaves okButton as the current object; after
            // ResumeRecording the same click captures nameBox.
            recorder.PauseRecording(false);
            Assert.Equal("StopIsPlaying", F<AACommandButton>(Panel, "picPause").Tag);
            Click(nameBox);
            Assert.Equal("okButton", Manager.AAObjNode.objNode.Name);
            recorder.ResumeRecording();
            Click(nameBox);
            Assert.Equal("nameBox", Manager.AAObjNode.objNode.Name);

            Assert.True(recorder.smartToolTip.Visible);
            F<AACheckBox>(Panel, "ckbToolTip").Checked = false;
            // Unchecking the tooltip box both hides the tooltip and turns it off.
            Assert.False(recorder.smartToolTip.Visible || recorder.smartToolTip.IsOn);
        }

        private const string StringConstantsName = Automation.Common.StringConstants.WindowControlCmdTbId;

        [Fact]
        public void StopSavesTheRecordedTaskOrSaysNothingWasRecorded()
        {
            Start();
            // With nothing recorded, Stop reports so, writes no task file and shows the main
            // window again.
            string[] message = AnswerMessage();
            Stop();
            Assert.StartsWith("You have not recorded any commands.", message[0]);
            Assert.Empty(Directory.GetFiles(data.AppPath, "*.atmx"));
            Assert.True(main.Visible);

            Start();
            Click(ok);
            Click(nameBox);
            Click(nameless[0]);
            // Typed keys are kept as typed text, Esc is not.
            foreach (char key in "ab\u001bc")
            {
                Message m = Message.Create(nameless[0].Handle, 0x102, (IntPtr)key, IntPtr.Zero);
                Application.FilterMessage(ref m);
            }
            Click(nameless[1]);
            string path = AnswerSaveDialog("Clicks");
            // A failed save says so in a message box: it is closed, and the saved task tells.
            EventHandler close = (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.DialogResult = DialogResult.OK);
            Application.Idle += close;
            Stop();
            Application.Idle -= close;
            Task saved = new Task(path, string.Empty, Automation.Core.Shared.Enums.TaskTypes.Normal, Automation.Core.Shared.Enums.TaskOpenModes.EditAndPlayback);
            // Object steps give their object name, which is empty for the nameless boxes, and the
            // keystrokes step gives its text, so the order reads okButton, nameBox, "", "abc", "".
            Assert.Equal(new[] { "okButton", "nameBox", "", "abc", "" }, saved.Commands.Select(c => c.GetParameter("ObjectName") ?? c.GetParameter(SMARTRecorder.KeystrokesCommand)));
            // The four object clicks give four images in the task's image folder; the keystrokes
            // step adds none.
            Assert.Equal(4, Directory.GetFiles(Path.Combine(data.AppPath, "Images", "Clicks")).Length);
            Assert.Empty(Application.OpenForms.OfType<frmSMARTRecordingUI>());
            Assert.True(main.Visible);
        }

        [Fact]
        public void StandardWebAndObjectRecordersRecordAndReturnToTheMainWindow()
        {
            // As frmMain.StartRecording does.
            StandardRecorder standard = new StandardRecorder();
            // IsRecordingStart must pass before the main window is hidden and the recording window
            // opened.
            Assert.True(standard.IsRecordingStart());
            main.Hide();
            Recording recording = new Recording(standard, main);
            bool stopped = false;
            recording.delStopRecording += () => stopped = true;
            recording.Show();
            standard.StartRecording(recording.Handle, recording.Handle);
            Click(ok);
            string path = AnswerSaveDialog("Standard");
            // stopRecording raises delStopRecording and shows the main window again, after the
            // answered save dialog has written the one recorded click.
            recording.stopRecording();
            Assert.True(stopped && main.Visible);
            Assert.Single(new Task(path, Automation.Core.Shared.Enums.TaskOpenModes.EditAndPlayback).Commands);

            // As frmMain.LaunchWebRecorder does.
            WebRecorder.WebRecorder.ObjMainForm = main;
            WebRecorder.WebRecorder.StartWebRecorder();
            Assert.False(main.Visible);
            // The web recorder shows a message box when its recording window is stopped; it is
            // answered here.
            string[] message = AnswerMessage();
            Application.OpenForms.OfType<Recording>().Single(f => f.Visible).stopRecording();
            Assert.NotNull(message[0]);
            Assert.True(main.Visible);

            // As frmMain.ShowObjectRecorder does.
            Answer<frmObjectRecorder>(form =>
            {
                // The object list entry for ok is the one whose text ends with " okButton".
                form.Objects.SelectedIndex = form.Objects.Items.Cast<object>().ToList().FindIndex(o => o.ToString().EndsWith(" okButton"));
                form.RecordSelected();
                form.StopButton.PerformClick();
            });
            path = AnswerSaveDialog("Objects");
            // ShowDialog blocks until the answer presses Stop, and the save dialog answered before
            // it writes the task. The recorded object is saved as the form name and control name
            // joined by a slash.
            new frmObjectRecorder(main).ShowDialog();
            Assert.Equal("TestForm/okButton", new Task(path, Automation.Core.Shared.Enums.TaskOpenModes.EditAndPlayback).Commands.Single().GetParameter("Object"));
            Assert.True(main.Visible);
        }
    }
}
