/*
 * Exercises the task model and task saving outside the editor window. Tasks are saved and reopened
 * through Task, their properties are edited through TaskRecord, and TaskSaver saves through its
 * dialog, which AnswerSaveDialog answers from the message loop. Each test gets its own TestData
 * folder, and results are checked by reopening files and reading the last system log entry.
 */
using Automation;
using Automation.Common.SystemLog;
using Automation.Core.Shared.Enums;
using Automation.Core.TaskModel;
using Automation.Core.TaskModel.CommandModel;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using TA.EditorX.UI;
using TaskPersistence;
using TaskRecording;
using Xunit;

namespace TA.Main.Tests
{
    public class SharedModelTests : IDisposable
    {
        private readonly TestData data = new TestData();

        public void Dispose()
        {
            data.Dispose();
        }

        private string NewTask(string name, string description)
        {
            Task task = new Task();
            task.Properties.Description = description;
            // Tasks are saved directly in the application folder under the given name with the
            // .atmx extension.
            string path = Path.Combine(data.AppPath, name + ".atmx");
            Assert.Equal(string.Empty, task.Save(path));
            return path;
        }

        private static Task RecordedTask()
        {
            Task task = new Task();
            // A click command that takes a picture. Its file-name parameter is first set to
            // "button.jpg" and then to an 8×8 bitmap. The save test below finds that bitmap stored
            // as button.jpg, eight pixels wide. With the Delay command, the task has two commands.
            Command click = new Command(task, "Object", "Click") { AllowSnap = true };
            click.SetParameter(TAAUtil.FileNameString, "button.jpg");
            Bitmap picture = new Bitmap(8, 8);
            picture.SetPixel(1, 1, Color.Red);
            click.SetParameter(TAAUtil.FileNameString, picture);
            task.Commands.Add(click);
            task.Commands.Add(new Command(task, "Delay", "Delay"));
            return task;
        }

        /// <summary>
        /// Answers the save dialog once it shows, as a user would.
        /// </summary>
        private static void AnswerSaveDialog(Action<BaseCommandUI> answer)
        {
            EventHandler fill = null;
            // Removes itself once a visible save dialog is found, so answer runs only once. It
            // must be added before the call that shows the modal dialog, because it runs when that
            // dialog's message loop goes idle.
            fill = (sender, e) =>
            {
                BaseCommandUI dialog = Application.OpenForms.OfType<BaseCommandUI>().FirstOrDefault();
                if (dialog != null && dialog.Visible)
                {
                    Application.Idle -= fill;
                    answer(dialog);
                }
            };
            Application.Idle += fill;
        }

        private XElement[] SystemLogEntries()
        {
            return XDocument.Load(LogXml.SystemLogFilePath).Root.Elements("Entry").ToArray();
        }

        [Fact]
        public void TaskPropertiesLoadIntoTheRecordAndChangesAreWrittenBack()
        {
            string path = NewTask("Job", "first");
            TaskRecord record = new TaskRecord();
            record.LoadFile(path);
            Assert.Equal("first", record.Description);

            // The original record is given the path and tracking flag. SaveRecord then takes a
            // second record, loaded from the same file, and writes its description, repeat count
            // and email flag into the task.
            record.RelativePath = path;
            record.IsTracking = true;
            TaskRecord changed = new TaskRecord();
            changed.LoadFile(path);
            changed.RelativePath = path;
            changed.Description = "second";
            changed.RepeatTimes = "3";
            changed.IsNotifyEmail = true;
            record.SaveRecord(changed);

            Task reopened = new Task(path, TaskOpenModes.ReadOnly);
            Assert.Equal("second", reopened.Properties.Description);
            Assert.Equal("3", reopened.Properties.RepeatTimes);
            Assert.True(reopened.Properties.IsNotifyEMail);
        }

        [Fact]
        public void AnyOtherFileGivesItsFileDates()
        {
            string path = Path.Combine(data.AppPath, "notes.txt");
            File.WriteAllText(path, "text");
            TaskRecord record = new TaskRecord();
            record.LoadFile(path);
            // For a file that is not a task, Created is the file's creation time in the default
            // ToString format, and the path is kept as given.
            Assert.Equal(File.GetCreationTime(path).ToString(), record.Created);
            Assert.Equal(path, record.RelativePath);
        }

        [Fact]
        public void AMissingFileOrOneThatIsNotATaskSaysWhy()
        {
            string missing = Path.Combine(data.AppPath, "missing.atmx");
            Task task = new Task(missing, TaskOpenModes.ReadOnly);
            Assert.Contains(missing, task.LastErrorMessage);
            // When loading fails, Properties is left null and the error message names the path.
            Assert.Null(task.Properties);

            string other = Path.Combine(data.AppPath, "other.atmx");
            // Well-formed XML that is not a task also gives an error.
            File.WriteAllText(other, "<Report />");
            Assert.NotEqual(string.Empty, new Task(other, TaskOpenModes.ReadOnly).LastErrorMessage);

            TaskRecord record = new TaskRecord { Description = "kept" };
            // Loading a missing file leaves the record's earlier values in place.
            record.LoadFile(missing);
            Assert.Equal("kept", record.Description);
        }

