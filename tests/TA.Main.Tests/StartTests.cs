/*
 * Starts the built program under Mono with its home and XDG folders pointed into a test folder,
 * then checks what a first start leaves there. The first start keeps running. The test waits for
 * its Instance.port file, then checks the data folder's structure and settings files. A second
 * start must exit on its own with code 0. The whole data folder is compared file by file before
 * and after that second start, and the first process is killed at the end whatever the outcome.
 */
using Automation.Common;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace TA.Main.Tests
{
    public class StartTests : IDisposable
    {
        private readonly TestData data = new TestData();

        public void Dispose()
        {
            data.Dispose();
        }

        private static Process Launch(string home)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\"")
            {
                UseShellExecute = false
            };
            // HOME and the XDG variables send the folders the program derives from them into the
            // test's home, so a fresh start finds nothing from earlier runs.
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(home, ".local", "share");
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables.Remove("MONO_REGISTRY_PATH");
            return Process.Start(start);
        }

        /// <summary>
        /// A start that ends by itself (it hands its command line to the running program).
        /// </summary>
        private static void StartProgram(string home)
        {
            using (Process process = Launch(home))
            {
                // Sixty seconds at most: a second start that stays running fails here instead of
                // hanging the test.
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
            }
        }

        [Fact]
        public void StartOnAFreshHomeCreatesTheDataFolderAndASecondStartChangesNothing()
        {
            string home = Path.Combine(data.AppPath, "home");
            Directory.CreateDirectory(home);
            using (Process running = Launch(home))
            {
                try
                {
                    // The start runs on with its main window, listening for later starts.
                    DateTime end = DateTime.Now.AddSeconds(60);
                    // Polls every 200 ms for up to 60 s; if the file never appears, the loop still
                    // ends and the checks below decide the outcome.
                    while (!Directory.GetFiles(home, "Instance.port", SearchOption.AllDirectories).Any() && DateTime.Now < end)
                    {
                        System.Threading.Thread.Sleep(200);
                    }
                    System.Threading.Thread.Sleep(3000);
                    CheckDataFolderAndSecondStart(home);
                }
                finally
                {
                    // Runs even when a check fails, so the first start never outlives the test.
                    running.Kill();
                    running.WaitForExit(10000);
                }
            }
        }

        private static void CheckDataFolderAndSecondStart(string home)
        {
            // Single throws unless exactly one folder without a leading dot sits in home, and that
            // folder is taken as the data folder.
            string appPath = Directory.GetDirectories(home).Single(d => !Path.GetFileName(d).StartsWith("."));
            string product = Routines.GetProductName(false);
            foreach (string folder in Routines.GetDirectoryStructure())
            {
                Assert.True(Directory.Exists(Path.Combine(appPath, folder)), folder);
            }
            Assert.Contains("<ColumnsDisplayed>", File.ReadAllText(Path.Combine(appPath, "Settings.xml")));
            string configuration = Path.Combine(appPath, "AAConfiguration.xml");
            Assert.True(File.Exists(configuration));

            var before = Directory.GetFiles(appPath, "*", SearchOption.AllDirectories).ToDictionary(f => f, File.ReadAllText);
            StartProgram(home);
            var after = Directory.GetFiles(appPath, "*", SearchOption.AllDirectories).ToDictionary(f => f, File.ReadAllText);
            // Dictionary equality compares each path and its text, so any added, removed or
            // rewritten file fails.
            Assert.Equal(before, after);
        }
    }
}
