using Automation.Common;
using Microsoft.Win32;
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TA.Main.Tests
{
    /// <summary>
    /// Points the application data folder at a new temporary folder for one test, through the
    /// program's own setting, and puts the old setting back afterwards.
    /// </summary>
    public class TestData : IDisposable
    {
        private readonly object oldPath;

        public string AppPath { get; }

        public TestData()
        {
            AppPath = Path.Combine(Path.GetTempPath(), "ta-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(AppPath);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Routines.RegistryKeyPath))
            {
                oldPath = key.GetValue(Routines.ApplicationPathValue);
            }
            ApplicationPathMethods.NewApplicationPath = AppPath;
            Assert.Equal(string.Empty, new ApplicationPathMethods().UpdateRegistry(false));
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Routines.RegistryKeyPath))
            {
                if (oldPath == null)
                {
                    key.DeleteValue(Routines.ApplicationPathValue, false);
                }
                else
                {
                    key.SetValue(Routines.ApplicationPathValue, oldPath);
                }
            }
            try
            {
                Directory.Delete(AppPath, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
