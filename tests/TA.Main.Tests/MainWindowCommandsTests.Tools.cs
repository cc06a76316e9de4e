/*
 * Checks the tools-panel entries and Upload, each acting on the task selected in the main window.
 * NewServer logs out and points the server settings at a folder with a one-user users.txt. LogIn
 * answers the next login window twice, first with a wrong password and then with the right one, so
 * both the refusal and the success paths run. SelectedTask reads the task under the first selected
 * row, so a row must be selected when it is called.
 */
using Automation.Common;
using Automation.Common.Configuration;
using Automation.Core.CommonFiles.Avatar;
using Automation.EventWatcherLibrary.Schedules;
using Automation.EventWatcherLibrary.Triggers;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TA.EditorX.UI.AvatarRepository;
using Xunit;

namespace TA.Main.Tests
{
    public partial class MainWindowCommandsTests
    {
        private string SelectedTask()
        {
            // Throws when no row is selected; the first selected index is used as an index into
            // taskItems.
            return Field<System.Collections.Generic.List<TaskFileInfo>>("taskItems")[Field<ListView>("taskListView").SelectedIndices[0]].GetFilePath();
        }

        /// <summary>
        /// Logs out and points the server settings at a new server folder that lets in qa with
        /// the password secret; returns the folder.
        /// </summary>
        private string NewServer()
        {
            // Logged out first, so the next server command has to log in through LogIn.
            Global.svrCommunication.Logout();
            string server = Path.Combine(data.AppPath, "Server");
            Directory.CreateDirectory(server);
            // A single user, qa, with the password secret.
            File.WriteAllText(Path.Combine(server, "users.txt"), "qa:secret\n");
            // The IPAddress setting is given the folder path.
            ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.SERVERSETTINGS, AAOptionEnums.IPAddress.ToString(), server);
            return server;
        }

        /// <summary>
        /// Answers the next login: as qa with a wrong password (its refusal is kept in refused),
        /// then with the right one.
        /// </summary>
        private static void LogIn(Action<string> refused)
        {
            // Both attempts run in one handler. The wrong password's message is answered OK and
            // its text passed to refused; then the right password is sent.
            Dialogs.Answer<frmSMLogin>(f =>
            {
                f.userTextBox.Text = "qa";
                f.passwordTextBox.Text = "wrong";
                Dialogs.AnswerMessage(DialogResult.OK, refused);
                f.loginButton.PerformClick();
                f.passwordTextBox.Text = "secret";
                f.loginButton.PerformClick();
            });
        }

        [Fact]
        public void TheToolsOpenTheSelectedTasksSchedulesTheGlobalAvatarsAndTheReports()
        {
            string task = SelectedTask();
            // A daily schedule at 9 that starts today. The finally block deletes it by name even
            // if the manager check fails.
            string schedule = new Schedule().SaveSchedule(string.Empty, new DailyTrigger { BeginDate = DateTime.Today, StartHour = 9 }, task, "Daily");
            try
            {
                ClickTool("Schedule Manager");
                frmScheduleManager manager = Field<frmScheduleManager>("ScheduleManagerForm");
                // The manager lists schedules by task file name, not by full path.
                Assert.Contains(Path.GetFileName(task), manager.dateTimeListView.Items.Cast<ListViewItem>().Select(i => i.Text));
                manager.Close();
            }
            finally
            {
                new Schedule().DeleteScheduleByName(schedule);
            }

            // Writes the global avatar file with a single entry, so the listing must equal exactly
            // that one name.
            AvatarFile avatars = new AvatarFile { FilePath = Routines.GetGlobalAvatarFilePath() };
            avatars.Avatars["Login window"] = task;
            avatars.Save();
            string[] listed = null;
            Close<frmAvatarManager>(f => listed = f.avatarsListView.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            ClickTool("Avatar Properties");
            Assert.Equal(new[] { "Login window" }, listed);

            // Counted before and after because report windows may already be open; the click must
            // add exactly one.
            int reports = Application.OpenForms.OfType<frmReports>().Count();
            ClickTool("Report Manager");
            Assert.Equal(reports + 1, Application.OpenForms.OfType<frmReports>().Count());
        }

        [Fact]
        public void ServerCommunicationAndDeploymentManagerLogInToTheServerAndOpenItsWindow()
        {
            NewServer();
            // Both tools go through the same login. Each pass logs out and resets the captured
            // values first.
            foreach (string tool in new[] { "Server Communication", "Deployment Manager" })
            {
                Global.svrCommunication.Logout();
                string refused = null, user = null;
                string[] local = null;
                LogIn(t => refused = t);
                // The user name is read while the window is still open and the session is logged
                // in.
                Close<frmServerCommunication>(f => { user = Global.svrCommunication.UserName; local = f.localList.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); });
                ClickTool(tool);
                Assert.NotNull(refused);
                Assert.Equal("qa", user);
                Assert.Contains(Path.GetFileName(SelectedTask()), local);
            }
            Global.svrCommunication.Logout();
        }

        [Fact]
        public void UploadSendsTheSelectedTaskToTheServerAfterTheLogin()
        {
            string server = NewServer();
            string task = SelectedTask();
            string text = null;
            // The refusal callback registers the answer for the next message, the one after the
            // upload, and keeps its text.
            LogIn(refused => Dialogs.AnswerMessage(DialogResult.OK, t => text = t));
            Field<ToolStripMenuItem>("EditorSaveMenuItem").PerformClick();
            Global.svrCommunication.Logout();
            Assert.Contains("sent", text);
            // The upload is stored under the server folder, then qa, then the task's relative
            // path, with identical bytes.
            Assert.Equal(File.ReadAllBytes(task), File.ReadAllBytes(Path.Combine(server, "qa", Routines.ConvertToRelativePath(task))));
        }
    }
}
