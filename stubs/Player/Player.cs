// Stand-in for the task player, the separate program (TAPlayer.exe) that plays a task or a run
// suite by driving other programs' windows. It reads the file through the program's own task and
// run-suite classes, works out each step's outcome from the command itself, and writes the run's
// test log, visual log and run-suite log through the program's own log classes.
using Automation.Common;
using Automation.Core.CommonFiles.RunSuite;
using Automation.Core.CommonFiles.RunSuiteLog;
using Automation.Core.CommonFiles.TestLog;
using Automation.Core.CommonFiles.VisualLog;
using Automation.Core.Shared.Enums;
using Automation.Core.TaskModel;
using Automation.Core.TaskModel.CommandModel;
using Automation.Core.TaskModel.CommandModel.ParameterModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using TA.Main;

namespace TAPlayer
{
    /// <summary>
    /// The outcome of playing one task.
    /// </summary>
    internal class TaskRun
    {
        public string LogPath;
        public string Status;
        public string Error;
        public string StartTime;
        public string EndTime;
        public bool FailedAtCheckpoint;
    }

    internal static class Player
    {
        public const string PassedStatus = "Passed";
        public const string FailedStatus = "Failed";
        public const string RunSuiteLogFileExtension = "result.html";

        public static int Main(string[] args)
        {
            if (args.Length != 1 || !File.Exists(args[0]))
            {
                Console.Error.WriteLine("Usage: TAPlayer <task or run suite file>");
                return 2;
            }
            try
            {
                if (Path.GetExtension(args[0]).Equals(EnvironmentVariables.EXT_TASKFILE, StringComparison.OrdinalIgnoreCase))
                {
                    return PlayTask(args[0]).Status == PassedStatus ? 0 : 1;
                }
                return PlaySuite(args[0]) ? 0 : 1;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Exception, "The player could not play " + args[0], string.Empty, ex);
                Console.Error.WriteLine(ex.Message);
                return 3;
            }
        }

