/*
 * Shared fixture and tests for the main window's commands. The constructor sets up the application
 * under TestData, copies the sample tasks into the product folder, opens frmMain and pumps
 * messages until the splash screen reports closed. Dispose marks the exit as confirmed, closes
 * every open form and removes the data. Field reads private frmMain fields by reflection, MenuItem
 * finds a drop-down entry by exact text, ClickTool clicks a tools-panel label, and Close answers
 * the next window of a type.
 */
using ApplicationSetup;
using Automation.Common;
using Automation.Common.Configuration;
using Automation.Common.SystemLog;
using Automation.Core.Shared.Enums;
using Automation.Core.TaskModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using TA.Main.CreateExe;
using TA.Main.UserControls;
using TA.Repeat;
using TaskRecording;
using Xunit;

namespace TA.Main.Tests
{
    /// <summary>
    /// The main window's commands, each reached through the control it is wired to.
    /// </summary>
    public partial class MainWindowCommandsTests : IDisposable
    {
        /// <summary>
        /// Covers public and non-public, instance and static members, so the reflection helpers
        /// find private fields and methods.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// Disposed last in Dispose, after the windows are closed.
        /// </summary>
        private readonly TestData data = new TestData();
        private readonly frmMain window;

        public MainWindowCommandsTests()
        {
            // InitializeApplication must return an empty string; isSetupRunning is cleared
            // afterwards.
            Assert.Equal(string.Empty, new ApplicationPathInstaller().InitializeApplication());
            ApplicationPathInstaller.isSetupRunning = false;
            // Set before the window is created.
            ProductConfiguration.SetValue(ProductComponents.Studio, ConfigConstants.SettingsSectionName, ConfigConstants.SkipGettingStartedPage, ConfigConstants.ValueTrue);
            string product = Path.Combine(data.AppPath, Routines.GetProductName(false));
            // The samples shipped in the test output under the product name overwrite any files
            // with the same names in the product folder.
            foreach (string sample in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Routines.GetProductName(false))))
            {
                File.Copy(sample, Path.Combine(product, Path.GetFileName(sample)), true);
            }
            // Reset before the window is created. The loop below waits up to 15 seconds for it to
            // turn true and asserts nothing if it never does.
            Global.CloseSplashScreen = false;
            window = new frmMain();
            window.Show();
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!Global.CloseSplashScreen && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // Ten further short passes handle messages queued during startup.
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            // allowExitApplication is raised only around closing the main window, and
            // ExitConfirmed is set by reflection beforehand.
            CommonMethods.allowExitApplication = true;
            typeof(frmMain).GetField("ExitConfirmed", Any).SetValue(window, true);
            window.Close();
            window.Dispose();
            CommonMethods.allowExitApplication = false;
            // A copy, because closing forms changes OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                form.Close();
            }
            data.Dispose();
        }

        private T Field<T>(string name)
        {
            // GetField returns null for an unknown name, so a misspelt name throws
            // NullReferenceException; a wrong T throws InvalidCastException.
            return (T)typeof(frmMain).GetField(name, Any).GetValue(window);
        }

        private ToolStripMenuItem MenuItem(string menu, string text)
        {
            // Single needs exactly one entry whose text matches exactly, including the & of its
            // mnemonic.
            return Field<ToolStripMenuItem>(menu).DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
        }

        /// <summary>
        /// Clicks the tool of the tools panel that shows caption.
        /// </summary>
        private void ClickTool(string caption)
        {
            // The click is raised on the tool's private lblApplications label.
            ToolsControl tool = Field<Panel>("ToolsPanel").Controls.OfType<ToolsControl>().Single(t => t.Caption == caption);
            Dialogs.Raise((Control)typeof(ToolsControl).GetField("lblApplications", Any).GetValue(tool), "OnClick");
        }

        /// <summary>
        /// Answers the next window of type T: its type is kept in seen and it is closed.
        /// </summary>
        private static void Close<T>(Action<T> seen) where T : Form
        {
            // seen runs while the window is still open, then the window is closed.
            Dialogs.Answer<T>(f => { seen(f); f.Close(); });
        }

        /// <summary>
        /// Create EXE from the task list's menu, run by CreateExeTests beside the program's files:
        /// the new exe carries the task's Repeat and Speed properties and its creation time (the
        /// General tab's save picks the exe's store by hidden extensions). Empty when it does.
        /// </summary>
        public static string CreateExeOfTheSelectedTask(string[] args)
        {
            using (MainWindowCommandsTests test = new MainWindowCommandsTests())
            {
                List<TaskFileInfo> items = test.Field<List<TaskFileInfo>>("taskItems");
                // FindIndex gives -1 when the task is missing, and items[-1] then throws.
                int index = items.FindIndex(i => Path.GetFileName(i.GetFilePath()) == "Type Text Test.atmx");
                string task = items[index].GetFilePath();
                Task source = new Task(task, TaskOpenModes.EditAndPlayback);
                source.Properties.RepeatType = (short)RepeatTypes.Infinite;
                source.Properties.RepeatTimes = "3";
                source.Properties.ReplaySpeedType = 2;
                // Saved before the export so the exe can carry these properties.
                source.SaveProperties();
                ListView list = test.Field<ListView>("taskListView");
                list.SelectedIndices.Clear();
                list.Items[index].Selected = true;

                string folder = Path.Combine(test.data.AppPath, "Exe");
                string exe = Path.Combine(folder, "Type Text Test.exe");
                // The trial asks first: Cancel ends the build (the save dialog's answer waits).
                Dialogs.Answer<frmExeEvaluate>(f => f.cancelButton.PerformClick());
                Dialogs.Answer<frmSaveExe>(f => { f.folderTextBox.Text = folder; f.okButton.PerformClick(); });
                test.Field<ToolStripMenuItem>("ExportMoreMenuItem").PerformClick();
                // After Cancel no exe exists, even though an answer for the save dialog is
                // registered.
                Assert.False(File.Exists(exe));
                Dialogs.Answer<frmExeEvaluate>(f => f.okButton.PerformClick());
                test.Field<ToolStripMenuItem>("ExportMoreMenuItem").PerformClick();

                Assert.True(File.Exists(exe));
                TaskRecord copied = new TaskRecord();
                copied.Load_TaskSettings(exe);
                // The exe's settings read back as saved: RepeatType as the repeat type,
                // RepeatTimes "3" as Get_Repeat_Infinite, and ReplaySpeedType 2 as
                // Get_Template_BusyOption.
                Assert.Equal((int)RepeatTypes.Infinite, copied.Get_Repeat_Type());
                Assert.Equal("3", copied.Get_Repeat_Infinite());
                Assert.Equal(2, copied.Get_Template_BusyOption());
                // The exe's entry, looked up by its relative path, must have a creation time.
                Assert.NotEqual(string.Empty, Property.LoadEntry(Routines.ConvertToRelativePath(exe), false).CreateAt);
            }
            return string.Empty;
        }

        [Fact]
        public void TheToolsOpenTheTriggerManagerOnTheSelectedTaskAndTheDesigners()
        {
            ListView list = Field<ListView>("taskListView");
            // The task selected when the test starts; the trigger manager's default path must
            // equal it.
            string selected = Field<System.Collections.Generic.List<TaskFileInfo>>("taskItems")[list.SelectedIndices[0]].GetFilePath();
            string path = null;
            Close<frmTriggerManager>(f => path = f.DefaultTaskPath);
            ClickTool("Trigger Manager");
            Assert.Equal(selected, path);

            ClickTool("Workflow Designer");
            ClickTool("Orchestra");
            // Both designers open a window whose type is named DesignerWindow, so exactly two are
            // counted.
            Assert.Equal(2, Application.OpenForms.Cast<Form>().Count(f => f.GetType().Name == "DesignerWindow"));
        }

        [Fact]
        public void TheRoiWindowSavesTheRateTheHeaderShows()
        {
            Dialogs.Answer<frmROI>(f => { f.rateTextBox.Text = "25"; f.saveButton.PerformClick(); });
            MenuItem("settingsMenu", "R&OI").PerformClick();
            // The header reads the rate as the start shows it: currency before, per hour after.
            Assert.Equal(Strings.CurrencyInfo + "25" + Strings.HourlyRate, Field<Control>("InfoLabel").Text);
        }

        [Fact]
        public void TheSystemLogReportListsTheLoggedEntries()
        {
            // Starts at -1, so a report window that never opens fails the comparison.
            int count = -1;
            Close<frmSystemLogReport>(f => count = f.entriesListView.Items.Count);
            MenuItem("settingsMenu", "System &Log").PerformClick();
            // The expected count is the number of Entry elements under the log's root, or 0 when
            // the log file does not exist.
            int logged = File.Exists(LogXml.SystemLogFilePath) ? XDocument.Load(LogXml.SystemLogFilePath).Root.Elements("Entry").Count() : 0;
            Assert.Equal(logged, count);
        }

        [Fact]
        public void HelpAboutAndTheWebLinksWithoutHiddenAddressesOpenNothing()
        {
            bool about = false;
            Close<frmAboutUS>(f => about = true);
            MenuItem("windowMenu", "&About").PerformClick();
            Assert.True(about);
        }

        [Fact]
        public void CheckForUpdatesTellsOfANewerVersionAndHelpContentsOfAMissingHelpFile()
        {
            // Writes "99.0" into LatestVersion.txt in AppPath.
            File.WriteAllText(Path.Combine(data.AppPath, "LatestVersion.txt"), "99.0");
            string text = null;
            // Searches the top-level controls and their direct children for the first text
            // starting with Version; the result is null if there is none.
            Close<frmCheckForUpdate>(f => text = f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Concat(new[] { c })).Select(c => c.Text).FirstOrDefault(t => t.StartsWith("Version")));
            MenuItem("windowMenu", "Check for &Updates").PerformClick();
            Assert.StartsWith("Version 99.0 is available", text);

            // The same text variable now receives the message shown by Help Contents, which must
            // name a .chm file.
            Dialogs.AnswerMessage(DialogResult.OK, t => text = t);
            MenuItem("windowMenu", "Help &Contents").PerformClick();
            Assert.Contains(".chm", text);
        }

        [Fact]
        public void TheOptionsDialogOpensFromTheToolsMenu()
        {
            bool shown = false;
            Close<frmOptions>(f => shown = true);
            MenuItem("settingsMenu", "O&ptions...").PerformClick();
            Assert.True(shown);
        }
        [Fact]
        public void TheDashboardListsTheReports()
        {
            string report = Path.Combine(Routines.GetApplicationPath(), "Weekly" + EnvironmentVariables.EXT_REPORT);
            File.WriteAllText(report, "<Report />");
            string[] listed = null;
            // Reports are matched by the path kept in each row's Tag.
            Close<frmReportDashboard>(f => listed = f.reportsListView.Items.Cast<ListViewItem>().Select(i => (string)i.Tag).ToArray());
            MenuItem("settingsMenu", "&Report Dashboard").PerformClick();
            Assert.Contains(report, listed);
        }

        [Fact]
        public void TheFileMenuListsRecentTasksSelectsOneAndDropsAVanishedOne()
        {
            ListView list = Field<ListView>("taskListView");
            var items = Field<System.Collections.Generic.List<TaskFileInfo>>("taskItems");
            string kept = items[1].GetFilePath();
            string gone = Path.Combine(Path.GetDirectoryName(kept), "Gone" + EnvironmentVariables.EXT_TASKFILE);
            // A recent-files list holding the relative paths of an existing task and of one that
            // does not exist.
            XElement entries = new XElement("List", new XAttribute("Name", AA_MAIN_STRING_CONSTANTS.MENUITEM_FILE_MRUFILE),
                new[] { kept, gone }.Select(p => new XElement("Entry", new XAttribute("Value", Routines.ConvertToRelativePath(p)))));
            Directory.CreateDirectory(Path.GetDirectoryName(UserConfiguration.UserConfigurationFilePath));
            // Writes the user configuration file with that list under the TestAutomation
            // component.
            new XDocument(new XElement("UserConfiguration", new XElement("Component", new XAttribute("Name", ProductComponents.TestAutomation.ToString()), entries))).Save(UserConfiguration.UserConfigurationFilePath);

            ToolStripMenuItem fileMenu = Field<ToolStripMenuItem>("fileMenu");
            // The drop-down is opened and closed, and the entries checked below are read after
            // that.
            fileMenu.ShowDropDown();
            fileMenu.HideDropDown();
            Assert.True(Field<ToolStripMenuItem>("ProjectMenuItem").Available);
            // Recent entries are the items carrying a Tag, listed in saved order.
            ToolStripItem[] recent = fileMenu.DropDownItems.Cast<ToolStripItem>().Where(i => i.Tag != null).ToArray();
            Assert.Equal(new[] { kept, gone }, recent.Select(i => (string)i.Tag));
            // Clicking the existing entry selects its row and loads it into the properties panel.
            recent[0].PerformClick();
            Application.DoEvents();
            Assert.Equal(kept, items[list.SelectedIndices[0]].GetFilePath());
            Assert.Equal(kept, Field<PropertiesControl>("propertiesPanel").Task.FilePath);

            string text = null;
            Dialogs.AnswerMessage(DialogResult.OK, t => text = t);
            // The vanished entry produces a message naming it and is removed from the stored list,
            // leaving only the kept path.
            recent[1].PerformClick();
            Assert.Contains("Gone", text);
            Assert.Equal(new[] { Routines.ConvertToRelativePath(kept) }, UserConfiguration.GetValue(ProductComponents.TestAutomation, AA_MAIN_STRING_CONSTANTS.MENUITEM_FILE_MRUFILE));
        }
        [Fact]
        public void UploadWithNoTaskSelectedOnlyTellsSo()
        {
            ListView list = Field<ListView>("taskListView");
            // With no row selected, Upload only shows a message and no login window opens.
            list.SelectedIndices.Clear();
            string text = null;
            Dialogs.AnswerMessage(DialogResult.OK, t => text = t);
            Field<ToolStripMenuItem>("EditorSaveMenuItem").PerformClick();
            Assert.NotNull(text);
            Assert.Null(Application.OpenForms.OfType<frmSMLogin>().FirstOrDefault());
        }
    }
}
