/*
 * Holds what the recorder panel shows about the last captured object and turns it into a recorded
 * command. A capture fills AAObjNode and the other fields, GetPropertyDetails rebuilds
 * PropertyInfoTable from the object's properties, and UpdateUI raises OnUpdateUI so the panel can
 * redraw. GetActionList gives the panel the action texts offered for the object's type and
 * technology. SaveCommand then copies the fields, the chosen action, the inputs that are set and
 * every row of the property table into MyCommand, so MyCommand must be set before it is called.
 * NewPropertyTable and the TableColumn casts in SaveCommand share one column order.
 */
using Automation;
using Automation.Common;
using Automation.Core.TaskModel.CommandModel;
using Automation.ObjectModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace TA.SMARTRecording
{
    /// <summary>
    /// The state of the object the SMART recorder captured last, which the recorder panel shows
    /// and edits: the object, its picture, type and technology, its property table, the chosen
    /// action and that action's inputs. SaveCommand writes it all into MyCommand.
    /// </summary>
    public class SMARTRecorderBase
    {
        /// <summary>
        /// The handler type of OnUpdateUI takes no arguments, so a handler reads the current object
        /// from this recorder's properties.
        /// </summary>
        public delegate void UpdateUIDelegate();

        /// <summary>
        /// Where a command's object description came from.
        /// </summary>
        public enum CommandSourceType
        {
            Semantic,
            viaUIAutomation
        }

        public enum PlayMode
        {
            Seq
        }

        public enum SMARTRecorderCommandGroup
        {
            AA
        }

        /// <summary>
        /// The columns of the property table, in this order: whether the property is a search
        /// criterion, its name, value, comparison, and whether its value comes from a variable.
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// Each member's int value is the column index SaveCommand reads with row[(int)...],
            /// and its name is the column name NewPropertyTable gives, so these members must stay
            /// in the order the columns are added there.
            /// </summary>
            Enabled,
            Property,
            Value,
            Comparison,
            Parameterize,
            eCriteria
        }

        /// <summary>
        /// What a checkbox action sets; named as the actions are.
        /// </summary>
        public enum CheckBoxStatus
        {
            /// <summary>
            /// SaveCommand writes StatusToSet by its member name, and only when the chosen action
            /// is one of these three checkbox actions.
            /// </summary>
            Check,
            UnCheck,
            SetCheckbox
        }

        /// <summary>
        /// How a property's value is compared when the object is looked for.
        /// </summary>
        public const string DefaultComparison = "Equals";

        /// <summary>
        /// Raised when a new object was captured and the panel should show it.
        /// </summary>
        public event UpdateUIDelegate OnUpdateUI;

        /// <summary>
        /// Wait starts at "0", and PropertyInfoTable starts with its five columns and no rows, so
        /// SaveCommand can walk the table even before any object is captured.
        /// </summary>
        public SMARTRecorderBase()
        {
            Wait = "0";
            PropertyInfoTable = NewPropertyTable();
        }

        /// <summary>
        /// GetPropertyDetails and SaveCommand treat a null node, or a node whose objNode is null,
        /// as no object: the table gets no rows and ObjectName is written empty.
        /// </summary>
        public AAObjectNode AAObjNode { get; set; }

        /// <summary>
        /// The command being recorded.
        /// </summary>
        public ICommand MyCommand { get; set; }

        /// <summary>
        /// GetPropertyDetails replaces the whole table instead of changing its rows, so a reference
        /// kept to the old table stops following the captured object.
        /// </summary>
        public DataTable PropertyInfoTable { get; set; }

        /// <summary>
        /// SaveCommand writes the action as its display text through StringEnum, and the action
        /// also decides whether StatusToSet is written.
        /// </summary>
        public AAOABObjectAction SelectedAction { get; set; }

        /// <summary>
        /// When this is not null, SaveCommand turns on AllowSnap and keeps the picture with the
        /// command.
        /// </summary>
        public Image ImageFile { get; set; }

        /// <summary>
        /// The object's role, as the name of an AAOABObjectType member.
        /// </summary>
        public string ObjectType { get; set; }

        /// <summary>
        /// In GetActionList the two HTML technologies add CONFIRM_PROPERTY and WRITE_TO_CSV;
        /// SaveCommand writes the technology by its member name.
        /// </summary>
        public AAOABTechnologyType Technology { get; set; }

        public string WindowTitle { get; set; }

        public string AvatarId { get; set; }

        /// <summary>
        /// The saved picture is named from this id, with slashes turned into underscores and .jpg
        /// appended, so "form/ok" gives "form_ok.jpg"; "object" is used when the id is null.
        /// </summary>
        public string ObjectId { get; set; }

        /// <summary>
        /// Milliseconds to wait before the action.
        /// </summary>
        public string Wait { get; set; }

        /// <summary>
        /// The inputs from here to Percentage are kept as the panel enters them; SaveCommand writes
        /// each one under its own name only when it is neither null nor empty, and an unset input
        /// is not written at all.
        /// </summary>
        public string TextValue { get; set; }
        public string Delay { get; set; }
        public string Index { get; set; }
        public string Row { get; set; }
        public string Column { get; set; }
        public string FindText { get; set; }
        public string CsvPath { get; set; }
        public string PropertyValue { get; set; }
        public string PropertyName { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string AssignToVariable { get; set; }
        public string Percentage { get; set; }
        /// <summary>
        /// Written only for the Check, UnCheck and SetCheckbox actions.
        /// </summary>
        public CheckBoxStatus StatusToSet { get; set; }

        /// <summary>
        /// SaveCommand writes these three by their member names.
        /// </summary>
        public CommandSourceType CommandSource { get; set; }
        public PlayMode PlayModeType { get; set; }
        public SMARTRecorderCommandGroup SMARTRecGroup { get; set; }

        /// <summary>
        /// The object's picture area within its window, when the user captured one.
        /// </summary>
        public int RectLeft { get; set; }
        /// <summary>
        /// ImageArea is written only when RectWidth and RectHeight are both above zero, as
        /// "left,top,width,height"; a rectangle of 10, 20, 300, 40 gives "10,20,300,40".
        /// </summary>
        public int RectTop { get; set; }
        public int RectWidth { get; set; }
        public int RectHeight { get; set; }

        /// <summary>
        /// Tells the panel to show the current object.
        /// </summary>
        public void UpdateUI()
        {
            // Invoking the event with no handler attached would throw, so it is raised only when a
            // handler is attached.
            if (OnUpdateUI != null)
            {
                OnUpdateUI();
            }
        }

        /// <summary>
        /// Builds the property table from the current object's properties: none is a search
        /// criterion or parameterized yet, and each is compared for equality.
        /// </summary>
        public void GetPropertyDetails()
        {
            // A fresh table is filled and swapped in at the end, so rows from an earlier object
            // never remain, and with no object the panel gets the columns and no rows.
            DataTable table = NewPropertyTable();
            if (AAObjNode != null && AAObjNode.objNode != null)
            {
                foreach (AAOABObjectProperty property in AAObjNode.objNode.Properties)
                {
                    // Values go in column order Enabled, Property, Value, Comparison,
                    // Parameterize.
                    table.Rows.Add(false, property.Name, property.Value, DefaultComparison, false);
                }
            }
            PropertyInfoTable = table;
        }

        /// <summary>
        /// The actions (their display texts) an object of this type and technology offers.
        /// </summary>
        public List<string> GetActionList(string objectType, AAOABTechnologyType technology)
        {
            // objectType must match an AAOABObjectType member name exactly, case included;
            // Enum.Parse throws for null, empty or unknown text.
            AAOABObjectType type = (AAOABObjectType)Enum.Parse(typeof(AAOABObjectType), objectType);
            // Every type starts with these three click actions, so the list is never empty.
            List<AAOABObjectAction> actions = new List<AAOABObjectAction> { AAOABObjectAction.click, AAOABObjectAction.LeftClick, AAOABObjectAction.RightClick };
            // Each case appends the actions of its group of types; any type that no case names
            // falls to default and gets DoubleClick and MOUSE_CLICK.
            switch (type)
            {
                case AAOABObjectType.Link:
                    actions.Add(AAOABObjectAction.CLICK_LINK);
                    break;
                case AAOABObjectType.Radio_Button:
                    actions.Add(AAOABObjectAction.LEFT_CLICK);
                    break;
                case AAOABObjectType.CheckBox:
                case AAOABObjectType.CheckBoxMenuItem:
                    actions.AddRange(new[] { AAOABObjectAction.Check, AAOABObjectAction.UnCheck, AAOABObjectAction.SetCheckbox });
                    break;
                case AAOABObjectType.TextField:
                case AAOABObjectType.PasswordField:
                case AAOABObjectType.TextArea:
                case AAOABObjectType.AAEWARDTEXTFIELD:
                case AAOABObjectType.WARDTEXTFIELD:
                case AAOABObjectType.AAESEARCHFIELD:
                case AAOABObjectType.AAESLIDERTEXTFIELD:
                case AAOABObjectType.AAEDATETIMEINPUT:
                    actions.AddRange(new[] { AAOABObjectAction.SET_VALUE, AAOABObjectAction.SetText, AAOABObjectAction.AppendText,
                        AAOABObjectAction.GET_PROPERTY_VALUE, AAOABObjectAction.CONFIRM_PROPERTY_VALUE, AAOABObjectAction.INPUT_TO_SECURE_TEXTFIELD });
                    break;
                case AAOABObjectType.ComboBox:
                case AAOABObjectType.AAECOMBOBOX:
                case AAOABObjectType.SubCell:
                case AAOABObjectType.Spinner:
                    actions.AddRange(new[] { AAOABObjectAction.SET_VALUE, AAOABObjectAction.SetText, AAOABObjectAction.GET_ITEM });
                    break;
                case AAOABObjectType.List:
                case AAOABObjectType.Tree:
                    actions.AddRange(new[] { AAOABObjectAction.SET_VALUE, AAOABObjectAction.GET_ITEM, AAOABObjectAction.SELECT_ITEM, AAOABObjectAction.UNSELECT_ITEM });
                    break;
                case AAOABObjectType.ListItem:
                case AAOABObjectType.LIST_ITEM:
                case AAOABObjectType.WPFListItem:
                case AAOABObjectType.WPFListViewItem:
                    actions.AddRange(new[] { AAOABObjectAction.SELECT_ITEM, AAOABObjectAction.UNSELECT_ITEM });
                    break;
                case AAOABObjectType.Table:
                case AAOABObjectType.TABLE:
                case AAOABObjectType.HTMLTABLE:
                case AAOABObjectType.DATAGRID:
                case AAOABObjectType.SubTable:
                    actions.AddRange(new[] { AAOABObjectAction.SET_VALUE, AAOABObjectAction.GET_CELL, AAOABObjectAction.INPUT_TO_TABLE_CELL,
                        AAOABObjectAction.GetTableCellValue, AAOABObjectAction.GetGridCellValue, AAOABObjectAction.SetGridCellValue });
                    break;
                case AAOABObjectType.Slider:
                case AAOABObjectType.ScrollBar:
                    actions.Add(AAOABObjectAction.SET_VALUE);
                    break;
                case AAOABObjectType.Calendar:
                    actions.Add(AAOABObjectAction.IS_WITHIN_DATE);
                    break;
                case AAOABObjectType.Text:
                case AAOABObjectType.AAEDBFIELDTEXT:
                case AAOABObjectType.AAEDBFIELDFORMATTEDTEXT:
                case AAOABObjectType.StatusBar:
                case AAOABObjectType.AAESTATUSBAR:
                case AAOABObjectType.ScrollPane:
                    actions.AddRange(new[] { AAOABObjectAction.GET_PROPERTY_VALUE, AAOABObjectAction.CONFIRM_PROPERTY_VALUE });
                    break;
                default:
                    actions.AddRange(new[] { AAOABObjectAction.DoubleClick, AAOABObjectAction.MOUSE_CLICK });
                    break;
            }
            if (technology == AAOABTechnologyType.HTML || technology == AAOABTechnologyType.HTML_BROWSER)
            {
                actions.AddRange(new[] { AAOABObjectAction.CONFIRM_PROPERTY, AAOABObjectAction.WRITE_TO_CSV });
            }
            // GetProperty is added last, whatever the type and technology.
            actions.Add(AAOABObjectAction.GetProperty);
            // Actions become their display texts, and Distinct drops repeated texts while keeping
            // the first of each in place; a TextField under HTML gives 12 entries before Distinct:
            // three clicks, six text actions, CONFIRM_PROPERTY, WRITE_TO_CSV and GetProperty.
            return actions.Select(a => StringEnum.GetStringValue(a)).Distinct().ToList();
        }

        /// <summary>
        /// Writes the object, its search criteria, the action and its inputs into MyCommand; its
        /// picture is kept with the command as FileName.
        /// </summary>
        public void SaveCommand()
        {
            // MyCommand must already be set, because every parameter is written into it; the
            // method returns nothing.
            ICommand command = MyCommand;
            command.SetParameter("CommandSource", CommandSource.ToString());
            command.SetParameter("PlayMode", PlayModeType.ToString());
            command.SetParameter("CommandGroup", SMARTRecGroup.ToString());
            command.SetParameter("ObjectType", ObjectType);
            command.SetParameter("Technology", Technology.ToString());
            command.SetParameter("WindowTitle", WindowTitle);
            command.SetParameter("AvatarId", AvatarId);
            command.SetParameter("ObjectId", ObjectId);
            // ObjectName is written empty, not null, when no object is captured.
            command.SetParameter("ObjectName", AAObjNode == null || AAObjNode.objNode == null ? string.Empty : AAObjNode.objNode.Name);
            command.SetParameter("Action", StringEnum.GetStringValue(SelectedAction));
            command.SetParameter("Wait", Wait);
            // Names and values alternate: each even index holds a parameter name and the next
            // index holds that input's value, so a pair must be added or removed together.
            string[] inputs = { "TextValue", TextValue, "Delay", Delay, "Index", Index, "Row", Row, "Column", Column, "FindText", FindText,
                "CsvPath", CsvPath, "PropertyName", PropertyName, "PropertyValue", PropertyValue, "FromDate", FromDate, "ToDate", ToDate,
                "AssignToVariable", AssignToVariable, "Percentage", Percentage };
            // The loop steps by two; at i = 2 it writes "Delay" with Delay's value when Delay is
            // set.
            for (int i = 0; i < inputs.Length; i += 2)
            {
                if (!string.IsNullOrEmpty(inputs[i + 1]))
                {
                    command.SetParameter(inputs[i], inputs[i + 1]);
                }
            }
            if (SelectedAction == AAOABObjectAction.Check || SelectedAction == AAOABObjectAction.UnCheck || SelectedAction == AAOABObjectAction.SetCheckbox)
            {
                command.SetParameter("StatusToSet", StatusToSet.ToString());
            }
            if (RectWidth > 0 && RectHeight > 0)
            {
                command.SetParameter("ImageArea", string.Join(",", RectLeft, RectTop, RectWidth, RectHeight));
            }
            // Criteria collects "name comparison" for each row ticked Enabled, and Parameterized
            // collects the names ticked Parameterize; both are joined with semicolons, so a table
            // with no ticks writes two empty strings.
            List<string> criteria = new List<string>();
            List<string> parameterized = new List<string>();
            foreach (DataRow row in PropertyInfoTable.Rows)
            {
                string name = row[(int)TableColumn.Property].ToString();
                // Every row's value is written as Property.<name>, ticked or not; a row Name/OK
                // writes Property.Name = OK.
                command.SetParameter("Property." + name, row[(int)TableColumn.Value].ToString());
                // Convert.ToBoolean throws on a DBNull cell, so any row added to the table must
                // fill Enabled and Parameterize.
                if (Convert.ToBoolean(row[(int)TableColumn.Enabled]))
                {
                    criteria.Add(name + " " + row[(int)TableColumn.Comparison]);
                }
                if (Convert.ToBoolean(row[(int)TableColumn.Parameterize]))
                {
                    parameterized.Add(name);
                }
            }
            command.SetParameter("Criteria", string.Join(";", criteria));
            command.SetParameter("Parameterized", string.Join(";", parameterized));
            // AllowSnap and the picture parameters are set only when a picture was captured.
            if (ImageFile != null)
            {
                command.AllowSnap = true;
                command.SetParameter(TAAUtil.FileNameString, (ObjectId ?? "object").Replace('/', '_') + ".jpg");
                command.SetParameter(TAAUtil.FileNameString, ImageFile);
            }
        }

        /// <summary>
        /// Creates the five typed columns whose indexes TableColumn's first five members give;
        /// Enabled and Parameterize are bool, so SaveCommand can read them with Convert.ToBoolean.
        /// </summary>
        private static DataTable NewPropertyTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add(TableColumn.Enabled.ToString(), typeof(bool));
            table.Columns.Add(TableColumn.Property.ToString(), typeof(string));
            table.Columns.Add(TableColumn.Value.ToString(), typeof(string));
            table.Columns.Add(TableColumn.Comparison.ToString(), typeof(string));
            table.Columns.Add(TableColumn.Parameterize.ToString(), typeof(bool));
            return table;
        }
    }
}
