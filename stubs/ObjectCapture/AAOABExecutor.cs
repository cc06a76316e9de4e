// Stand-in for the UI-automation player that performs one action on a recorded object in
// another program's window. It finds the object by the
// window handle it was recorded in and its object id, among this program's own windows, and
// performs the action on that control where it can: clicks, checks, text and values, items,
// and reading or confirming a property.
using Automation.Common;
using Automation.ObjectModel;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Automation.ObjectAccessibility
{
    internal class AAOABExecutor
    {
        public bool IsJava64BitFlag { get; set; }

        /// <summary>
        /// The folder of the scripts the web actions run.
        /// </summary>
        public string JavaScriptFile { get; set; }

        public AAOABResult Execute(AAObjectNode node, AAOABObjectAction action, string input, string input1, IntPtr windowHandle)
        {
            Control control = Find(node, windowHandle);
            if (control == null || control.IsDisposed)
            {
                return new AAOABResult(false, AAOABErrorCode.InvalidModel);
            }
            try
            {
                return new AAOABResult(Perform(control, node, action, input, input1), AAOABErrorCode.ActionFailed);
            }
            catch (Exception)
            {
                return new AAOABResult(false, AAOABErrorCode.ActionFailed);
            }
        }

        private static Control Find(AAObjectNode node, IntPtr windowHandle)
        {
            if (node == null || node.objNode == null)
            {
                return null;
            }
            Control window = Control.FromHandle(windowHandle);
            int index = node.objNode.Properties.IndexOf(new AAOABObjectProperty(StringEnum.GetStringValue(AAOABObjectPropertyName.ObjectId), string.Empty));
            if (window == null || index < 0)
            {
                return null;
            }
            string[] path = node.objNode.Properties[index].Value.Split('/');
            Control control = window;
            for (int i = 1; i < path.Length && control != null; i++)
            {
                int place;
                control = !path[i].StartsWith("#") ? control.Controls[path[i]]
                    : int.TryParse(path[i].Substring(1), out place) && place < control.Controls.Count ? control.Controls[place] : null;
            }
            return control;
        }

        private static bool Perform(Control control, AAObjectNode node, AAOABObjectAction action, string input, string input1)
        {
            switch (action)
            {
                case AAOABObjectAction.click:
                case AAOABObjectAction.LeftClick:
                case AAOABObjectAction.LEFT_CLICK:
                case AAOABObjectAction.MOUSE_CLICK:
                case AAOABObjectAction.CLICK_LINK:
                case AAOABObjectAction.ClickOffset:
                    Invoke(control, "OnClick", EventArgs.Empty);
                    return true;
                case AAOABObjectAction.DoubleClick:
                case AAOABObjectAction.DoubleClickOffSet:
                    Invoke(control, "OnDoubleClick", EventArgs.Empty);
                    return true;
                case AAOABObjectAction.RightClick:
                    if (control.ContextMenuStrip != null)
                    {
                        control.ContextMenuStrip.Show(control, 0, 0);
                    }
                    return true;
                case AAOABObjectAction.Check:
                case AAOABObjectAction.UnCheck:
                case AAOABObjectAction.SetCheckbox:
                    CheckBox check = control as CheckBox;
                    if (check == null)
                    {
                        return false;
                    }
                    check.Checked = action == AAOABObjectAction.Check || (action == AAOABObjectAction.SetCheckbox && !check.Checked);
                    return true;
                case AAOABObjectAction.SetText:
                    control.Text = input;
                    return true;
                case AAOABObjectAction.AppendText:
                    control.Text += input;
                    return true;
                case AAOABObjectAction.SET_VALUE:
                case AAOABObjectAction.SELECT_ITEM:
                    return SetValue(control, action == AAOABObjectAction.SELECT_ITEM && node.objItem != null ? node.objItem.Value : input);
                case AAOABObjectAction.UNSELECT_ITEM:
                    ListControl list = control as ListControl;
                    if (list == null)
                    {
                        return false;
                    }
                    list.SelectedIndex = -1;
                    return true;
                case AAOABObjectAction.GET_ITEM:
                    int index;
                    ListBox listBox = control as ListBox;
                    ComboBox comboBox = control as ComboBox;
                    int count = listBox != null ? listBox.Items.Count : comboBox != null ? comboBox.Items.Count : 0;
                    return int.TryParse(input, out index) && index >= 0 && index < count;
                case AAOABObjectAction.GetProperty:
                case AAOABObjectAction.GET_PROPERTY_VALUE:
                    return string.IsNullOrEmpty(input) || control.GetType().GetProperty(input, BindingFlags.Public | BindingFlags.Instance) != null;
                case AAOABObjectAction.CONFIRM_PROPERTY_VALUE:
                    return control.Text == input;
                default:
                    return false;
            }
        }

        private static bool SetValue(Control control, string value)
        {
            ListBox listBox = control as ListBox;
            ComboBox comboBox = control as ComboBox;
            int index = listBox != null ? listBox.FindStringExact(value) : comboBox != null ? comboBox.FindStringExact(value) : -2;
            if (index == -2)
            {
                control.Text = value;
                return true;
            }
            if (index < 0)
            {
                return false;
            }
            ((ListControl)control).SelectedIndex = index;
            return true;
        }

        private static void Invoke(Control control, string method, EventArgs e)
        {
            Button button = control as Button;
            if (button != null && method == "OnClick")
            {
                button.PerformClick();
                return;
            }
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }
    }
}
