/*
 * Tests the properties panel by docking it in a real form, saving task files under the TestData
 * folder and selecting them the way the main window does. Clicks, key presses and selections are
 * simulated by calling the controls' protected On* handlers through reflection, and private fields
 * are read the same way. After each action the test rereads what was persisted, from the task
 * file, trigger collection, schedule store, system log or configuration. Modal dialogs are
 * answered by handlers queued on Application.Idle, which still fires while a modal loop pumps
 * messages. Dispose removes any handler that never fired before tearing the form down.
 */
using Automation.Common;
using Automation.Common.Configuration;
using Automation.Common.SystemLog;
using Automation.Core.Shared.Enums;
using Automation.Core.TaskModel;
using Automation.Core.TaskModel.CommandModel;
using Automation.EventWatcherLibrary.Schedules;
using Automation.EventWatcherLibrary.Triggers;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using TA.CustomControls;
using TA.Main.UserControls;
using Xunit;

namespace TA.Main.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so the form, panel and test data belong to one
    /// test only, while the static pending list is shared.
    /// </summary>
    public class PropertiesPanelTests : IDisposable
    {
        /// <summary>
        /// Provides AppPath, the root under which tasks, logs, reports and configuration files are
        /// written; it is disposed last in Dispose.
        /// </summary>
        private readonly TestData data = new TestData();
        /// <summary>
        /// The panel is docked to fill this form, so the form's size sets the layout that the fixed
        /// coordinates in TopTab and Page click into.
        /// </summary>
        private readonly Form form = new Form { Size = new Size(800, 360) };
        /// <summary>
        /// Stays null until Open runs, so Dispose skips the loading wait in tests that never open
        /// the panel.
        /// </summary>
        private PropertiesControl panel;

        /// <summary>
        /// Holds every handler Answer registers so Dispose can unhook those whose dialog never
        /// appeared; otherwise they would stay on Application.Idle and answer a dialog in a later
        /// test.
        /// </summary>
        private static readonly System.Collections.Generic.List<EventHandler> pending = new System.Collections.Generic.List<EventHandler>();

        public void Dispose()
        {
            // Removing a handler that has already unhooked itself does nothing, so every entry can
            // be removed without checking.
            foreach (EventHandler handler in pending)
            {
                Application.Idle -= handler;
            }
            pending.Clear();
            // Waits up to 10 seconds, pumping messages, for the panel's private isLoading flag to
            // clear so background loading finishes before the form is disposed under it.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (panel != null && Get<bool>("isLoading") && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            form.Dispose();
            data.Dispose();
        }

        /// <summary>
        /// Builds a task with description "first", a string variable Title = "Home" and two
        /// Checkpoint steps comparing Title with "Home" and "Away", so one run gives one pass and
        /// one failure, as the Visual Logs test expects. It saves the task under
        /// AppPath/&lt;product&gt;/Tasks and returns the path.
        /// </summary>
        private string NewTask(string name, string browsers)
        {
            Task task = new Task();
            task.Properties.Description = "first";
            task.Properties.BrowserUsedInRecording = browsers;
            task.Variables.Add(new Automation.Core.TaskModel.VariableModel.Variable(task, "Title", Automation.Core.TaskModel.VariableModel.Variable.ValueTypes.String, "Home"));
            Command pass = new Command(task, "Checkpoint", "compare");
            pass.SetParameter("Title", "Home");
            Command fail = new Command(task, "Checkpoint", "compare");
            fail.SetParameter("Title", "Away");
            task.Commands.Add(pass);
            task.Commands.Add(fail);
            string path = Path.Combine(data.AppPath, Routines.GetProductName(false), "Tasks", name + EnvironmentVariables.EXT_TASKFILE);
            // Save returns an error message, and an empty string means it succeeded.
            Assert.Equal(string.Empty, task.Save(path));
            return path;
        }

        /// <summary>
        /// Shows the panel in a form and selects the task the way the main window does.
        /// </summary>
        private string Open(string browsers = "", string name = "Job")
        {
            string path = NewTask(name, browsers);
            panel = new PropertiesControl { Dock = DockStyle.Fill };
            form.Controls.Add(panel);
            form.Show();
            // Lets the form finish showing before the task is selected.
            Application.DoEvents();
            Select(path);
            return path;
        }

        private void Select(string path)
        {
            // Clears the General page, loads the task read-only, sets the path, then fills the
            // pages with SetPropertyTab, which is the same order the main window uses.
            panel.clearGeneralTab();
            panel.Task = new Task(path, TaskOpenModes.ReadOnly);
            panel._taskFilePath = path;
            panel.SetPropertyTab();
        }

        private T Get<T>(string field)
        {
            // GetField returns null for an unknown name, which makes this throw
            // NullReferenceException, and a wrong T throws InvalidCastException.
            return (T)typeof(PropertiesControl).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            // Walks from the runtime type up through its base types. DeclaredOnly limits each
            // lookup to one level, and the parameter type must match e's runtime type exactly. The
            // first match found is invoked. If no type declares the method, nothing happens.
            for (Type type = control.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, new[] { e.GetType() }, null);
                if (info != null)
                {
                    info.Invoke(control, new object[] { e });
                    return;
                }
            }
        }

        /// <summary>
        /// Clicks the top strip's column (0 Visual Logs, 1 Properties, 2 Schedule).
        /// </summary>
        private void TopTab(int column)
        {
            // Each column is treated as 110 pixels wide and clicked 50 pixels in: column 0 at x
            // 50, 1 at x 160, 2 at x 270, all at y 10.
            Raise(panel.tableLayoutPanel1, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, column * 110 + 50, 10, 0));
        }

        /// <summary>
        /// Clicks the left strip's page (0 General ... 5 Security).
        /// </summary>
        private void Page(int page)
        {
            // Clicks x 20 at the page's y from the table, for example page 3 at y 115.
            Raise(Get<PictureBox>("iconPictureBox"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, new[] { 30, 58, 86, 115, 144, 172 }[page], 0));
        }

        private static void Click(AACommandButton button)
        {
            // Calls OnClick directly rather than PerformClick, so the handler runs even when the
            // button is not in a state to accept a click.
            Raise(button, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Answers the next modal window whose type name contains kind, once it shows.
        /// </summary>
        private static void Answer(string kind, Action<Form> answer)
        {
            EventHandler handler = null;
            // The delegate is assigned after its declaration so the lambda can refer to itself and
            // unhook.
            handler = (sender, e) =>
            {
                // LastOrDefault takes the most recently opened visible form whose type name
                // contains kind, which is the modal on top.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name.Contains(kind) && f.Visible);
                if (dialog != null)
                {
                    // Unhooks before answering, so idle events pumped while the answer closes the
                    // dialog cannot run it a second time.
                    Application.Idle -= handler;
                    answer(dialog);
                }
            };
            Application.Idle += handler;
            pending.Add(handler);
        }

        private static void ClickButton(Form dialog, string text)
        {
            // Searches the dialog's controls and their direct children, strips the & mnemonic
            // markers from captions and clicks the first match; First throws if no button has that
            // text.
            dialog.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<Button>()
                .First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        private TaskProperties Stored(string path)
        {
            // Reopens the file so assertions see what was written to disk, not the panel's
            // in-memory task.
            return new Task(path, TaskOpenModes.ReadOnly).Properties;
        }

        [Fact]
        public void TabsSwitchAndLeavingATabSavesIt()
        {
            string path = Open();
            Assert.Equal(PropertiesControl.TabPageName.tpGeneral, panel.ActiveTab);
            Get<AATextBox>("descriptionBox").Text = "second";
            // Leaving General for Schedule saves the edited description, which Stored then reads
            // back.
            TopTab(2);
            Assert.Equal(PropertiesControl.TabPageName.tpSchedule, panel.ActiveTab);
            Assert.Equal("second", Stored(path).Description);
            TopTab(0);
            Assert.Equal(PropertiesControl.TabPageName.tpVisualLogs, panel.ActiveTab);
            TopTab(1);
            // Page indexes 0 to 5 equal the TabPageName values, so each click is checked by
            // casting the index. The loop ends on General.
            for (int page = 5; page >= 0; page--)
            {
                Page(page);
                Assert.Equal((PropertiesControl.TabPageName)page, panel.ActiveTab);
            }
            Assert.True(Get<Panel>("generalPanel").Visible);
            Assert.False(Get<Panel>("footerPanel").Visible);

            // With no file selected, Visual Logs does not open.
            panel._taskFilePath = null;
            TopTab(0);
            Assert.Equal(PropertiesControl.TabPageName.tpGeneral, panel.ActiveTab);
        }

        [Fact]
        public void GeneralTabShowsTheTaskAndSavesEditsAndBrowsers()
        {
            string path = Open("IE");
            // The file name box shows the name with the task extension, ".atmx".
            Assert.Equal("Job.atmx", Get<TextBox>("fileNameTextBox").Text);
            Assert.Equal(Constants.TEST_CASE_DESCRIPTION, Get<AALabel>("commandLabel").Text);
            Assert.Equal("first", Get<AATextBox>("descriptionBox").Text);
            Assert.Equal("0", Get<AALabel>("mouseClicksLabel").Text);
            // These edits are saved when Page(1) leaves General.
            Get<RadioButton>("GeneralTabRadio").PerformClick();
            Get<AACheckBox>("ChildOptionCheckBox3").Checked = true;
            Get<AACheckBox>("ChildOptionCheckBox1").Checked = true;
            Get<AACheckBox>("enabledCheckBox").Checked = true;
            Page(1);
            TaskProperties stored = Stored(path);
            // Ticked child boxes 3 and 1 are stored in ascending order as "1:3".
            Assert.Equal(1, stored.PlayBrowsers);
            Assert.Equal("1:3", stored.RepeatBrowsers);
            Assert.True(stored.IsRunWithSimilerWindows);
            // Coming back to General reloads the ticks from the task: boxes 1 and 3 are ticked and
            // box 2 is not.
            Page(0);
            Assert.True(Get<AACheckBox>("ChildOptionCheckBox3").Checked && Get<AACheckBox>("ChildOptionCheckBox1").Checked);
            Assert.False(Get<AACheckBox>("ChildOptionCheckBox2").Checked);
        }

        [Fact]
        public void ATaskWithNoBrowserTickedIsRefused()
        {
            string path = Open("IE");
            Get<RadioButton>("GeneralTabRadio").PerformClick();
            Get<AATextBox>("descriptionBox").Text = "changed";
            string message = null;
            // Keeps the message box text that mentions the testing environment, or the box's title
            // if there is none, then presses OK.
            Answer("MessageBox", dialog => { message = dialog.Controls.OfType<Control>().Select(c => c.Text).FirstOrDefault(t => t.Contains("testing environment")) ?? dialog.Text; ClickButton(dialog, "OK"); });
            // Leaving the page shows the refusal, and the description edit is not saved, so
            // "first" is still on disk.
            Page(1);
            Assert.NotNull(message);
            Assert.Equal("first", Stored(path).Description);
            Assert.True(Get<RadioButton>("disabledRadio").Checked == false || !Get<AACheckBox>("ChildOptionCheckBox3").Checked);
        }

        [Fact]
        public void RepeatTabSavesAndReloadsEachChoice()
        {
            string path = Open();
            Page(1);
            // Monthly is stored as RepeatType 1. The count box gives RepeatTimes, and the two
            // interval boxes are joined with a colon as "1:30".
            Get<RadioButton>("monthlyRadio").PerformClick();
            Get<AATextBox>("fileNameTextBox2").Text = "5";
            Get<AATextBox>("delayBeforeTextBox").Text = "1";
            Get<AATextBox>("customNameTextBox").Text = "30";
            Get<AACheckBox>("continueOnErrorCheck").Checked = true;
            Page(2);
            TaskProperties stored = Stored(path);
            Assert.Equal(1, stored.RepeatType);
            Assert.Equal("5", stored.RepeatTimes);
            Assert.Equal("1:30", stored.RepeatInterval);
            Assert.True(stored.IsRepeatOnError);

            Page(1);
            Assert.True(Get<RadioButton>("monthlyRadio").Checked);
            Assert.Equal("5", Get<AATextBox>("fileNameTextBox2").Text);
            // After the reload, customPathCheckBox is ticked because the interval saved above is
            // not empty.
            Assert.True(Get<AACheckBox>("customPathCheckBox").Checked);
            // The advanced choice is RepeatType 3, and its three boxes are joined as "1:2:3".
            // Weekly is RepeatType 2.
            Get<RadioButton>("advancedRadioButton").PerformClick();
            Get<AATextBox>("pathTextBox").Text = "1";
            Get<AATextBox>("commandTextBox").Text = "2";
            Get<AATextBox>("extraTextBox").Text = "3";
            Page(0);
            Assert.Equal(3, Stored(path).RepeatType);
            Assert.Equal("1:2:3", Stored(path).RepeatTimes);
            Page(1);
            Get<RadioButton>("weeklyRadio").PerformClick();
            Page(0);
            Assert.Equal(2, Stored(path).RepeatType);
        }

        /// <summary>
        /// Both counts, 0 and 32001, open the repeat dialog. Answering 7 stores a monthly repeat of
        /// "7". Cancelling stores RepeatType 0 with empty RepeatTimes.
        /// </summary>
        [Theory]
        [InlineData("0", "7", 1, "7")]
        [InlineData("32001", null, 0, "")]
        public void ABadRepeatCountOpensTheRepeatDialog(string count, string answer, int type, string times)
        {
            string path = Open();
            Page(1);
            Get<RadioButton>("monthlyRadio").PerformClick();
            Get<AATextBox>("fileNameTextBox2").Text = count;
            bool asked = false;
            Answer("frmRepeatOptions", dialog =>
            {
                asked = true;
                frmRepeatOptions repeat = (frmRepeatOptions)dialog;
                if (answer == null)
                {
                    repeat.cancelButton.PerformClick();
                    return;
                }
                repeat.countTextBox.Text = answer;
                repeat.okButton.PerformClick();
            });
            Page(0);
            Assert.True(asked);
            Assert.Equal(type, Stored(path).RepeatType);
            Assert.Equal(times, Stored(path).RepeatTimes);
        }

        [Fact]
        public void BadTimeTextAsksForTheTimeAgain()
        {
            string path = Open();
            Page(1);
            Get<RadioButton>("advancedRadioButton").PerformClick();
            Get<AATextBox>("pathTextBox").Text = "0";
            // 61 is rejected in the middle box, so the repeat dialog opens in its time mode with
            // the count box hidden, and the time entered there is saved as "0:45:0".
            Get<AATextBox>("commandTextBox").Text = "61";
            Get<AATextBox>("extraTextBox").Text = "0";
            Answer("frmRepeatOptions", dialog =>
            {
                frmRepeatOptions repeat = (frmRepeatOptions)dialog;
                Assert.False(repeat.countTextBox.Visible);
                repeat.hoursTextBox.Text = "0";
                repeat.minutesTextBox.Text = "45";
                repeat.secondsTextBox.Text = "0";
                repeat.okButton.PerformClick();
            });
            Page(0);
            Assert.Equal("0:45:0", Stored(path).RepeatTimes);
        }

        [Fact]
        public void SpeedAndNotificationAreSavedAndReloaded()
        {
            string path = Open();
            Page(2);
            // The hourly choice on page 2 is stored as ReplaySpeedType 2.
            Get<RadioButton>("hourlyRadio").PerformClick();
            Page(3);
            Assert.Equal(2, Stored(path).ReplaySpeedType);
            AACheckBox notify = Get<AACheckBox>("emailNotifyCheckBox");
            bool told = false;
            Answer("FrmEmailNotificationMSG", dialog => { told = true; ClickButton(dialog, "OK"); });
            // Setting Checked alone does not raise the notification dialog; the mouse click that
            // follows does, and Answer presses OK on it.
            notify.Checked = true;
            Raise(notify, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.True(told);
            Get<AATextBox>("argumentsTextBox").Text = "team@example.com";
            Page(4);
            Assert.True(Stored(path).IsNotifyEMail);
            Assert.Equal("team@example.com", Stored(path).Email);
            Page(2);
            Assert.True(Get<RadioButton>("hourlyRadio").Checked);
            Page(3);
            Assert.True(Get<AACheckBox>("emailNotifyCheckBox").Checked);
            Assert.Equal("team@example.com", Get<AATextBox>("argumentsTextBox").Text);
        }

        [Fact]
        public void AHotkeyIsStoredAsTheTasksOnlyTriggerAndAudited()
        {
            string path = Open();
            // Stores an F9 hotkey trigger for the task's relative path before page 4 opens, so the
            // hotkey control loads it.
            new TriggerCollection().Add(new HotKeyTrigger { Key = "F9", TaskPath = Routines.ConvertToRelativePath(path) });
            Page(4);
            HotkeyControl hotkey = Get<HotkeyControl>("hotkeyControl");
            Assert.Equal("F9", hotkey.SelectedKey);
            // Ctrl+F8 goes to the control's inner text box, and taskRunButton saves it.
            Raise(hotkey.Controls.OfType<TextBox>().First(), "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.F8));
            Click(Get<AACommandButton>("taskRunButton"));
            // Only one hotkey trigger is stored for the task afterwards, so the new key replaces
            // F9 rather than being added beside it.
            ITrigger[] stored = new TriggerCollection().GetCollection(TriggerType.HOTKEY, Routines.ConvertToRelativePath(path));
            Assert.Equal("CTRL+F8", ((HotKeyTrigger)stored.Single()).Key);
            Assert.Contains("CTRL+F8", (string)XDocument.Load(LogXml.SystemLogFilePath).Root.Elements("Entry").Last().Attribute("Description"));
            // If the ROI log is missing, the failure message shows the program's log file to help
            // explain why.
            Assert.True(File.Exists(Path.Combine(data.AppPath, "ROILog.xml")), File.Exists(Log.LogFilePath) ? File.ReadAllText(Log.LogFilePath) : "no log");
            // Switching away and back reloads the key from the stored trigger.
            Page(0);
            Page(4);
            Assert.Equal("CTRL+F8", hotkey.SelectedKey);
        }

        [Fact]
        public void APasswordIsSetChangedAndRemoved()
        {
            string path = Open();
            Page(5);
            // The matching new and confirm entries set the password. With confirmCheckBox cleared
            // and autoStartCheckBox ticked, the task gets an edit-time password but no play-time
            // password.
            Get<AATextBox>("txtCPwd").Text = "one";
            Get<AATextBox>("txtCRPwd").Text = "one";
            Get<AACheckBox>("confirmCheckBox").Checked = false;
            Get<AACheckBox>("autoStartCheckBox").Checked = true;
            Click(Get<AACommandButton>("moveUpButton"));
            Task task = new Task(path, TaskOpenModes.ReadOnly);
            Assert.True(task.IsPasswordRequired(PasswordOptions.TaskAppPassword));
            Assert.True(task.IsEditTimePassword);
            Assert.False(task.IsPlayTimePassword);

            // Reopening with the password, as an unlocked task would be, makes page 5 show the
            // current-password box.
            panel.Task = new Task(path, "one", TaskTypes.Normal, TaskOpenModes.ReadOnly);
            Page(0);
            Page(5);
            Assert.True(Get<AATextBox>("searchTextBox").Visible);
            // The message flags are kept in the task's metadata and read back with the page.
            Assert.True(Get<AACheckBox>("autoStartCheckBox").Checked);
            Assert.False(Get<AACheckBox>("repeatCheckBox").Checked);
            // A wrong current password is refused, and no change is logged.
            int logged = XDocument.Load(LogXml.SystemLogFilePath).Root.Elements("Entry").Count();
            Get<AATextBox>("searchTextBox").Text = "wrong";
            Get<AATextBox>("txtCPwd").Text = "two";
            Get<AATextBox>("txtCRPwd").Text = "two";
            Answer("MessageBox", dialog => ClickButton(dialog, "OK"));
            Click(Get<AACommandButton>("moveUpButton"));
            Assert.Equal(logged, XDocument.Load(LogXml.SystemLogFilePath).Root.Elements("Entry").Count());
            Get<AATextBox>("searchTextBox").Text = "one";
            Get<AATextBox>("txtCPwd").Text = "two";
            Get<AATextBox>("txtCRPwd").Text = "two";
            Click(Get<AACommandButton>("moveUpButton"));
            // After the change, opening without a password gives an error and opening with "two"
            // gives none.
            Assert.NotEqual(string.Empty, new Task(path, TaskOpenModes.ReadOnly).LastErrorMessage);
            Assert.Equal(string.Empty, new Task(path, "two", TaskTypes.Normal, TaskOpenModes.ReadOnly).LastErrorMessage);

            // With "two" entered as the current password, the next submit leaves the task without
            // an application password.
            panel.Task = new Task(path, "two", TaskTypes.Normal, TaskOpenModes.ReadOnly);
            Get<AATextBox>("searchTextBox").Text = "two";
            Click(Get<AACommandButton>("moveUpButton"));
            Assert.False(new Task(path, TaskOpenModes.ReadOnly).IsPasswordRequired(PasswordOptions.TaskAppPassword));
        }
            private static void Play(string path)
        {
            // Runs the task through the player process and fails if it does not exit within 60
            // seconds.
            using (System.Diagnostics.Process player = CommonMethods.PlayTask(path))
            {
                Assert.True(player.WaitForExit(60000));
            }
        }

        private void WaitForLogs(int count)
        {
            // Pumps messages for up to 20 seconds until the log list holds count rows. It does not
            // assert; callers check the size afterwards.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (Get<TaskListViewControl>("taskListView").VirtualListSize != count && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            // One more pass handles messages queued by the final update.
            Application.DoEvents();
        }

        [Fact]
        public void SpeedAndNotificationOfAFileThatIsNotATaskGoToThePropertyStore()
        {
            // A recording script rather than a task: its settings go through TaskRecord, and the
            // notification address is kept in the property store entry keyed by the script's
            // relative path.
            string path = Path.Combine(data.AppPath, "Testing", "My Projects", "Script.ats");
            TaskRecording.TaskRecord record = new TaskRecording.TaskRecord();
            record.Load_TaskSettings(path);
            record.Set_Template_BusyOption(2);
            record.Set_NotificationOption(true);
            record.Set_NotificationAddress("team@example.org");
            record.Save_Value_To_Task(path);

            TaskRecording.TaskRecord reread = new TaskRecording.TaskRecord();
            reread.Load_TaskSettings(path);
            Assert.Equal(2, reread.Get_Template_BusyOption());
            Assert.True(reread.Get_NotificationOption());
            Assert.Equal("team@example.org", Property.LoadEntry(Routines.ConvertToRelativePath(path), false).Email);
        }

        [Fact]
        public void VisualLogsListTheRunsNewestFirstAndDeleteThem()
        {
            string path = Open();
            // The first run uses the task as NewTask built it.
            Play(path);
            // The second run warns of a step's empty parameter.
            Task task = new Task(path, TaskOpenModes.EditAndPlayback);
            Command type = new Command(task, "Keyboard", "Type");
            type.SetParameter("Text", string.Empty);
            task.Commands.Add(type);
            Assert.Equal(string.Empty, task.Save(path));
            // A short pause separates the second run from the first so their logs are ordered by
            // time.
            System.Threading.Thread.Sleep(20);
            Play(path);
            // With a page size of 1, only the newest run is listed at first and the footer reads
            // "2 - 2 of 2". The details link then loads both runs, newest first.
            ProductConfiguration.SetValue(ProductComponents.StudioHost, "VisualLogs", "PageSize", "1");
            TopTab(0);
            WaitForLogs(1);
            ListView list = Get<TaskListViewControl>("taskListView");
            Assert.Equal("2", list.Items[0].Text);
            Assert.True(Get<LinkLabel>("detailsLinkLabel").Visible);
            Assert.Equal("2 - 2 of 2", Get<AALabel>("bottomLabel").Text);
            Raise(Get<LinkLabel>("detailsLinkLabel"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            WaitForLogs(2);
            Assert.Equal(new[] { "2", "1" }, Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].Text).ToArray());
            list.SelectedIndices.Clear();
            list.SelectedIndices.Add(0);
            // Selecting the second run shows its one pass, one failure, one error and the warning
            // from the empty Type step.
            Raise(list, "OnItemSelectionChanged", new ListViewItemSelectionChangedEventArgs(list.Items[0], 0, true));
            Assert.Equal("Passed=1", Get<AALabel>("firstLabel").Text);
            Assert.Equal("Failed=1", Get<AALabel>("secondLabel").Text);
            Assert.Equal("ERRORS=1", Get<AALabel>("durationLabel").Text);
            Assert.Equal("WARNINGS=1", Get<AALabel>("dateLabel").Text);
            Assert.Equal(20, Get<ChartFX.WinForms.Chart>("graphChart").Data.Y[0, 3]);
            // Clicking the first column reverses the order, so run 1, which has no warnings, comes
            // first.
            Raise(list, "OnColumnClick", new ColumnClickEventArgs(0));
            Assert.Equal("1", list.Items[0].Text);
            Raise(list, "OnItemSelectionChanged", new ListViewItemSelectionChangedEventArgs(list.Items[0], 0, true));
            Assert.Equal("WARNINGS=0", Get<AALabel>("dateLabel").Text);
            Assert.Equal(0, Get<ChartFX.WinForms.Chart>("graphChart").Data.Y[0, 3]);
            string opened = null;
            Answer("frmTestLogViewer", dialog => { opened = dialog.GetType().Name; dialog.Close(); });
            Raise(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 30, 0));
            Assert.Equal("frmTestLogViewer", opened);
            // The row's Tag holds the log file path, which the Delete key removes after Yes is
            // pressed, leaving one row.
            string first = (string)list.Items[0].Tag;
            Answer("MessageBox", dialog => ClickButton(dialog, "Yes"));
            Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.False(File.Exists(first));
            WaitForLogs(1);
            Assert.Equal(1, list.VirtualListSize);
        }

        [Fact]
        public void TheSchedulesOfTheTaskAreListedAddedEditedAndDeleted()
        {
            string path = Open();
            TopTab(2);
            ListView schedules = Get<ListView>("scheduleList");
            Assert.Empty(schedules.Items);
            Answer("frmAddUpdateSchedule", dialog => { ((TA.Main.EventWatcher.frmAddUpdateSchedule)dialog).descriptionTextBox.Text = "Nightly"; ((TA.Main.EventWatcher.frmAddUpdateSchedule)dialog).saveButton.PerformClick(); });
            // runButton opens the schedule dialog to add a schedule, and stopButton opens it to
            // edit the selected one. clearButton deletes the selection. After each step both the
            // list and the stored schedules for the task are checked.
            Click(Get<AACommandButton>("runButton"));
            Assert.Equal("Nightly", schedules.Items.Cast<ListViewItem>().Single().Text);
            Assert.Single(new Schedule().GetScheduleListByTask(path));
            schedules.Items[0].Selected = true;
            Answer("frmAddUpdateSchedule", dialog => { ((TA.Main.EventWatcher.frmAddUpdateSchedule)dialog).descriptionTextBox.Text = "Weekly run"; ((TA.Main.EventWatcher.frmAddUpdateSchedule)dialog).saveButton.PerformClick(); });
            Click(Get<AACommandButton>("stopButton"));
            Assert.Equal("Weekly run", schedules.Items[0].Text);
            schedules.Items[0].Selected = true;
            Click(Get<AACommandButton>("clearButton"));
            Assert.Empty(schedules.Items);
            Assert.Empty(new Schedule().GetScheduleListByTask(path));
        }

        [Fact]
        public void ShowLogSaysWhenThereIsNoLogAndReportsArePinnedToTheDashboard()
        {
            string path = Open();
            string message = null;
            // Reads the message box text by joining every private string field of the box, then
            // presses OK.
            Answer("MessageBox", dialog => { message = string.Join(" ", dialog.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(f => f.GetValue(dialog)).OfType<string>()); ClickButton(dialog, "OK"); });
            panel.ShowLog();
            Assert.Contains("No log file availabe", message);

            string report = Path.Combine(data.AppPath, "Sales" + EnvironmentVariables.EXT_REPORT);
            new XDocument(new XElement("Report")).Save(report);
            // Dashboard slot 1 already holds another existing report, so pinning this one must
            // fill slot 2.
            ProductConfiguration.SetValue(ProductComponents.TestAccelerator, StringConstants.REPORT_DASHBOARD_SECTION, "MRLogspeedStatus1", "Other" + EnvironmentVariables.EXT_REPORT);
            File.WriteAllText(Path.Combine(data.AppPath, "Other" + EnvironmentVariables.EXT_REPORT), "<Report/>");
            panel._taskFilePath = report;
            AACheckBox pin = Get<AACheckBox>("enabledCheckBox");
            // The box is enabled by hand before the click that pins the report, which also marks
            // the report file as on the dashboard.
            pin.Enabled = true;
            pin.Checked = true;
            Raise(pin, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.Equal("Sales" + EnvironmentVariables.EXT_REPORT, ProductConfiguration.GetValue(ProductComponents.TestAccelerator, StringConstants.REPORT_DASHBOARD_SECTION, "MRLogspeedStatus2", ""));
            Assert.Equal("True", new Automation.Core.CommonFiles.Report.ReportFile(report).Properties.OnReportDashBoard);
        }

        [Fact]
        public void ToolsRaiseTheirToolAndTheTaskListListsAndDeletesTasks()
        {
            ToolsControl tools = new ToolsControl();
            form.Controls.Add(tools);
            form.Show();
            System.Collections.Generic.List<ToolsControl.Tools> raised = new System.Collections.Generic.List<ToolsControl.Tools>();
            tools.OnToolsControlClicked += raised.Add;
            // Each caption is set and the tools strip's inner control is clicked. Only the first
            // three captions raise OnToolsControlClicked. The next two open designer windows, and
            // the report caption opens the reports window.
            foreach (string caption in new[] { "Trigger Manager", "Schedule Manager", "Avatar Properties", "Workflow Designer", "Orchestra", "Report Manager" })
            {
                tools.Caption = caption;
                Raise(tools.Controls[0].Controls[0], "OnClick", EventArgs.Empty);
            }
            Assert.Equal(new[] { ToolsControl.Tools.TriggerManager, ToolsControl.Tools.ScheduleManager, ToolsControl.Tools.AvatarRepository }, raised.ToArray());
            // The workflow and orchestra designers are programs of their own; the report tool opens
            // the reports window.
            Assert.NotEmpty(Application.OpenForms.OfType<frmReports>());
            Assert.Equal(2, Application.OpenForms.OfType<DesignerPrograms.DesignerWindow>().Count());
            foreach (frmReports reports in Application.OpenForms.OfType<frmReports>().ToArray())
            {
                reports.Close();
            }
            // Creates a user with no password, which the login dialog then signs in with AppPath
            // as the server.
            File.WriteAllText(Path.Combine(data.AppPath, "users.txt"), "tester:\n");
            Answer("frmSMLogin", dialog => { ((frmSMLogin)dialog).serverTextBox.Text = data.AppPath; ((frmSMLogin)dialog).userTextBox.Text = "tester"; ((frmSMLogin)dialog).loginButton.PerformClick(); });
            Answer("frmServerCommunication", dialog => dialog.Close());
            tools.Caption = "Server Communication";
            Raise(tools.Controls[0].Controls[0], "OnClick", EventArgs.Empty);
            // The server tool raises its event and leaves the program online, so Logout is called
            // before the task list checks.
            Assert.Equal(ToolsControl.Tools.ServerCommunication, raised.Last());
            Assert.True(Global.IsOnline);
            foreach (DesignerPrograms.DesignerWindow window in Application.OpenForms.OfType<DesignerPrograms.DesignerWindow>().ToArray())
            {
                window.Close();
            }
            Global.svrCommunication.Logout();

            string folder = Path.GetDirectoryName(NewTask("One", ""));
            NewTask("Two", "");
            // Infotips.xml sets the list's columns, so exactly Name and Repeat appear.
            File.WriteAllText(Path.Combine(data.AppPath, "Infotips.xml"), "<Settings><Task><Columns><C name=\"Name\" width=\"100\"/><C name=\"Repeat\" width=\"80\"/></Columns></Task></Settings>");
            TaskListViewControl tasks = new TaskListViewControl { Width = 400 };
            form.Controls.Add(tasks);
            tasks.FillListViewWithItems(folder, "*" + EnvironmentVariables.EXT_TASKFILE);
            Assert.Equal(new[] { "Name", "Repeat" }, tasks.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray());
            // Order is not asserted, so the names are sorted before comparing.
            Assert.Equal(new[] { "One.atmx", "Two.atmx" }, tasks.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToArray());
            tasks.Items.Cast<ListViewItem>().First(i => i.Text == "One.atmx").Selected = true;
            Answer("MessageBox", dialog => ClickButton(dialog, "Yes"));
            tasks.DeleteTask();
            Assert.False(File.Exists(Path.Combine(folder, "One.atmx")));
        }
    }
}
