namespace Automation
{
    /// <summary>
    /// Names a task's commands use for their pictures.
    /// </summary>
    internal static class TAAUtil
    {
        /// <summary>
        /// The folder beside a task that holds its commands' pictures, one sub-folder per task.
        /// </summary>
        public const string ImageStorageFolder = "Images";
        public const string FileNameString = "FileName";
        public const string ImageReferenceString = "ImageReference";
        public const string ScreenclickID = "ScreenClick";
        public const string ImageclickID = "ImageClick";
    }
}
