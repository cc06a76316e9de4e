using System;
using System.IO;
using System.Xml.Linq;

namespace Automation.Common.SystemLog
{
    /// <summary>
    /// What happened to a file, for the system log.
    /// </summary>
    internal enum SysLogSubCat
    {
        ProjCreation,
        ProjRewrite,
        Created,
        Modified,
        Delete,
        NewFolder,
        EditFolder,
        DelFolder,
        CreateExe,
        Run,
        TestRun,
        TaskLog,
        RunSuiteCreated,
        RunSuiteEdited,
        OMain
    }

    /// <summary>
    /// The kind of work an entry of the system log records.
    /// </summary>
    internal enum SysLogMainCat
    {
        Files,
        TestServices
    }

    /// <summary>
    /// Which setting of a file's properties changed, for the system log.
    /// </summary>
    internal enum PropertiesEnum
    {
        Email,
        IsSendEmail,
        Continue,
        Repeatmode,
        Repeat,
        Interval,
        ReplaySpeed,
        Description,
        ApplicationServer,
        TestAutomationSupport,
        CaptureResourceUtilisation,
        MachineSelected,
        RepeatType,
        RepeatInfinite,
        RepeatTimeOut,
        RepeatSave,
        TemplateBusyOption,
        NotificationOption,
        NotificationAddress,
        Playmode,
        RunOtherTasks,
        Notes,
        chkrepeated,
        chkrepeateduntil,
        RepeatInterval,
        onerrorRepaceSpeed,
        speedtype,
        sendEmail,
        OtherEmail,
        hotkey
    }

    /// <summary>
    /// One entry of the system log, the record of what was done to the product's files, kept
    /// as XML in the application data folder.
    /// </summary>
    internal class LogXml
    {
        public string CreatedC = " created";
        public string ModifyC = " modified";
        public string DeleteC = " deleted";
        public string RunC = " run";
        public string CommaC = ", ";
        public static string EnabledC = " enabled";
        public static string DisabledC = " disabled";

        public static string SystemLogFilePath
        {
            get { return Path.Combine(Routines.GetApplicationPath(), "SystemLog.xml"); }
        }

        public DateTime DateTime { get; private set; }

        public int SysLogSubC { get; set; }

        public string FileName { get; private set; } = "";

        /// <summary>
        /// The file's path relative to the application data folder.
        /// </summary>
        public string FileRelPath { get; private set; } = "";

        public string Comment { get; private set; } = "";

        public string MainType { get; private set; } = "";

        public string Description { get; set; } = "";

        public void SetDateTime()
        {
            DateTime = DateTime.Now;
        }

        /// <summary>
        /// Records the file and a comment; returns the file's name.
        /// </summary>
        public string SetFileNameAndPath(string filePath, string comment)
        {
            FileName = Path.GetFileName(filePath);
            FileRelPath = Routines.ConvertToRelativePath(filePath);
            Comment = comment ?? "";
            return FileName;
        }

        /// <summary>
        /// The kind of file, from its extension: a task, or any other file.
        /// </summary>
        public string SetSysLogMainType(string extension)
        {
            MainType = extension == EnvironmentVariables.EXT_TASKFILE ? "Task" : "File";
            return MainType;
        }

        public void WriteToSystemLog()
        {
            lock (typeof(LogXml))
            {
                XDocument document = File.Exists(SystemLogFilePath) ? XDocument.Load(SystemLogFilePath) : new XDocument(new XElement("SystemLog"));
                document.Root.Add(new XElement("Entry",
                    new XAttribute("DateTime", DateTime.ToString("o")), new XAttribute("MainType", MainType),
                    new XAttribute("SubCategory", (SysLogSubCat)SysLogSubC), new XAttribute("FileName", FileName),
                    new XAttribute("FileRelPath", FileRelPath), new XAttribute("Comment", Comment), new XAttribute("Description", Description ?? ""), new XAttribute("Status", Status)));
                Directory.CreateDirectory(Path.GetDirectoryName(SystemLogFilePath));
                document.Save(SystemLogFilePath);
            }
        }

        /// <summary>
        /// The kind of work the entry records (a SysLogMainCat).
        /// </summary>
        public int SysLogMainC { get; set; }

        /// <summary>
        /// The outcome of the run the entry records (the run's result code).
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// The texts of the properties panel's entries: a setting's name, then its new value.
        /// </summary>
        public string PlayModeTypeC = "Play mode set to ";
        public string RunOtherWindC = "Run with similar windows";
        public string DescriptionC = "Description changed";
        public string RepeatDoNotC = "Repeat set to do not repeat";
        public string RepeatTimeC = "Repeat set to ";
        public string RepeatUntilC = "Repeat set to until stopped";
        public string RepeatIntervalC = "Time between repetitions set to ";
        public string RepeatOnErrorC = "Continue on error";
        public string RunSpeedC = "Run speed set to ";
        public string EmailNotifyC = "E-mail notification";
        public string EmailAddressC = "Notification e-mail address set to ";
        public string RemovePasswordC = "Password removed";
        public string PsswordChangedC = "Password changed";
        public string PasswordProtectC = "Password protected";
        public string HotkeyRemovedC = "Hotkey removed";
        public string HotkeyC = " to the task";
        public string BrowserTypeC = "Browser type";
        public static string PlayC = "play";
        public static string PauseC = "pause";
        public static string StopC = "stop";
        public static string TimeTypeC = " time(s)";
        public static string TimeC = "for ";
        public static string AndC = " (hours:minutes:seconds)";
        public static string NormalC = "normal";
        public static string SlowMoC = "slow";
        public static string VerySlowC = "very slow";
    }
}
