namespace Automation.Common
{
    /// <summary>
    /// What the program knows of the Java side of a task.
    /// </summary>
    internal static class JavaAPI
    {
        /// <summary>
        /// Set while an executable is built from a task with an Android recording, whose player
        /// then needs the Java bridge.
        /// </summary>
        public static bool IsJavaCreateExe;

        /// <summary>
        /// Whether the Java programs the bridge talks to run as 64-bit processes.
        /// </summary>
        public static bool IsJava64BitFlag
        {
            get { return System.Environment.Is64BitOperatingSystem; }
        }
    }
}
