namespace Automation.Common.ROI
{
    /// <summary>
    /// The effort scores that ROI log entries count: per kind of command when an executable is
    /// built, for building the executable itself, and for closing (ROI_CLOSED) and saving
    /// (ROI_SAVED) a task. A name that ends in a digit scores that digit; every other kind scores
    /// 1, as a command that the scoring does not list does.
    /// </summary>
    internal static class ROIConstant
    {
        public const int ROI_CLOSED = 1;
        public const int ROI_SAVED = 1;
        public const int ExeCreation = 1;
        public const int OCRStringRead = 1;
        public const int SendStringLow = 1;
        public const int Sendstring = 1;
        public const int HighsendString = 1;
        public const int ReadString = 1;
        public const int ReadString2 = 2;
        public const int RecoveryAdded = 1;
        public const int WebVerificationLow = 1;
        public const int FileReadWrite = 1;
        public const int FileReadWrite2 = 2;
        public const int FileRename = 1;
        public const int FileDelete2 = 2;
        public const int FileCopy1 = 1;
        public const int FileMove2 = 2;
        public const int FileCreate = 1;
        public const int HostCode = 1;
        public const int folderAvailable = 1;
        public const int recordExists = 1;
        public const int ObjectMethod = 1;
        public const int EnableDisableLow = 1;
        public const int LaunchApplication = 1;
        public const int switchWindow = 1;
        public const int CloseApplicattion = 1;
        public const int TypeIntoWindow = 1;
    }
}
