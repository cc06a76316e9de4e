/*
 * Plays saved tasks and run suites with the player process and checks the logs they write. These
 * are test logs, visual logs, suite logs and the status stored on the task. NewTask builds a
 * four-command task with one passing and one failing check, and Play waits up to sixty seconds for
 * the player. TestLogs and SuiteLog find the logs in the folder named after the task or suite. The
 * last test hands a missing file and a non-log file to each reader.
 */
using Automation.Common;
using Automation.Core.CommonFiles.RunSuite;
using Automation.Core.CommonFiles.TestLog;
using Automation.Core.CommonFiles.VisualLog;
using Automation.Core.TaskModel;
using Automation.Core.TaskModel.CommandModel;
using Automation.Core.TaskModel.VariableModel;
using RunSuiteReports;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TA.Main.Tests
{
    public class LogsAndPlayerTests : IDisposable
    {
        private readonly TestData data = new TestData();

        public void Dispose()
        {
            data.Dispose();
        }

        /// <summary>
        /// A task under the product's folder: a click on a pictured object, a check that passes,
        /// one that fails and a step with an empty parameter.
        /// </summary>
        private string NewTask(string name)
        {
            Task task = new Task();
            task.Variables.Add(new Variable(task, "Title", Variable.ValueTypes.String, "Home"));
            Command click = new Command(task, "Object", "Click") { AllowSnap = true };
            click.SetParameter("Picture", new Bitmap(6, 6));
            Command pass = new Command(task, "Checkpoint", "compare");
            pass.SetParameter("Title", "Home");
            Command fail = new Command(task, "Checkpoint", "compare");
            fail.SetParameter("Title", "Away");
            Command type = new Command(task, "Keyboard", "Type");
            type.SetParameter("Text", "");
            task.Commands.AddRange(new ICommand[] { click, pass, fail, type });
            string path = Path.Combine(data.AppPath, Routines.GetProductName(false), "Tasks", name + EnvironmentVariables.EXT_TASKFILE);
            Assert.Equal(string.Empty, task.Save(path));
            return path;
        }

        private static void Play(string path)
        {
            using (System.Diagnostics.Process player = CommonMethods.PlayTask(path))
            {
                Assert.True(player.WaitForExit(60000));
            }
        }

        private static string[] TestLogs(string taskPath)
        {
            // Removing the task extension gives the folder named after the task, which is searched
            // with its subfolders.
            return Directory.GetFiles(taskPath.Replace(EnvironmentVariables.EXT_TASKFILE, string.Empty), "*result.xml", SearchOption.AllDirectories);
        }

        [Fact]
        public void PlayingATaskWritesATestLogPerRunAndItsSummary()
        {
            string path = NewTask("Job");
            Play(path);
            Play(path);
            string[] logs = TestLogs(path);
            // Two plays give two logs, one per run.
            Assert.Equal(2, logs.Length);

            // Built with true, the viewer loads only the summary: status and counts are set, but
            // TestLogEntries stays null.
            TestLogViewer.TestLogViewer summary = new TestLogViewer.TestLogViewer(true);
            Assert.True(summary.Load(logs[0]));
            // Two checkpoints, one passed and one failed, and one warning from the empty Text
            // parameter.
            Assert.Equal(new[] { "Failed", "2", "1", "1", "1" },
                new[] { summary.Status, summary.TotalCheckPoints, summary.PassedCheckPoints, summary.FailedCheckPoints, summary.TotalWarnings });
            Assert.Null(summary.TestLogEntries);

            TestLogViewer.TestLogViewer full = new TestLogViewer.TestLogViewer();
            Assert.True(full.Load(logs[1]));
            // Statuses follow the commands: the click and the Type step have none, and the two
            // compares read passed and failed.
            Assert.Equal(new[] { "", "passed", "failed", "" }, full.TestLogEntries.Select(e => e.Status));
            // The failing compare's property records the expected Away against the actual value
            // Home.
            Assert.Equal("Away", ((ObjectProperty)full.TestLogEntries[2].ObjectProperties[0]).ExpectedValue);
            Assert.Equal("Home", ((ObjectProperty)full.TestLogEntries[2].ObjectProperties[0]).Value);
            Assert.Equal("Empty parameter: Text", full.TestLogEntries[3].Warning);

            // The visual log path is the test log path with its folder part and extension swapped
            // for the visual-log ones.
            VisualLogFile visual = new VisualLogFile(logs[1].Replace(FileExtensions.ProjectTestLogPath, FileExtensions.ProjectVisualLogPath)
                .Replace(FileExtensions.TestLogFileExtension, FileExtensions.VisualLogFileExtenstion));
            Assert.Equal("1", ((VisualLog)visual.Logs.Single()).LineNumber);
            Assert.Equal(6, ((VisualLog)visual.Logs.Single()).VisualImage.Width);

            // Reopened read-only, the task carries the last run's status and a non-empty run time.
            Task played = new Task(path, Automation.Core.Shared.Enums.TaskOpenModes.ReadOnly);
            Assert.Equal("Failed", played.Properties.Status);
            Assert.NotEqual(string.Empty, played.Properties.LastRunTime);
        }

        /// <summary>
        /// A suite of a test that runs, a disabled one and a missing one.
        /// </summary>
        private string NewSuite()
        {
            RunSuite suite = new RunSuite();
            suite.AddTestEntry(new TestInfo(NewTask("First"), string.Empty, true));
            suite.AddTestEntry(new TestInfo(NewTask("Second"), string.Empty, false));
            suite.AddTestEntry(new TestInfo(Path.Combine(data.AppPath, "Gone" + EnvironmentVariables.EXT_TASKFILE), string.Empty, true));
            string path = Path.Combine(data.AppPath, Routines.GetProductName(false), AppResources.AppStrings.RunSuitesFolderName, "Suite.suite");
            Assert.Equal(string.Empty, suite.Save(path));
            return path;
        }

        private static string SuiteLog(string suitePath)
        {
            // Single: the folder named after the suite holds exactly one *result.html.
            return Directory.GetFiles(Path.ChangeExtension(suitePath, null), "*result.html").Single();
        }

        [Fact]
        public void PlayingARunSuiteWritesItsLogWithTotalsAndEachTestsLog()
        {
            string path = NewSuite();
            Play(path);
            RunSuiteLogSummary summary = new RunSuiteLogSummary();
            Assert.True(summary.TryLoad(SuiteLog(path)));
            // Three entries: the first runs and fails its check, the second is disabled, and the
            // third file does not exist and counts as not run, so none passed.
            Assert.Equal(new[] { "Failed", "3", "0", "1", "1", "1", "1" }, new[] { summary.GetStatus(), summary.GetTotal(), summary.GetPassed(),
                summary.GetFailed(), summary.GetDisabled(), summary.GetNotRun(), summary.GetFailedDueToCheckpoint() });
            Assert.Equal(new[] { "Failed", "Disabled", "Not Run" }, summary.GetEntries().Select(e => e.GetResult()));
            // The entry's log path is relative to the application folder and names the one test
            // log of the first task.
            string testLog = Path.Combine(data.AppPath, summary.GetEntries()[0].GetLogFilePath());
            Assert.Equal(TestLogs(Path.Combine(data.AppPath, summary.GetEntries()[0].GetJobFileName())).Single(), testLog);
            // A disabled test is not played, so no log folder is made for it.
            Assert.False(Directory.Exists(Path.ChangeExtension(Path.Combine(data.AppPath, summary.GetEntries()[1].GetJobFileName()), null)));
            // The suite's own stored entry, found by its relative path, is Failed as well.
            Assert.Equal("Failed", Property.LoadEntry(Routines.ConvertToRelativePath(path), false).Status);
        }

        [Fact]
        public void LogReadersRefuseMissingAndForeignFiles()
        {
            string foreign = NewTask("NotALog");
            // A path with no file and a saved task, which is XML but not a log, are both refused:
            // the two log readers return false and the visual log and suite constructors throw.
            foreach (string path in new[] { Path.Combine(data.AppPath, "missing.xml"), foreign })
            {
                Assert.False(new TestLogViewer.TestLogViewer(true).Load(path));
                Assert.False(new RunSuiteLogSummary().TryLoad(path));
                Assert.ThrowsAny<Exception>(() => new VisualLogFile(path));
                Assert.ThrowsAny<Exception>(() => new RunSuite(path));
            }
        }
    }
}