        /// <summary>
        /// A file's results folder: its path without the extension.
        /// </summary>
        public static string ResultsFolder(string path)
        {
            return Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));
        }

        private static string RunStamp()
        {
            return DateTime.Now.ToString("yyyyMMdd_HHmmss_fff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Plays the task's commands in order, writes its test and visual logs and sets the
        /// task's last run time and status.
        /// </summary>
        public static TaskRun PlayTask(string path)
        {
            DateTime started = DateTime.Now;
            TaskRun run = new TaskRun { StartTime = started.ToString(CultureInfo.CurrentCulture) };
            string stamp = RunStamp();
            string running = ResultsFolder(path) + Path.DirectorySeparatorChar + "Testcases" + FileExtensions.ProjectFilesPath.TrimEnd(Path.DirectorySeparatorChar);
            string smartFilters = Path.Combine(ResultsFolder(path), "SmartFilters");
            run.LogPath = running + FileExtensions.ProjectTestLogPath + stamp + FileExtensions.TestLogFileExtension;
            string visualPath = running + FileExtensions.ProjectVisualLogPath + stamp + FileExtensions.VisualLogFileExtenstion;

            TestLogFile log = new TestLogFile();
            VisualLogFile visual = new VisualLogFile();
            int checkpoints = 0, passed = 0, warnings = 0;
            Task task = new Task(path, TaskOpenModes.ReadOnly);
            if (task.LastErrorMessage.Length > 0)
            {
                // A task that cannot be opened (or asks for its password) plays no step.
                log.Logs.Add(new TestLog { Line = "1", EventData = Path.GetFileName(path), StartTime = run.StartTime, EndTime = run.StartTime, Error = task.LastErrorMessage });
            }
            else
            {
                Dictionary<string, string> variables = task.Variables.ToDictionary(v => v.Name, v => Convert.ToString(v.Value) ?? string.Empty);
                for (int index = 0; index < task.Commands.Count; index++)
                {
                    TestLog step = PlayCommand(task.Commands[index], index + 1, variables);
                    Image picture = task.Commands[index].Parameters.Select(p => p.Image).FirstOrDefault(i => i != null);
                    if (picture != null)
                    {
                        // The picture of the object the step acted on is the step's run picture; a
                        // check's picture is also what it expects to see.
                        step.TestRunImage = step.Line;
                        visual.Logs.Add(new VisualLog { LineNumber = step.Line, VisualImage = picture });
                        if (IsCheckpoint(task.Commands[index]))
                        {
                            Directory.CreateDirectory(smartFilters);
                            picture.Save(Path.Combine(smartFilters, step.Line + ".png"), ImageFormat.Png);
                            step.RecordedImage = step.Line + ".png";
                        }
                    }
                    if (IsCheckpoint(task.Commands[index]))
                    {
                        checkpoints++;
                        passed += step.Status == Constants.PASSED_TEXT ? 1 : 0;
                        run.FailedAtCheckpoint |= step.Status != Constants.PASSED_TEXT;
                    }
                    warnings += step.Warning.Length > 0 ? 1 : 0;
                    log.Logs.Add(step);
                }
            }
            TestLog failed = log.Logs.OfType<TestLog>().FirstOrDefault(s => s.Error.Length > 0);
            run.Error = failed == null ? string.Empty : failed.Error;
            run.Status = failed == null ? PassedStatus : FailedStatus;
            run.EndTime = DateTime.Now.ToString(CultureInfo.CurrentCulture);

            log.Properties.StartTime = run.StartTime;
            log.Properties.EndTime = run.EndTime;
            log.Properties.Status = run.Status;
            log.Properties.CPTotal = checkpoints.ToString();
            log.Properties.CPPassed = passed.ToString();
            log.Properties.CPFailed = (checkpoints - passed).ToString();
            log.Properties.TotalWarning = warnings.ToString();
            log.Properties.TotalError = log.Logs.OfType<TestLog>().Count(s => s.Error.Length > 0).ToString();
            visual.Save(visualPath);
            SaveSnapshots(path, started, visual);
            log.Save(run.LogPath);

            if (task.Properties != null)
            {
                task.Properties.LastRunTime = run.StartTime;
                task.Properties.Status = run.Status;
                task.SaveProperties();
            }
            return run;
        }

        /// <summary>
        /// The run's pictures where the reports window's Snapshots read them: the logs folder holds
        /// a folder per task of the application folder (its relative path), one per day and a log
        /// per run named by its time, each picture marked as the frame of its step.
        /// </summary>
        private static void SaveSnapshots(string path, DateTime started, VisualLogFile visual)
        {
            string task = Routines.ConvertToRelativePath(path);
            if (Path.IsPathRooted(task))
            {
                return;
            }
            VisualLogFile snapshots = new VisualLogFile();
            snapshots.Logs.AddRange(visual.Logs.OfType<VisualLog>().Select(v => new VisualLog { LineNumber = EnvironmentVariables.FRAME_MATCH_STRING + EnvironmentVariables.FRAME_STRING + v.LineNumber, VisualImage = v.VisualImage }));
            string day = started.ToString(EnvironmentVariables.SHORT_FILE_DATE_FORMAT, CultureInfo.InvariantCulture).Replace('/', '_');
            snapshots.Save(Path.Combine(Routines.GetApplicationPath(), EnvironmentVariables.LOG_MAIN_DIR_NAME, task, day, started.ToString("HH_mm_ss", CultureInfo.InvariantCulture) + EnvironmentVariables.EXT_LOG));
        }

        private static bool IsCheckpoint(ICommand command)
        {
            return (command.Group ?? string.Empty).ToLower().Contains(TA.Main.TestLogViewer.TViewerConstants.CHECKPOINT);
        }

        /// <summary>
        /// One step's outcome, from the command alone: a command needs a name; a command that keeps
        /// the object's picture needs one to find the object by; a check compares each of its
        /// parameters with the task's variable of that name; empty parameters are warned about.
        /// </summary>
        private static TestLog PlayCommand(ICommand command, int line, Dictionary<string, string> variables)
        {
            TestLog step = new TestLog
            {
                Line = line.ToString(),
                GroupName = command.Group ?? string.Empty,
                CommandName = command.Name ?? string.Empty,
                StartTime = DateTime.Now.ToString(CultureInfo.CurrentCulture),
                EventData = command.Group + " " + command.Name + string.Concat(command.Parameters.Select(p => " " + p.Name + "=" + Convert.ToString(p.BaseValue.Value, CultureInfo.InvariantCulture)))
            };
            List<string> empty = command.Parameters.Where(p => string.IsNullOrEmpty(Convert.ToString(p.BaseValue.Value, CultureInfo.InvariantCulture)) && p.Image == null).Select(p => p.Name).ToList();
            if (empty.Count > 0)
            {
                step.Warning = "Empty parameter: " + string.Join(", ", empty);
            }
            if (string.IsNullOrEmpty(command.Name))
            {
                step.Error = "The command has no name.";
            }
            else if (command.AllowSnap && command.Parameters.All(p => p.Image == null))
            {
                step.Error = "The object has no picture to be found by.";
            }
            else if (IsCheckpoint(command))
            {
                foreach (IParameter parameter in command.Parameters)
                {
                    string actual;
                    variables.TryGetValue(parameter.Name, out actual);
                    step.ObjectProperty.Add(new ObjectProperty
                    {
                        Name = parameter.Name,
                        ExpectedValue = Convert.ToString(parameter.BaseValue.Value, CultureInfo.InvariantCulture),
                        Value = actual ?? string.Empty
                    });
                }
                int differ = step.ObjectProperty.OfType<ObjectProperty>().Count(p => p.ExpectedValue != p.Value);
                step.Status = differ == 0 && step.ObjectProperty.Count > 0 ? Constants.PASSED_TEXT : Constants.FAILED_TEXT;
                if (step.Status == Constants.FAILED_TEXT)
                {
                    step.Error = step.ObjectProperty.Count == 0 ? "The check has nothing to compare." : differ + " of " + step.ObjectProperty.Count + " values differ.";
                }
            }
            step.EndTime = DateTime.Now.ToString(CultureInfo.CurrentCulture);
            return step;
        }

        /// <summary>
        /// Plays each enabled test of the suite, writes the run-suite log in the suite's results
        /// folder and sets the suite's last run time and status in the property store.
        /// </summary>
        public static bool PlaySuite(string path)
        {
            RunSuite suite = new RunSuite(path);
            RunSuiteLogFile log = new RunSuiteLogFile();
            log.Properties.Start = DateTime.Now.ToString(CultureInfo.CurrentCulture);
            int total = 0, passed = 0, failed = 0, disabled = 0, notRun = 0, atCheckpoint = 0;
            foreach (TestInfo test in suite.TestFiles)
            {
                total++;
                string testPath = Path.IsPathRooted(test.TestFilePath) ? test.TestFilePath : Path.Combine(Routines.GetApplicationPath(), test.TestFilePath);
                RunSuiteLog entry = new RunSuiteLog { Name = Routines.ConvertToRelativePath(testPath) };
                if (!test.Enabled)
                {
                    disabled++;
                    entry.Status = "Disabled";
                }
                else if (!File.Exists(testPath))
                {
                    notRun++;
                    entry.Status = "Not Run";
                    entry.Error = "The test file is missing.";
                }
                else
                {
                    TaskRun run = PlayTask(testPath);
                    entry.StartTime = run.StartTime;
                    entry.EndTime = run.EndTime;
                    entry.Status = run.Status;
                    entry.Error = run.Error;
                    entry.Path = Routines.ConvertToRelativePath(run.LogPath);
                    if (run.Status == PassedStatus)
                    {
                        passed++;
                    }
                    else
                    {
                        failed++;
                        atCheckpoint += run.FailedAtCheckpoint ? 1 : 0;
                    }
                }
                log.Logs.Add(entry);
            }
            string status = failed == 0 && notRun == 0 ? PassedStatus : FailedStatus;
            log.Properties.Stop = DateTime.Now.ToString(CultureInfo.CurrentCulture);
            log.Properties.Status = status;
            log.Properties.Total = total.ToString();
            log.Properties.Passed = passed.ToString();
            log.Properties.Failed = failed.ToString();
            log.Properties.Disabled = disabled.ToString();
            log.Properties.NotRun = notRun.ToString();
            log.Properties.FailedDueToCheckpoint = atCheckpoint.ToString();
            log.Save(Path.Combine(ResultsFolder(path), RunStamp() + RunSuiteLogFileExtension));

            Property property = Property.LoadEntry(Routines.ConvertToRelativePath(path), true);
            property.LastRunTime = log.Properties.Start;
            property.Status = status;
            property.UpdateEntry();
            return status == PassedStatus;
        }
    }
}
