/*
 * Builds a fresh application data folder through the installer, copies the sample tasks beside the
 * test host into the product folder, then shows frmMain and drives it through its private handlers
 * by reflection. A WinForms timer answers every visible message box with Yes or OK and keeps its
 * text, while Dialogs answers the program's own dialogs, registered before the click that opens
 * them. Start waits until the window sets the splash flag and then gives the message loop a few
 * more passes. Pump spins the loop until a condition holds and fails the test on timeout. Dispose
 * closes the window without its exit prompt, then closes every other form and removes the folder.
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
using TA.EditorX.UI;
using TA.Main.RunSuiteEditor;
using Xunit;

namespace TA.Main.Tests
{
    /// <summary>
    /// The main window as the start makes it: a new application data folder (which the start
    /// seeds with the two sample tasks), then frmMain shown.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Public and private, instance and static members, so Field, Call and the message-box
        /// reflection reach members that are not public.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// Owns the application data folder (AppPath); it is disposed last, after every form is
        /// closed.
        /// </summary>
        private readonly TestData data = new TestData();
        private readonly string product;
        /// <summary>
        /// The text of each box the timer answered, in the order they were answered.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread, in modal loops and DoEvents too, so it can
        /// answer a box shown modally inside a handler the test called.
        /// </summary>
        private readonly Timer yesToMessages = new Timer { Interval = 50 };
        /// <summary>
        /// Null until Start runs; Dispose checks for that.
        /// </summary>
        private frmMain window;

        public MainWindowTests()
        {
            // InitializeApplication must return the empty string; any other text fails the test
            // here.
            Assert.Equal(string.Empty, new ApplicationPathInstaller().InitializeApplication());
            // With the flag false the start skips its first-run step;
            // AtFirstRunTheOptionsOpenBeforeTheList sets it to true to get that step.
            ApplicationPathInstaller.isSetupRunning = false;
            ProductConfiguration.SetValue(ProductComponents.Studio, ConfigConstants.SettingsSectionName, ConfigConstants.SkipGettingStartedPage, ConfigConstants.ValueTrue);
            // The product folder under AppPath; Sample and most of the path assertions compare
            // against it.
            product = Path.Combine(data.AppPath, Routines.GetProductName(false));
            // The start seeds the product's folder from the sample tasks beside the program (the
            // test host's folder is not the program's, so they are copied as the start would).
            foreach (string sample in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Routines.GetProductName(false))))
            {
                // Overwrite is true, so a file of the same name already in the folder is replaced
                // rather than making the copy throw.
                File.Copy(sample, Path.Combine(product, Path.GetFileName(sample)), true);
            }
            // Every message box of the window is answered Yes (or OK); its text is kept.
            yesToMessages.Tick += (sender, e) =>
            {
                // Only one box is answered per tick; a second box that is open at once is answered
                // on a later tick.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    messages.Add((string)box.GetType().GetField("msgbox_text", Any).GetValue(box));
                    MessageBoxButtons buttons = (MessageBoxButtons)box.GetType().GetField("msgbox_buttons", Any).GetValue(box);
                    // YesNo and YesNoCancel get Yes and every other button set gets OK (OKCancel,
                    // for example, gets OK); setting DialogResult on a modal form closes it.
                    box.DialogResult = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                }
            };
            // Started before any test step, so boxes raised during Start are answered too.
            yesToMessages.Start();
        }

        public void Dispose()
        {
            // Stopped first so that no tick runs against forms that are being closed.
            yesToMessages.Dispose();
            if (window != null && !window.IsDisposed)
            {
                // Exit without asking a running editor to close first.
                CommonMethods.allowExitApplication = true;
                // With both flags set, Close exits the window; otherwise Close only hides it to
                // the tray, as ClosingHidesToTheTrayAndExitSavesTheSelection shows.
                typeof(frmMain).GetField("ExitConfirmed", Any).SetValue(window, true);
                window.Close();
                window.Dispose();
            }
            // The static flag is reset so the next test's window hides on Close again.
            CommonMethods.allowExitApplication = false;
            // ToArray takes a copy, because closing a form changes OpenForms while it is being
            // enumerated.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                form.Close();
            }
            data.Dispose();
        }

        private void Start()
        {
            // Cleared first so that a true value left by an earlier test cannot end the wait at
            // once.
            Global.CloseSplashScreen = false;
            window = new frmMain();
            window.Show();
            // The default wait of 15 seconds applies.
            Pump(() => Global.CloseSplashScreen);
            // The startup dialogs' step (which selects the first row) runs after the load.
            for (int i = 0; i < 10; i++)
            {
                // Ten passes of about 10 ms each, so roughly 100 ms in all.
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Polls every 20 ms until done is true or the time is up. done is checked once more
        /// afterwards, so a timeout fails the test; a condition met just at the deadline still
        /// passes.
        /// </summary>
        private static void Pump(Func<bool> done, int seconds = 15)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done());
        }

        private T Field<T>(string name)
        {
            // Reads a field of the shown window by name; the name must match exactly, or GetField
            // returns null.
            return (T)typeof(frmMain).GetField(name, Any).GetValue(window);
        }

        private object Call(string name, params object[] args)
        {
            // Takes the first method with that name and that count of parameters, so when two
            // overloads have the same count, the first one listed is called.
            return typeof(frmMain).GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(window, args);
        }

        private void Click(string handler)
        {
            // Event handlers take a sender and EventArgs; the sender is passed as null.
            Call(handler, null, EventArgs.Empty);
        }

        private List<TaskFileInfo> Items
        {
            // Read anew on each use, so it reflects the list after every reload.
            get { return Field<List<TaskFileInfo>>("taskItems"); }
        }

        private TreeView Tree
        {
            get { return Field<TreeView>("directoryView"); }
        }

        private ListView List
        {
            get { return Field<ListView>("taskListView"); }
        }

        private void SelectRow(int index)
        {
            // ToArray takes a copy, because removing an index changes SelectedIndices.
            foreach (int selected in List.SelectedIndices.Cast<int>().ToArray())
            {
                List.SelectedIndices.Remove(selected);
            }
            List.SelectedIndices.Add(index);
            // DoEvents lets the selection events run before the assertion checks that exactly one
            // row is selected.
            Application.DoEvents();
            Assert.Equal(new[] { index }, List.SelectedIndices.Cast<int>());
        }

        private void SelectFolder(string path)
        {
            // Tree nodes may arrive after the call, so this waits until Find with searchAll
            // matches exactly one node keyed by path.
            Pump(() => Tree.Nodes.Find(path, true).Length == 1);
            Tree.SelectedNode = Tree.Nodes.Find(path, true)[0];
            Application.DoEvents();
        }

        private string Sample(int index)
        {
            // Sorted, so index 0 and index 1 name the two sample tasks in a stable order.
            return Directory.GetFiles(product, "*" + EnvironmentVariables.EXT_TASKFILE).OrderBy(p => p).ElementAt(index);
        }

        [Fact]
        public void StartShowsTheProductFolderWithItsTwoTasksAndTheTrialState()
        {
            Start();
            // Opacity 1.0 means the window is fully shown once the start is over.
            Assert.Equal(1.0, window.Opacity);
            Assert.Equal(product, Tree.SelectedNode.Tag);
            // The product folder's node has one child for each entry of the directory structure.
            Assert.Equal(Routines.GetDirectoryStructure().Length, Tree.SelectedNode.Nodes.Count);
            // Both sides are sorted, because the list's own order is not asserted.
            Assert.Equal(new[] { Sample(0), Sample(1) }, Items.Select(i => i.GetFilePath()).OrderBy(p => p));
            Assert.Equal(2, List.VirtualListSize);
            Assert.Equal("2 items", Field<ToolStripStatusLabel>("ItemCountLabel").Text);
            Assert.Equal(Strings.trialStatus, Field<ToolStripMenuItem>("reportMenuItem").Text);
        }

        [Fact]
        public void AtFirstRunTheOptionsOpenBeforeTheList()
        {
            // Makes the start run its first-run step, which opens the options.
            ApplicationPathInstaller.isSetupRunning = true;
            bool shown = false;
            // The startup dialogs run from the load's message pumping, where no idle time comes.
            using (Timer closeOptions = new Timer { Interval = 50 })
            {
                // The options form is modal during the load, so a timer closes each visible one
                // and records that one was shown.
                closeOptions.Tick += (sender, e) => Application.OpenForms.OfType<frmOptions>().Where(f => f.Visible).ToList().ForEach(f => { shown = true; f.Close(); });
                closeOptions.Start();
                Start();
            }
            Assert.True(shown);
            // Once the options are closed, the start's later step still selects the first row.
            Assert.Equal(new[] { 0 }, List.SelectedIndices.Cast<int>());
        }

        [Fact]
        public void FoldersAreMadeRenamedAndDeletedButTheProductsOwnAreKept()
        {
            Start();
            // Registered before the click, because the handler shows the dialog modally.
            Dialogs.Answer<frmFolderCreateOrRename>(d => { d.FolderName = "Smoke"; d.okButton.PerformClick(); });
            Click("OnCreateFolderClick");
            string smoke = Path.Combine(product, "Smoke");
            Assert.True(Directory.Exists(smoke));
            Assert.Equal(smoke, Tree.SelectedNode.Tag);
            File.Copy(Sample(0), Path.Combine(smoke, "Inner" + EnvironmentVariables.EXT_TASKFILE));
            // The task copied in afterwards only shows after a reload and a new selection of the
            // folder.
            Click("HandleReloadClick");
            SelectFolder(smoke);
            Assert.Equal("Inner" + EnvironmentVariables.EXT_TASKFILE, Items.Single().GetName());

            Dialogs.Answer<frmFolderCreateOrRename>(d => { d.FolderName = "Smoke2"; d.okButton.PerformClick(); });
            Click("OnRenameFolderClick");
            string renamed = Path.Combine(product, "Smoke2");
            Assert.True(File.Exists(Path.Combine(renamed, "Inner" + EnvironmentVariables.EXT_TASKFILE)));
            Assert.False(Directory.Exists(smoke));

            SelectFolder(renamed);
            Click("OnDeleteFolderClick");
            Assert.False(Directory.Exists(renamed));
            // The deletion is written to the system log as an entry whose SubCategory is
            // DelFolder.
            Assert.Contains(XDocument.Load(LogXml.SystemLogFilePath).Root.Elements("Entry"), e => (string)e.Attribute("SubCategory") == SysLogSubCat.DelFolder.ToString());

            // A folder of the product itself offers no rename or delete.
            SelectFolder(Path.Combine(product, Path.GetFileName(Routines.GetDirectoryStructure()[0])));
            // Called directly with null arguments; the handler sets which items of the menu are
            // enabled for the selected node.
            Call("OnTreeContextMenuOpening", null, null);
            Assert.False(Field<ToolStripMenuItem>("RefreshMenuItem").Enabled);
            Assert.False(Field<ToolStripMenuItem>("CloseMenuItem").Enabled);
        }

        [Fact]
        public void RowsLoadOnDemandAndTheColumnChooserKeepsItsColumns()
        {
            Start();
            // The list shows the settings' columns, so a click on the second row hits it.
            Assert.Equal(new DisplayColumns().GetColurmList().Select(c => c.Substring(0, c.IndexOf('|'))), List.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            // A point half the first column's width across and 2 px below the second row's top
            // must hit row index 1.
            Assert.Equal(1, List.GetItemAt(List.Columns[0].Width / 2, List.GetItemRect(1).Top + 2).Index);
            ListViewItem row = List.Items[0];
            Assert.Equal(Path.GetFileName(Sample(0)), row.Text);
            // Taking the row loads its item, filling in the type and description read from the
            // task file.
            Assert.True(Items[0].Loaded);
            Assert.Equal("BPT", Items[0].Type);
            Assert.Equal(new Task(Sample(0), TaskOpenModes.ReadOnly).Properties.Description, Items[0].Description);

            Dialogs.Answer<frmColumn>(d =>
            {
                // Description is unchecked and Type checked, so the saved list loses one column
                // and gains the other.
                d.columnsListBox.SetItemChecked(d.columnsListBox.Items.IndexOf(LanguageInfoCollector.C_DESCRIPTION), false);
                d.columnsListBox.SetItemChecked(d.columnsListBox.Items.IndexOf(LanguageInfoCollector.C_TYPE), true);
                d.okButton.PerformClick();
            });
            Click("OnConfigureColumns");
            List<string> columns = new DisplayColumns().GetColurmList().Select(c => c.Substring(0, c.IndexOf('|'))).ToList();
            Assert.DoesNotContain(LanguageInfoCollector.C_DESCRIPTION, columns);
            // A newly checked column is appended last, and the first default column stays first.
            Assert.Equal(LanguageInfoCollector.C_TYPE, columns.Last());
            Assert.Equal(DisplayColumns.DefaultColumns[0][0], columns[0]);
            Assert.Equal(columns, List.Columns.Cast<ColumnHeader>().Select(c => c.Text));
        }

        [Fact]
        public void SelectingATaskShowsItInThePropertiesPanel()
        {
            Start();
            SelectRow(1);
            Call("LoadSelectedTask");
            PropertiesControl panel = Field<PropertiesControl>("propertiesPanel");
            Assert.Equal(Sample(1), panel._taskFilePath);
            Assert.Equal(Sample(1), panel.Task.FilePath);

            // With rows but none selected, the first row is shown.
            List.SelectedIndices.Remove(1);
            Call("LoadSelectedTask");
            Assert.Equal(Sample(0), panel._taskFilePath);
        }

        [Fact]
        public void TheTaskMenuCopiesRenamesReportsAndDeletesTheTask()
        {
            Start();
            SelectRow(0);
            string task = Sample(0);
            string description = new Task(task, TaskOpenModes.ReadOnly).Properties.Description;
            // The copy is proposed in the selected folder under a name of its own.
            string folder = null, name = null;
            // Records the folder and file name the copy dialog proposes, then accepts them.
            Dialogs.Answer<BaseCommandUI>(d =>
            {
                folder = d.folderTextBox.Text;
                name = d.fileNameTextBox.Text;
                d.okButton.PerformClick();
            });
            Click("OnOpenSelectedTask");
            // GetFullPath and the trimmed separator let a relative folder, or one with a trailing
            // separator, compare equal.
            Assert.Equal(product, Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar));
            string copy = Path.Combine(product, name);
            Assert.NotEqual(task, copy);
            Assert.Equal(description, new Task(copy, TaskOpenModes.ReadOnly).Properties.Description);

            Click("HandleReloadClick");
            // The reload rebuilds the list, so the copy's index is looked up again.
            SelectRow(Items.FindIndex(i => i.GetFilePath() == copy));
            Dialogs.Answer<frmRenameTask>(d => { d.nameTextBox.Text = "Renamed"; d.okButton.PerformClick(); });
            Click("OnEditorRenameClick");
            string renamed = Path.Combine(product, "Renamed" + EnvironmentVariables.EXT_TASKFILE);
            Assert.True(File.Exists(renamed));
            Assert.False(File.Exists(copy));

            Click("HandleReloadClick");
            SelectRow(Items.FindIndex(i => i.GetFilePath() == renamed));
            Click("ExportTaskReport");
            // The report opens as a form titled with the task's file name, and its text box holds
            // the path.
            Form report = Application.OpenForms.Cast<Form>().Single(f => f.Text == "File properties: Renamed" + EnvironmentVariables.EXT_TASKFILE);
            Assert.Contains(renamed, report.Controls.OfType<TextBox>().Single().Text);

            // The handler removes the file, with its message box answered Yes by the timer, and
            // writes a Delete entry to the system log.
            Click("OpenSelectedItem");
            Assert.False(File.Exists(renamed));
            Assert.Contains(XDocument.Load(LogXml.SystemLogFilePath).Root.Elements("Entry"), e => (string)e.Attribute("SubCategory") == SysLogSubCat.Delete.ToString());
        }

        [Fact]
        public void RunPlaysTheTaskAndTheDeleteKeyDeletesIt()
        {
            Start();
            SelectRow(0);
            string task = Sample(0);
            Call("OnKeyDown", window, new KeyEventArgs(Keys.F5));
            // F5 runs the task; the wait ends once the task file records a last run time, for at
            // most 60 seconds.
            Pump(() => new Task(task, TaskOpenModes.ReadOnly).Properties.LastRunTime.Length > 0, 60);

            // The run's log folders show in the tree, which selects each as it comes; once they
            // are in, the task's folder is selected again.
            DateTime settled = DateTime.Now.AddSeconds(2);
            // A fixed wait of 2 s lets the run's log folders finish arriving in the tree.
            Pump(() => DateTime.Now > settled);
            // The product folder is selected again on each poll, because each arriving log folder
            // takes the selection.
            Pump(() => { SelectFolder(product); return Items.Any(i => i.GetFilePath() == task); });
            SelectRow(Items.FindIndex(i => i.GetFilePath() == task));
            Call("OnTaskListKeyDown", List, new KeyEventArgs(Keys.Delete));
            Assert.False(File.Exists(task));
        }

        [Fact]
        public void FilesMadeAndDeletedOnDiskShowInTheList()
        {
            Start();
            string made = Path.Combine(product, "Made" + EnvironmentVariables.EXT_TASKFILE);
            // Moved in whole (no write follows that reloads the panel): the program selects the
            // new task, first in the list where the first was shown, and the panel shows it.
            File.Copy(Sample(1), Path.Combine(data.AppPath, "Made.tmp"));
            // Copied elsewhere, then moved in, so the file appears whole in one step rather than
            // being written in place.
            File.Move(Path.Combine(data.AppPath, "Made.tmp"), made);
            Pump(() => Items.Any(i => i.GetFilePath() == made));
            // The watcher selects the new task and the properties panel shows it without any later
            // write to the file.
            Pump(() => made == Field<PropertiesControl>("propertiesPanel").Task.FilePath);
            File.Delete(made);
            Pump(() => Items.All(i => i.GetFilePath() != made));
        }

        [Fact]
        public void AddFilesCopiesTheChosenTaskIntoTheFolderAndACancelCopiesNothing()
        {
            Start();
            SelectFolder(product);
            string chosen = Path.Combine(data.AppPath, "Added" + EnvironmentVariables.EXT_TASKFILE);
            File.Copy(Sample(0), chosen);
            string added = Path.Combine(product, Path.GetFileName(chosen));
            // The file dialog is answered with the chosen path.
            Dialogs.AnswerFile(chosen);
            Click("OnAddFilesClick");
            Assert.True(File.Exists(added));
            // The dialog keeps the earlier choice; cancelled, it copies nothing.
            File.Delete(added);
            // The dialog keeps the earlier path, so only the Cancel keeps the file from being
            // copied.
            Dialogs.Answer(f => f.GetType().Name == "DialogForm", f => f.DialogResult = DialogResult.Cancel);
            Click("OnAddFilesClick");
            Assert.False(File.Exists(added));
        }

        [Fact]
        public void ClosingHidesToTheTrayAndExitSavesTheSelection()
        {
            Start();
            window.Close();
            // Close only hides the window; it is not disposed, and the tray icon shows.
            Assert.False(window.IsDisposed);
            Assert.False(window.Visible);
            Assert.True(Field<NotifyIcon>("TrayIcon").Visible);

            Click("OnStepClick");
            Assert.True(window.Visible);

            // The tree's full path is what the exit saves as the selected node in the user
            // configuration.
            string selected = Tree.SelectedNode.FullPath;
            Click("btnExit_Click");
            Assert.True(window.IsDisposed);
            Assert.Equal(selected, UserConfiguration.GetValue(ProductComponents.TestingAnywhere, ApplicationConstants.TA_UI_SECTION, ApplicationConstants.TA_UI_SELECTED_NODE, string.Empty));
        }

        [Fact]
        public void AHandedOverCommandLineOpensARunSuiteOrJustTheWindow()
        {
            Start();
            string exe = typeof(frmMain).Assembly.Location;
            string suite = Path.Combine(product, "Suite" + ApplicationConstants.TA_RUNSUITE_EXTENSION);
            Automation.Core.CommonFiles.RunSuite.RunSuite runSuite = new Automation.Core.CommonFiles.RunSuite.RunSuite();
            runSuite.AddTestEntry(new Automation.Core.CommonFiles.RunSuite.TestInfo(Sample(0), string.Empty, true));
            Assert.Equal(string.Empty, runSuite.Save(suite));
            // Cleared so that the wait sees the suite loaded by this command line.
            RunSuiteManager.RunSuites = null;
            // The first argument is the program's path and the second is the run suite to open.
            window.ReceiveCommandLine(new[] { exe, suite });
            Pump(() => RunSuiteManager.RunSuites != null && RunSuiteManager.RunSuites.Count == 1);

            window.Hide();
            // An argument that is not a run suite only brings the hidden window back.
            window.ReceiveCommandLine(new[] { exe, "unknown.argument" });
            Pump(() => window.Visible);
        }
    }
}
