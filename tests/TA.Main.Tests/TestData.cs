using Automation.Common;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;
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
            DropWaitingAnswers();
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

        /// <summary>
        /// A test whose dialog never came leaves its answer waiting on Application.Idle, where it
        /// would answer the next test's dialog: drop every answer this assembly left there.
        /// </summary>
        private static void DropWaitingAnswers()
        {
            Type xplatUI = typeof(Application).Assembly.GetType("System.Windows.Forms.XplatUI");
            object driver = xplatUI.GetField("driver", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            FieldInfo idle = driver.GetType().GetField("Idle", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            EventHandler handlers = idle == null ? null : (EventHandler)idle.GetValue(idle.IsStatic ? null : driver);
            if (handlers == null)
            {
                return;
            }
            foreach (EventHandler handler in handlers.GetInvocationList().Cast<EventHandler>().Where(h => h.Method.DeclaringType.Assembly == typeof(TestData).Assembly))
            {
                Application.Idle -= handler;
            }
        }
    }
}
