// Stand-in for the recorders' capture engine: the system-wide mouse and keyboard hooks and the
// UI-automation layer that reads the controls of other programs' windows. It sees the windows
// it can here, this program's own: while started, a click on a control of one of them (not a
// window it was told to ignore, nor a modal dialog) is described as an object node (role,
// technology, properties, items), with the control's picture, window title and handle, and
// reported through ObjectCaptured. Typed characters are kept until taken.
using Automation.Common;
using Automation.ObjectModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TA.SMARTRecording
{
    /// <summary>
    /// An object the engine saw clicked.
    /// </summary>
    internal class CapturedObject
    {
        public AAObjectNode Node;
        public Bitmap Image;
        public string WindowTitle;
        public IntPtr WindowHandle;
        public bool IsRightClick;
        public string AvatarId;
        public string ObjectId;
        public Rectangle ScreenBounds;
    }

    internal class ObjectCaptureEngine : IMessageFilter
    {
        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_RBUTTONDOWN = 0x204;
        private const int WM_CHAR = 0x102;

        private readonly List<IntPtr> ignoredWindows = new List<IntPtr>();
        private readonly StringBuilder keystrokes = new StringBuilder();

        public event Action<CapturedObject> ObjectCaptured;

        public bool Paused { get; set; }

        public void IgnoreWindow(IntPtr handle)
        {
            ignoredWindows.Add(handle);
        }

        public void Start()
        {
            Application.AddMessageFilter(this);
        }

        public void Stop()
        {
            Application.RemoveMessageFilter(this);
        }

        /// <summary>
        /// The characters typed into the watched windows since the last call.
        /// </summary>
        public string TakeKeystrokes()
        {
            string typed = keystrokes.ToString();
            keystrokes.Clear();
            return typed;
        }

        /// <summary>
        /// Sees every message before its window does; never swallows one.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (Paused || (m.Msg != WM_LBUTTONDOWN && m.Msg != WM_RBUTTONDOWN && m.Msg != WM_CHAR))
            {
                return false;
            }
            Control control = Control.FromHandle(m.HWnd) ?? Control.FromChildHandle(m.HWnd);
            Form window = control == null ? null : (control as Form ?? control.FindForm());
            if (window == null || window.Modal || ignoredWindows.Contains(window.Handle))
            {
                return false;
            }
            if (m.Msg == WM_CHAR)
            {
                // A control key (Esc, Backspace, Enter...) is no typed character.
                if (!char.IsControl((char)m.WParam.ToInt64()))
                {
                    keystrokes.Append((char)m.WParam.ToInt64());
                }
                return false;
            }
            if (ObjectCaptured != null)
            {
                ObjectCaptured(Describe(control, m.Msg == WM_RBUTTONDOWN));
            }
            return false;
        }

        /// <summary>
        /// The title of a window of this program; empty for any other handle.
        /// </summary>
        public static string GetWindowText(IntPtr handle)
        {
            Control control = Control.FromHandle(handle);
            return control == null ? string.Empty : control.Text;
        }

        public static CapturedObject Describe(Control control, bool rightClick)
        {
            Form window = control as Form ?? control.FindForm();
            AAObject item = new AAObject
            {
                Name = string.IsNullOrEmpty(control.AccessibleName) ? control.Name : control.AccessibleName,
                Value = control.Text,
                Role = RoleOf(control),
                States = StatesOf(control)
            };
            item.Technology.techType = AAOABTechnologyType.WINFORM;
            item.Technology.applicationType = AAOABApplicationType.NET_APPLICATION;
            item.DefaultAction = control is ButtonBase || control is LinkLabel ? "click" : string.Empty;
            Rectangle bounds = control.RectangleToScreen(control.ClientRectangle);
            string objectId = PathOf(control);
            AddProperty(item, "Name", control.Name);
            AddProperty(item, "Text", control.Text);
            AddProperty(item, "Type", control.GetType().Name);
            AddProperty(item, "Role", item.Role.ToString());
            AddProperty(item, "Window", window.Text);
            AddProperty(item, "X", bounds.X.ToString());
            AddProperty(item, "Y", bounds.Y.ToString());
            AddProperty(item, "Width", bounds.Width.ToString());
            AddProperty(item, "Height", bounds.Height.ToString());
            AddProperty(item, "Enabled", control.Enabled.ToString());
            AddProperty(item, "Handle", control.Handle.ToString());
            AddProperty(item, StringEnum.GetStringValue(AAOABObjectPropertyName.ObjectId), objectId);

            AAObjectNode node = new AAObjectNode { objNode = item, objItem = item };
            ListControl list = control as ListControl;
            if (list != null)
            {
                System.Collections.IList entries = control is ListBox ? (System.Collections.IList)((ListBox)control).Items : ((ComboBox)control).Items;
                foreach (object entry in entries)
                {
                    node.Items.Add(new AAObjectItem(list.GetItemText(entry)));
                }
                if (list.SelectedIndex >= 0)
                {
                    node.objItem = new AAObject { Name = control.Text, Value = control.Text, Role = AAOABObjectType.ListItem, States = "selected", Technology = item.Technology };
                }
            }

            Bitmap image = new Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height));
            control.DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
            return new CapturedObject
            {
                Node = node,
                Image = image,
                WindowTitle = window.Text,
                WindowHandle = window.Handle,
                IsRightClick = rightClick,
                AvatarId = window.Name,
                ObjectId = objectId,
                ScreenBounds = bounds
            };
        }

        private static void AddProperty(AAObject item, string name, string value)
        {
            item.Properties.Add(new AAOABObjectProperty(name, value ?? string.Empty));
        }

        private static string PathOf(Control control)
        {
            string path = NameOf(control);
            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                path = NameOf(parent) + "/" + path;
            }
            return path;
        }

        /// <summary>
        /// A control's name; a nameless one is known by its place among its parent's controls
        /// ("#2"), as AAOABExecutor finds it.
        /// </summary>
        private static string NameOf(Control control)
        {
            return control.Name.Length > 0 || control.Parent == null ? control.Name : "#" + control.Parent.Controls.IndexOf(control);
        }

        private static string StatesOf(Control control)
        {
            List<string> states = new List<string> { control.Enabled ? "enabled" : "unavailable" };
            if (control.CanFocus)
            {
                states.Add("focusable");
            }
            TextBoxBase text = control as TextBoxBase;
            if (text != null && !text.ReadOnly)
            {
                states.Add("editable");
            }
            CheckBox check = control as CheckBox;
            if ((check != null && check.Checked) || (control is RadioButton && ((RadioButton)control).Checked))
            {
                states.Add("checked");
            }
            return string.Join(", ", states);
        }

        private static AAOABObjectType RoleOf(Control control)
        {
            TextBox text = control as TextBox;
            if (text != null)
            {
                return text.UseSystemPasswordChar || text.PasswordChar != '\0' ? AAOABObjectType.PasswordField
                    : text.Multiline ? AAOABObjectType.TextArea : AAOABObjectType.TextField;
            }
            if (control is TextBoxBase) return AAOABObjectType.TextArea;
            if (control is Button) return AAOABObjectType.PushButton;
            if (control is CheckBox) return AAOABObjectType.CheckBox;
            if (control is RadioButton) return AAOABObjectType.Radio_Button;
            if (control is LinkLabel) return AAOABObjectType.Link;
            if (control is Label) return AAOABObjectType.Text;
            if (control is ComboBox) return AAOABObjectType.ComboBox;
            if (control is ListBox || control is ListView) return AAOABObjectType.List;
            if (control is TreeView) return AAOABObjectType.Tree;
            if (control is DataGridView) return AAOABObjectType.Table;
            if (control is TrackBar) return AAOABObjectType.Slider;
            if (control is ScrollBar) return AAOABObjectType.ScrollBar;
            if (control is NumericUpDown || control is DomainUpDown) return AAOABObjectType.Spinner;
            if (control is DateTimePicker || control is MonthCalendar) return AAOABObjectType.Calendar;
            if (control is TabControl) return AAOABObjectType.Tab;
            if (control is StatusStrip) return AAOABObjectType.StatusBar;
            if (control is Form) return AAOABObjectType.Window;
            return AAOABObjectType.Client;
        }
    }
}
