namespace Automation.Common
{
    /// <summary>
    /// Error codes a component hands back in place of a message.
    /// </summary>
    internal enum ErrCode
    {
        /// <summary>
        /// No log matched what a chart was asked to show.
        /// </summary>
        NoRecordInFlipper
    }
}
