using System.IO;

namespace Automation.Common
{
    /// <summary>
    /// Where a task's run logs lie. The logs of task "X.atmx" are in its results folder "X":
    /// test logs in "X/Testcases/Running/TestLogs/&lt;run&gt;result.xml", the visual log of the same
    /// run beside them in ".../VisualLogs/&lt;run&gt;visual.xml", and the expected pictures of its
    /// checks in "X/SmartFilters".
    /// </summary>
    internal static class FileExtensions
    {
        public static readonly string ProjectFilesPath = Path.DirectorySeparatorChar + "Running" + Path.DirectorySeparatorChar;
        public static readonly string ProjectTestLogPath = Path.DirectorySeparatorChar + "TestLogs" + Path.DirectorySeparatorChar;
        public static readonly string ProjectVisualLogPath = Path.DirectorySeparatorChar + "VisualLogs" + Path.DirectorySeparatorChar;
        public const string TestLogFileExtension = "result.xml";
        public const string VisualLogFileExtenstion = "visual.xml";
    }
}
