using Automation.Common;

namespace Automation.ObjectModel
{
    /// <summary>
    /// What can be done to a recorded object. The recorder panel collects each action's inputs
    /// under its CamelCase name and the executor reads them under the UPPER name, so each UPPER
    /// name that takes inputs is the same member as the panel action that collects them.
    /// </summary>
    public enum AAOABObjectAction
    {
        [StringValue("Click")] click,
        [StringValue("Left Click")] LeftClick,
        [StringValue("Left Button Click")] LEFT_CLICK,
        [StringValue("Right Click")] RightClick,
        [StringValue("Double Click")] DoubleClick,
        [StringValue("Mouse Click")] MOUSE_CLICK,
        [StringValue("Click Link")] CLICK_LINK,
        [StringValue("Click Offset")] ClickOffset,
        [StringValue("Double Click Offset")] DoubleClickOffSet,
        [StringValue("Select Item")] SELECT_ITEM,
        [StringValue("Unselect Item")] UNSELECT_ITEM,
        [StringValue("Check")] Check,
        [StringValue("Uncheck")] UnCheck,
        [StringValue("Set Checkbox")] SetCheckbox,
        [StringValue("Get Property")] GetProperty,
        [StringValue("Get Table Cell Value")] GetTableCellValue,
        [StringValue("Get Grid Cell Value")] GetGridCellValue,
        [StringValue("Get Grid Cell Dropdown Values")] GetGridCellDropdownValues,
        [StringValue("Get Grid Column Header Values")] GetGridColumnHeaderValues,
        [StringValue("Get All Grid Rows Matching Cell")] GetAllGridRowsMatchingCell,
        [StringValue("Get Grid Cell Coordinates")] GetGridCellCoordinates,
        [StringValue("Get Grid Cell Text")] GetGridCellText,
        [StringValue("Get Grid Column Header Text")] GetGridColumnHeaderText,
        [StringValue("Set Grid Cell Value")] SetGridCellValue,
        [StringValue("Set Grid Cell Value By Coordinates")] SetGridCellValueCoordinate,
        // Text and delay
        [StringValue("Set Text")] SetText,
        [StringValue("Set Text")] RIGHT_CLICK = SetText,
        [StringValue("Append Text")] AppendText,
        [StringValue("Append Text")] DOUBLE_CLICK = AppendText,
        // Value
        [StringValue("Set Value")] GetTextValue,
        [StringValue("Set Value")] SET_VALUE = GetTextValue,
        // Index
        [StringValue("Get Item")] GetAttribute,
        [StringValue("Get Item")] GET_ITEM = GetAttribute,
        // Row, column and value
        [StringValue("Set Cell Value")] SetTableCellValue,
        [StringValue("Set Cell Value")] GET_CELL = SetTableCellValue,
        // Text to find and text to fill in
        [StringValue("Find And Fill Text")] FillPagePart,
        [StringValue("Find And Fill Text")] CONFIRM_PROPERTY = FillPagePart,
        // CSV file
        [StringValue("Write To CSV")] GetPageInfo,
        [StringValue("Write To CSV")] WRITE_TO_CSV = GetPageInfo,
        // Date range
        [StringValue("Is Within Date")] GetDate,
        [StringValue("Is Within Date")] IS_WITHIN_DATE = GetDate,
        // Property value
        [StringValue("Get Property Value")] GetTableSize,
        [StringValue("Get Property Value")] GET_PROPERTY_VALUE = GetTableSize,
        [StringValue("Confirm Property Value")] SetDate,
        [StringValue("Confirm Property Value")] CONFIRM_PROPERTY_VALUE = SetDate,
        [StringValue("Input To Secure Text Field")] GetTableCellCoordinates,
        [StringValue("Input To Secure Text Field")] INPUT_TO_SECURE_TEXTFIELD = GetTableCellCoordinates,
        [StringValue("Input To Table Cell")] PerformParametrizedAction,
        [StringValue("Input To Table Cell")] INPUT_TO_TABLE_CELL = PerformParametrizedAction
    }

    /// <summary>
    /// The role of a recorded object, as the accessibility layer of its technology names it.
    /// </summary>
    public enum AAOABObjectType
    {
        Window,
        Client,
        PushButton,
        PUSHBUTTON,
        PushButtonMenu,
        Button,
        SalesHeader,
        SalesLine,
        Radio_Button,
        CheckBox,
        CheckBoxMenuItem,
        Link,
        ListItem,
        LIST_ITEM,
        WPFListItem,
        WPFListViewItem,
        List,
        Tree,
        Calendar,
        Tab,
        ComboBox,
        AAECOMBOBOX,
        SubCell,
        Spinner,
        Table,
        TABLE,
        HTMLTABLE,
        DATAGRID,
        SubTable,
        Slider,
        ScrollBar,
        ScrollPane,
        TextField,
        PasswordField,
        TextArea,
        AAEWARDTEXTFIELD,
        WARDTEXTFIELD,
        AAESEARCHFIELD,
        AAESLIDERTEXTFIELD,
        AAEDATETIMEINPUT,
        StatusBar,
        AAESTATUSBAR,
        Text,
        AAEDBFIELDTEXT,
        AAEDBFIELDFORMATTEDTEXT,
        MS_ACCESS_RECORD,
        MS_ACCESS_FIELD,
        MS_ACCESS_COMBOBOX
    }

    /// <summary>
    /// The user-interface technology an object belongs to.
    /// </summary>
    public enum AAOABTechnologyType
    {
        WINFORM,
        WPF,
        HTML,
        HTML_BROWSER,
        JAVA,
        Java,
        MICROSOFT_EXCELL,
        SAPGUI,
        AndroidMobile,
        Environment,
        EnvironmentBrowser
    }

    /// <summary>
    /// The kind of application an object lives in.
    /// </summary>
    public enum AAOABApplicationType
    {
        NET_APPLICATION,
        WEB
    }

    /// <summary>
    /// Property names with a meaning of their own.
    /// </summary>
    public enum AAOABObjectPropertyName
    {
        [StringValue("HTML ID")] HTMLID,
        [StringValue("HTML Name")] HTMLName,
        [StringValue("Object ID")] ObjectId
    }

    /// <summary>
    /// Why an action on an object failed.
    /// </summary>
    public enum AAOABErrorCode
    {
        None,
        /// <summary>
        /// The object the model describes is no longer there.
        /// </summary>
        InvalidModel,
        /// <summary>
        /// The object is there but the action cannot be done on it.
        /// </summary>
        ActionFailed
    }
}
