/*
 * Holds a task's settings and counters. Task writes each public property as an XML element named
 * after it and reads it back by reflection with invariant-culture conversion. Renaming, adding or
 * retyping a property therefore changes which elements a file must hold. Properties missing from a
 * file keep the defaults set here.
 */
using System;

namespace Automation.Core.TaskModel
{
    /// <summary>
    /// The settings and counters a task file keeps beside its commands.
    /// </summary>
    public class TaskProperties
    {
        public int TotalObjectUsed { get; set; }
        public int TotalMouseClicks { get; set; }
        public int TotalKeystrokes { get; set; }
        /// <summary>
        /// Task.Write overwrites this value on every save with the count of all commands, disabled
        /// ones included.
        /// </summary>
        public int TotalCommands { get; set; }
        public int TotalClicks { get; set; }
        /// <summary>
        /// Strings start as "" so a new task has no null text, and properties missing from a file
        /// stay "".
        /// </summary>
        public string Status { get; set; } = "";
        public string Schedule { get; set; } = "";
        public string RunDuration { get; set; } = "";
        /// <summary>
        /// Read back through Convert.ChangeType, so any stored number outside the Int16 range makes
        /// reading the file throw.
        /// </summary>
        public Int16 ReplaySpeedType { get; set; }
        public Int16 RepeatType { get; set; }
        public string RepeatTimes { get; set; } = "";
        public string RepeatInterval { get; set; } = "";
        public Int16 PriorityType { get; set; }
        public Int16 PlayModeType { get; set; }
        public string LastRunTime { get; set; } = "";
        public string LastModified { get; set; } = "";
        public bool IsStealthMode { get; set; }
        public bool IsRunWithSimilerWindows { get; set; }
        public bool IsRepeatOnError { get; set; }
        public bool IsNumLockOn { get; set; }
        public bool IsNotifyEMail { get; set; }
        public bool IsCapsLockOn { get; set; }
        public bool IsBlockKeystroke { get; set; }
        public string HotKey { get; set; } = "";
        public int FileSize { get; set; }
        public string Email { get; set; } = "";
        public string Description { get; set; } = "";
        public string Created { get; set; } = "";
        public int PlayBrowsers { get; set; }
        public string RepeatBrowsers { get; set; } = "";
        public string BrowserUsedInRecording { get; set; } = "";
        public string IsHybridSmartRecorder { get; set; } = "";
        public string StepPause { get; set; } = "";
        public bool IsInformationMsg { get; set; }
        public bool IsPlayBeginMsg { get; set; }
    }
}
