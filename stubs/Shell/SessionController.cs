// Stand-in for the Windows session services the auto-login runs use (logging the session off or
// locking it after a task, and reporting the session's state to the auto-login service). Nothing
// can log a session off here: each call records what it would do in the program's log.
using Automation.Common;

namespace SessionServices
{
    internal static class SessionController
    {
        /// <summary>
        /// What logOffOrLocked asks for: 1 log off, 2 lock.
        /// </summary>
        private static string ActionOf(int logOffOrLocked)
        {
            return logOffOrLocked == 1 ? "log off" : logOffOrLocked == 2 ? "lock" : "leave";
        }

        public static void AddSessionReport(string taskPath, int logOffOrLocked)
        {
            Log.Write(Log.Modules.AutoLogin, Log.LogTypes.Info, "Session report", "After " + taskPath + ": " + ActionOf(logOffOrLocked) + " the session", null);
        }

        public static void AddStateReport(int logOffOrLocked)
        {
            Log.Write(Log.Modules.AutoLogin, Log.LogTypes.Info, "Session state", ActionOf(logOffOrLocked) + " the session", null);
        }

        public static void CallLogOff(string taskPath, int logOffOrLocked)
        {
            Log.Write(Log.Modules.AutoLogin, Log.LogTypes.Info, "Log off", "After " + taskPath + ": " + ActionOf(logOffOrLocked) + " the session (not possible here)", null);
        }

        public static void CallLogOff(int logOffOrLocked)
        {
            Log.Write(Log.Modules.AutoLogin, Log.LogTypes.Info, "Log off", ActionOf(logOffOrLocked) + " the session (not possible here)", null);
        }
    }
}
