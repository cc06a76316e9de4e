namespace TA.Main
{
    /// <summary>
    /// Fixed names of the main program: the recorder's command group and names, and the texts
    /// of its variable checks.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// The group of the commands the SMART recorder records.
        /// </summary>
        public const string TA_MAIN_ON_RECORDER_INPUT = "SMART Recorder";
        /// <summary>
        /// An action on a recorded object.
        /// </summary>
        public const string TA_MAIN_SM_OBJ_UPDATE = "Object Action";
        /// <summary>
        /// The step that waits for the recorded object (found by its criteria) to be there.
        /// </summary>
        public const string TA_MAIN_OPEN_BROWSER_COMMAND = "Wait For Object";
        /// <summary>
        /// The recorder's object-status system variable, lower case as names are compared.
        /// </summary>
        public const string TA_MAIN_SM_OBJ_STATUS_VAR_NAME = "$objectstatus$";
        public const string TA_MAIN_SM_SYS_VAR_MSG = "This name is taken by a system variable (";
        public const string TA_MAIN_CLOSE_BRACE = ")";
        /// <summary>
        /// The entries a sub-table variable starts with.
        /// </summary>
        public const string TA_MAIN_SM_OBJ_ROW_COUNT = "RowCount";
        public const string TA_MAIN_SM_OBJ_COLUMN_COUNT = "ColumnCount";
        public const string TA_MAIN_SM_OBJ_HEADER_TEXT = "HeaderText";
    }
}