        [Fact]
        public void SavingToAPlaceThatCannotBeWrittenReturnsTheError()
        {
            string blocked = Path.Combine(data.AppPath, "blocked");
            // A file occupies the place where the folder would have to be created, so the save
            // returns a non-empty message.
            File.WriteAllText(blocked, "a file where the folder should be");
            Assert.NotEqual(string.Empty, RecordedTask().Save(Path.Combine(blocked, "Job.atmx")));
        }

        [Fact]
        public void SavingARecordedTaskThroughTheDialogWritesTheTaskItsPicturesAShortcutAndALogEntry()
        {
            string folder = Path.Combine(data.AppPath, "Tests");
            // Ticking the shortcut box puts Recorded.atmx.lnk on the desktop; finally removes it
            // even when an assert fails.
            string shortcut = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "Recorded.atmx.lnk");
            AnswerSaveDialog(dialog =>
            {
                dialog.folderTextBox.Text = folder;
                dialog.fileNameTextBox.Text = "Recorded";
                dialog.shortcutCheckBox.Checked = true;
                dialog.okButton.PerformClick();
            });
            try
            {
                // true makes the save go through the dialog, and the returned value is the saved
                // file's path.
                string saved = TaskSaver.SaveTask(RecordedTask(), true);

                string path = Path.Combine(folder, "Recorded.atmx");
                Assert.Equal(path, saved);
                Task reopened = new Task(path, TaskOpenModes.ReadOnly);
                Assert.Equal(2, reopened.Commands.Count);
                using (Image picture = Image.FromFile(Path.Combine(folder, TAAUtil.ImageStorageFolder, "Recorded", "button.jpg")))
                {
                    Assert.Equal(8, picture.Width);
                }
                // The shortcut file contains the task path as text.
                Assert.Contains(path, File.ReadAllText(shortcut));
                Assert.Equal("ProjCreation", (string)SystemLogEntries().Last().Attribute("SubCategory"));
            }
            finally
            {
                File.Delete(shortcut);
            }
        }

        [Fact]
        public void SavingInPlaceRewritesTheTaskAndLogsARewrite()
        {
            string path = NewTask("Job", "first");
            Task task = new Task(path, TaskOpenModes.EditAndPlayback);
            task.Commands.Add(new Command(task, "Delay", "Delay"));

            // false saves to the task's own path without a dialog and returns that path.
            Assert.Equal(path, TaskSaver.SaveTask(task, false));

            Assert.Single(new Task(path, TaskOpenModes.ReadOnly).Commands);
            Assert.Equal("ProjRewrite", (string)SystemLogEntries().Last().Attribute("SubCategory"));
        }

        [Fact]
        public void CancellingTheSaveDialogSavesNothing()
        {
            AnswerSaveDialog(dialog => dialog.cancelButton.PerformClick());
            Assert.Equal(string.Empty, TaskSaver.SaveTask(RecordedTask(), true));
            // No log file exists at all, since a cancelled save writes no entry.
            Assert.False(File.Exists(LogXml.SystemLogFilePath));
        }

        [Fact]
        public void APasswordProtectedTaskOpensOnlyWithItsPassword()
        {
            string path = Path.Combine(data.AppPath, "Secret.atmx");
            Assert.Equal(string.Empty, RecordedTask().Save(path, "pw", true, false));

            Task locked = new Task(path, TaskOpenModes.ReadOnly);
            // Without the password, opening yields the password-required message and no commands.
            // Only modifying needs the password; playing does not.
            Assert.Equal(Task.PasswordRequiredMessage, locked.LastErrorMessage);
            Assert.Empty(locked.Commands);
            Assert.True(locked.IsPasswordRequired(PasswordOptions.Modify));
            Assert.False(locked.IsPasswordRequired(PasswordOptions.PlayOnly));

            Task opened = new Task(path, "pw", TaskTypes.Normal, TaskOpenModes.EditAndPlayback);
            Assert.Equal(string.Empty, opened.LastErrorMessage);
            Assert.Equal(2, opened.Commands.Count);
            // Resetting to an empty password needs the current one: a wrong password returns an
            // error, "pw" succeeds, and afterwards no password is required.
            Assert.NotEqual(string.Empty, opened.ResetPassword("wrong", "", PasswordOptions.Both));
            Assert.Equal(string.Empty, opened.ResetPassword("pw", "", PasswordOptions.Both));
            Assert.False(new Task(path, TaskOpenModes.ReadOnly).IsPasswordRequired(PasswordOptions.TaskAppPassword));
        }
    }
}
