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
    }
}
