/*
 * Reads and writes a task as one XML file. The root "Task" holds a Properties element, a Security
 * element with the password's SHA-256 hash and its edit-time and play-time flags, then the
 * Variables, then the Commands with their typed parameters and PNG pictures. Opening stops early
 * on any failure. When the password does not match, it stops after reading the properties and
 * security, so the task has no variables or commands. Password changes go through SetPassword,
 * which updates the hash and flags that Write and WriteSecurity then put into the file. A password
 * change therefore reaches disk only after one of the save methods or ResetPassword.
 */
using AppResources;
using Automation.Core.CommonFiles.Avatar;
using Automation.Core.Shared.Enums;
using Automation.Core.TaskModel.CommandModel;
using Automation.Core.TaskModel.CommandModel.ParameterModel;
using Automation.Core.TaskModel.VariableModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Automation.Core.TaskModel
{
    public interface ITask
    {
        string FilePath { get; set; }

        TaskTypes TaskType { get; }

        TaskProperties Properties { get; }

        List<ICommand> Commands { get; }

        VariableCollection Variables { get; }

        /// <summary>
        /// The pictures of the windows and objects the task's commands act on.
        /// </summary>
        Avatar LocalAvatar { get; }

        /// <summary>
        /// Why the last open or save failed; empty when it did not.
        /// </summary>
        string LastErrorMessage { get; }

        bool IsEditTimePassword { get; }

        bool IsPlayTimePassword { get; }

        bool IsPasswordRequired(PasswordOptions option);

        string ResetPassword(string oldPassword, string newPassword, PasswordOptions options);

        /// <summary>
        /// Returns string.Empty, or the text of the error that stopped the write.
        /// </summary>
        string Save(string path);

        string Save(string path, string password, bool whileEditing, bool whileRunning);

        /// <summary>
        /// Changes this task's password and flags in memory, just as Save does, but leaves FilePath
        /// unchanged.
        /// </summary>
        string SaveAs(string path, string password, bool whileEditing, bool whileRunning);

        void SaveProperties();

        void Close();
    }

    /// <summary>
    /// A task and its file (XML, written and read here alone): the properties, the password
    /// (kept as a hash), the variables and the commands with their parameters and pictures.
    /// </summary>
    public class Task : ITask
    {
        /// <summary>
        /// Put into LastErrorMessage when a protected task is opened with no password, so callers
        /// can tell this case apart from a wrong password.
        /// </summary>
        public const string PasswordRequiredMessage = "Password Required.";

        /// <summary>
        /// Empty means the task has no password. Both the open check and IsPasswordRequired test
        /// its length.
        /// </summary>
        private string passwordHash = string.Empty;

        /// <summary>
        /// A new task with no file yet.
        /// </summary>
        public Task()
        {
            FilePath = string.Empty;
            TaskType = TaskTypes.Normal;
            // The date is turned into text with the current culture, while later saves write the
            // other properties with the invariant culture.
            Properties = new TaskProperties { Created = DateTime.Now.ToString() };
            Commands = new List<ICommand>();
            Variables = new VariableCollection();
            LocalAvatar = new Avatar();
            LastErrorMessage = string.Empty;
        }

        /// <summary>
        /// Opens with no password, so a protected task loads only its properties and security.
        /// </summary>
        public Task(string path, TaskOpenModes openMode) : this(path, string.Empty, TaskTypes.Normal, openMode)
        {
        }

        /// <summary>
        /// Opens the task file at path. A missing file or one that is not a task leaves the task
        /// without properties and says why in LastErrorMessage; a task whose password was not
        /// given reads its properties only, and LastErrorMessage asks for the password.
        /// </summary>
        /// <summary>
        /// Opens the task at path as a task of the given type.
        /// </summary>
        public Task(string path, TaskTypes taskType) : this(path, string.Empty, taskType, TaskOpenModes.Normal)
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the collections exist even when
        /// opening fails. Properties is then cleared, so null marks a task whose file could not be
        /// opened, and Write refuses such a task.
        /// </summary>
        public Task(string path, string password, TaskTypes taskType, TaskOpenModes openMode) : this()
        {
            FilePath = path;
            TaskType = taskType;
            OpenMode = openMode;
            Properties = null;
            XElement root;
            try
            {
                // The try covers only finding the file, loading the XML and checking the root.
                // Malformed XML ends up in the catch, but errors in the reading steps below reach
                // the caller.
                if (!File.Exists(path))
                {
                    LastErrorMessage = string.Format(AppStrings.FileNotFoundFormat, path);
                    return;
                }
                root = XDocument.Load(path).Root;
                if (root.Name != "Task")
                {
                    LastErrorMessage = AppStrings.CannotOpenText + " '" + path + "'";
                    return;
                }
            }
            catch (Exception)
            {
                LastErrorMessage = AppStrings.CannotOpenText + " '" + path + "'";
                return;
            }
            Properties = ReadProperties(root.Element("Properties"));
            XElement security = root.Element("Security");
            if (security != null)
            {
                // Missing attributes fall back to no hash and no flags, which is the same as an
                // unprotected task.
                passwordHash = (string)security.Attribute("Hash") ?? string.Empty;
                IsEditTimePassword = (bool?)security.Attribute("EditTime") ?? false;
                IsPlayTimePassword = (bool?)security.Attribute("PlayTime") ?? false;
            }
            // The check runs only when a hash is stored, so an unprotected task opens whatever
            // password is passed. With no password given, the empty string is hashed, so the
            // hashes never match.
            if (passwordHash.Length > 0 && Hash(password) != passwordHash)
            {
                LastErrorMessage = string.IsNullOrEmpty(password) ? PasswordRequiredMessage : AppStrings.OpenTestInvalidPasswordMessage;
                return;
            }
            // The password is kept as given, in memory only; the file holds just its hash.
            Password = password;
            foreach (XElement variable in root.Elements("Variables").Elements("Variable"))
            {
                // The Type attribute must name a Variable.ValueTypes member exactly as Write put
                // it (the enum's name), or Enum.Parse throws.
                Variable.ValueTypes type = (Variable.ValueTypes)Enum.Parse(typeof(Variable.ValueTypes), (string)variable.Attribute("Type"));
                // Only list variables carry ArrayOption, because Write adds it for them alone. Its
                // presence is what selects the list constructor.
                if (variable.Attribute("ArrayOption") == null)
                {
                    Variables.Add(new Variable(this, (string)variable.Attribute("Name"), type, (string)variable.Attribute("Value")));
                    continue;
                }
                Variable list = new Variable(this, (string)variable.Attribute("Name"), (bool?)variable.Attribute("FromFile") ?? false, type,
                    (Variable.ArrayOptions)Enum.Parse(typeof(Variable.ArrayOptions), (string)variable.Attribute("ArrayOption")));
                // Each Item element's text becomes one entry, in file order.
                list.Value = variable.Elements("Item").Select(item => item.Value).ToList();
                Variables.Add(list);
            }
            foreach (XElement element in root.Elements("Commands").Elements("Command"))
            {
                // An absent Group or Name attribute leaves a null group or name, which
                // Command.Validate would then reject.
                Command command = new Command(this, (string)element.Attribute("Group"), (string)element.Attribute("Name"));
                command.AllowSnap = (bool?)element.Attribute("AllowSnap") ?? false;
                command.IsDisabled = (bool?)element.Attribute("Disabled") ?? false;
                command.HasSnapPoint = (bool?)element.Attribute("SnapPoint") ?? false;
                foreach (XElement parameter in element.Elements("Parameter"))
                {
                    // Type must be a ValueTypes name, and the element's text is turned into that
                    // type by ParseValue.
                    ValueTypes type = (ValueTypes)Enum.Parse(typeof(ValueTypes), (string)parameter.Attribute("Type"));
                    Parameter item = new Parameter((string)parameter.Attribute("Name"), type, ParseValue(type, parameter.Value));
                    string image = (string)parameter.Attribute("Image");
                    if (!string.IsNullOrEmpty(image))
                    {
                        // The picture is the base64 PNG that WriteCommand stored. The stream is
                        // left open because Image.FromStream needs it for the image's lifetime.
                        item.Image = Image.FromStream(new MemoryStream(Convert.FromBase64String(image)));
                    }
                    command.Parameters.Add(item);
                }
                Commands.Add(command);
            }
        }

        public string FilePath { get; set; }

        public TaskTypes TaskType { get; private set; }

        public TaskOpenModes OpenMode { get; private set; }

        public TaskProperties Properties { get; private set; }

        public List<ICommand> Commands { get; }

        public VariableCollection Variables { get; }

        public Avatar LocalAvatar { get; }

        public string LastErrorMessage { get; private set; }

        /// <summary>
        /// The password the task was opened with.
        /// </summary>
        public string Password { get; private set; }

        public bool IsEditTimePassword { get; private set; }

        public bool IsPlayTimePassword { get; private set; }

        /// <summary>
        /// Editing asks for the edit-time password and playing for the play-time one; any other
        /// use of the file asks whenever the task has a password.
        /// </summary>
        public bool IsPasswordRequired(PasswordOptions option)
        {
            // With no password stored, no use of the task requires one, whatever the flags say.
            if (passwordHash.Length == 0)
            {
                return false;
            }
            // Example: hash set, EditTime true, PlayTime false. Then Modify and EditOnly give
            // true, PlayOnly gives false, and Both gives false because Both needs both flags.
            switch (option)
            {
                case PasswordOptions.Modify:
                case PasswordOptions.EditOnly:
                    return IsEditTimePassword;
                case PasswordOptions.PlayOnly:
                    return IsPlayTimePassword;
                case PasswordOptions.Both:
                    return IsEditTimePassword && IsPlayTimePassword;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Replaces the password (the old one must match); an empty new password removes it.
        /// Returns string.Empty, or the error text.
        /// </summary>
        public string ResetPassword(string oldPassword, string newPassword, PasswordOptions options)
        {
            // When no password is stored, the old password is not checked.
            if (passwordHash.Length > 0 && Hash(oldPassword) != passwordHash)
            {
                return AppStrings.InvalidPasswordMessage;
            }
            // PlayOnly protects playing alone, EditOnly protects editing alone, and any other
            // option protects both. An empty new password clears the hash, and SetPassword then
            // forces both flags false.
            SetPassword(newPassword, options != PasswordOptions.PlayOnly, options != PasswordOptions.EditOnly);
            // Only the Security element of the file at FilePath is rewritten. Unsaved changes to
            // commands or variables are not written.
            return WriteSecurity();
        }

        public string Save(string path)
        {
            // Writes to path without changing FilePath or the password.
            return Write(path);
        }

        public string Save(string path, string password, bool whileEditing, bool whileRunning)
        {
            // The password must be set before Write, because Write builds the Security element
            // from the current hash and flags.
            SetPassword(password, whileEditing, whileRunning);
            FilePath = path;
            return Write(path);
        }

        /// <summary>
        /// Writes a copy of this task to path; the task itself stays where it was.
        /// </summary>
        public string SaveAs(string path, string password, bool whileEditing, bool whileRunning)
        {
            SetPassword(password, whileEditing, whileRunning);
            return Write(path);
        }

        /// <summary>
        /// Writes the properties alone into the task's file, whatever it was opened for.
        /// </summary>
        public void SaveProperties()
        {
            // Exceptions from loading or saving the file are not caught here. The Properties
            // element is put back as the root's first child, where Write places it.
            XDocument document = XDocument.Load(FilePath);
            document.Root.Elements("Properties").Remove();
            document.Root.AddFirst(WriteProperties(Properties));
            document.Save(FilePath);
        }

        public void Close()
        {
        }

        /// <summary>
        /// Writes the task's resource file for a built executable at path: the task it belongs
        /// to and the licence the executable plays it under; the licence file itself (named
        /// licenseType) is written into folder beside it.
        /// </summary>
        public void CreateLimitedResourceFile(string path, string licenseType, string folder)
        {
            // Commands counts only the enabled commands. A null licenseType is written as an empty
            // License attribute, and no license file is made.
            new XElement("TaskResources", new XAttribute("Task", Path.GetFileName(FilePath)), new XAttribute("License", licenseType ?? string.Empty),
                new XAttribute("Commands", Commands.Count(c => !c.IsDisabled))).Save(path);
            if (!string.IsNullOrEmpty(licenseType))
            {
                // Trailing separators are trimmed from folder before combining. For example,
                // folder "C:\out\" and licenseType "L1" give the path "C:\out\L1".
                new XElement("License", new XAttribute("Type", licenseType), new XAttribute("Task", Path.GetFileName(FilePath)))
                    .Save(Path.Combine(folder.TrimEnd('\\', Path.DirectorySeparatorChar), licenseType));
            }
        }

        private void SetPassword(string password, bool whileEditing, bool whileRunning)
        {
            // A null or empty password leaves no hash. The two lines below then make both flags
            // false, whatever was asked.
            passwordHash = string.IsNullOrEmpty(password) ? string.Empty : Hash(password);
            IsEditTimePassword = passwordHash.Length > 0 && whileEditing;
            IsPlayTimePassword = passwordHash.Length > 0 && whileRunning;
            Password = password;
        }

        private XElement SecurityElement()
        {
            // The flags are written as "true" or "false", which the (bool?) reads on open accept.
            return new XElement("Security", new XAttribute("Hash", passwordHash),
                new XAttribute("EditTime", IsEditTimePassword), new XAttribute("PlayTime", IsPlayTimePassword));
        }

        private string WriteSecurity()
        {
            try
            {
                // Reads the file at FilePath again and replaces just its Security element. Any
                // error is returned as text and not stored in LastErrorMessage.
                XDocument document = XDocument.Load(FilePath);
                document.Root.Elements("Security").Remove();
                document.Root.Add(SecurityElement());
                document.Save(FilePath);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private string Write(string path)
        {
            try
            {
                if (Properties == null)
                {
                    // A task whose open failed returns the open error instead of writing.
                    return LastErrorMessage;
                }
                // The count includes disabled commands and is stored in the properties written
                // just below.
                Properties.TotalCommands = Commands.Count;
                // List variables write their entries as Item children and carry FromFile and
                // ArrayOption. Other variables write Value as an attribute, with null written as
                // "". The constructor relies on the presence of ArrayOption to read them back.
                XElement root = new XElement("Task", new XAttribute("Type", TaskType), WriteProperties(Properties), SecurityElement(),
                    new XElement("Variables", Variables.Select(v => v.IsList
                        ? new XElement("Variable", new XAttribute("Name", v.Name), new XAttribute("Type", v.Type), new XAttribute("FromFile", v.FromFile),
                            new XAttribute("ArrayOption", v.ArrayOption), ((List<string>)v.Value).Select(item => new XElement("Item", item)))
                        : new XElement("Variable", new XAttribute("Name", v.Name), new XAttribute("Type", v.Type), new XAttribute("Value", v.Value ?? "")))),
                    new XElement("Commands", Commands.Select(WriteCommand)));
                // Creates the target folder, if it is missing, so a save into a new folder works.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                root.Save(path);
                // A successful write clears the error left by an earlier failed open or save.
                LastErrorMessage = string.Empty;
                return string.Empty;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return ex.Message;
            }
        }

        private static XElement WriteCommand(ICommand command)
        {
            return new XElement("Command", new XAttribute("Group", command.Group ?? ""), new XAttribute("Name", command.Name ?? ""),
                new XAttribute("AllowSnap", command.AllowSnap), new XAttribute("Disabled", command.IsDisabled),
                new XAttribute("SnapPoint", command.HasSnapPoint),
                command.Parameters.Select(p =>
                {
                    // The value is written with the invariant culture, so the decimal 1.5 becomes
                    // "1.5" in every locale. ParseValue reads it back the same way.
                    XElement parameter = new XElement("Parameter", new XAttribute("Name", p.Name), new XAttribute("Type", p.BaseValue.Type),
                        Convert.ToString(p.BaseValue.Value, CultureInfo.InvariantCulture));
                    if (p.Image != null)
                    {
                        using (MemoryStream stream = new MemoryStream())
                        {
                            // Pictures are stored as PNG and then base64, in the Image attribute,
                            // which is added only when a picture exists.
                            p.Image.Save(stream, ImageFormat.Png);
                            parameter.SetAttributeValue("Image", Convert.ToBase64String(stream.ToArray()));
                        }
                    }
                    return parameter;
                }));
        }

        /// <summary>
        /// Reverses WriteCommand. Number values always come back as decimal, so an int set through
        /// Command.SetParameter reloads as a decimal. Text that does not parse as the given type
        /// throws.
        /// </summary>
        private static object ParseValue(ValueTypes type, string text)
        {
            switch (type)
            {
                case ValueTypes.Boolean:
                    // bool.Parse ignores case, so the "True" and "False" written by
                    // Convert.ToString read back.
                    return bool.Parse(text);
                case ValueTypes.Number:
                    return decimal.Parse(text, CultureInfo.InvariantCulture);
                default:
                    return text;
            }
        }

        private static XElement WriteProperties(TaskProperties properties)
        {
            // Every public property of TaskProperties becomes a child element with the same name.
            // Adding or renaming a property therefore changes the file layout.
            return new XElement("Properties", typeof(TaskProperties).GetProperties().Select(p =>
                new XElement(p.Name, Convert.ToString(p.GetValue(properties), CultureInfo.InvariantCulture))));
        }

        private static TaskProperties ReadProperties(XElement element)
        {
            TaskProperties properties = new TaskProperties();
            foreach (PropertyInfo property in typeof(TaskProperties).GetProperties())
            {
                // A missing Properties element or child leaves that property at its default.
                XElement value = element == null ? null : element.Element(property.Name);
                if (value != null)
                {
                    // Convert.ChangeType uses the invariant culture, matching WriteProperties.
                    // Text that does not fit the property's type, such as an out-of-range Int16,
                    // throws.
                    property.SetValue(properties, Convert.ChangeType(value.Value, property.PropertyType, CultureInfo.InvariantCulture));
                }
            }
            return properties;
        }

        private static string Hash(string password)
        {
            // Hashes the password's UTF-8 bytes with SHA-256 and encodes the result as base64. A
            // null password hashes like an empty one.
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty)));
            }
        }
    }
}
