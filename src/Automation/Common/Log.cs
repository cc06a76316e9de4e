/*
 * Appends entries to a text log in the application data folder, one tab-separated line per entry:
 * timestamp, module, type, message, details and exception. Both overloads end in the five-argument
 * Write, which takes a lock so entries from concurrent threads don't interleave. Any failure,
 * including creating the folder or resolving the path, is swallowed.
 */
using System;
using System.IO;

namespace Automation.Common
{
    /// <summary>
    /// The program's error log: one line per entry in a text file in the application data
    /// folder. Writing never throws.
    /// </summary>
    internal static class Log
    {
        internal enum Modules
        {
            AAExe,
            AATM,
            AAvatarAgent,
            ANY,
            Anywhere,
            Common,
            Core,
            CREATE,
            DefaultModule,
            Editor,
            FileOperations,
            General,
            HelperClasses,
            Main,
            MainForm,
            Others,
            ReportMenu,
            Reports,
            SystemLog,
            TAConsole,
            TAMain,
            TestLogViewer,
            TestingAnywhere,
            UI,
            Unknown,
            WorkAreaSubSystem,
            mdlGoTest,
            AutoLogin,
            ANY_MODULE
        }

        internal enum LogTypes
        {
            Error,
            ERROR,
            Exception,
            EXCEPTION,
            ErrorLog,
            Info,
            Trace,
            ltError
        }

        /// <summary>
        /// Serializes appends within this process only.
        /// </summary>
        private static readonly object FileLock = new object();

        /// <summary>
        /// Recomputed on each write, so entries follow a changed application path.
        /// </summary>
        public static string LogFilePath
        {
            get { return Path.Combine(Routines.GetApplicationPath(), "ErrorLog.txt"); }
        }

        public static void Write(Modules module, LogTypes type, string message, string details, Exception exception)
        {
            try
            {
                // Enum values are written by name. A null exception leaves the last column empty,
                // so every line keeps six columns.
                string line = string.Join("\t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), module, type, message, details,
                    exception == null ? string.Empty : exception.GetType().Name + ": " + exception.Message);
                lock (FileLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                    // Replacing newlines keeps a multi-line message or stack text on its single
                    // entry line.
                    File.AppendAllText(LogFilePath, line.Replace(Environment.NewLine, " ") + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes an entry that comes with no exception.
        /// </summary>
        public static void Write(Modules module, LogTypes type, string message, string details)
        {
            // Passing null leaves the exception column empty.
            Write(module, type, message, details, null);
        }
    }
}
