using Automation.Core.TaskModel.CommandModel.ParameterModel;
using System.Collections.Generic;
using System.Drawing;

namespace Automation.Core.TaskModel.CommandModel
{
    public interface ICommand
    {
        ITask ParentTask { get; }

        string Group { get; set; }

        string Name { get; set; }

        /// <summary>
        /// The command keeps a picture (of the object it acts on) that is exported with the task.
        /// </summary>
        bool AllowSnap { get; set; }

        /// <summary>
        /// A disabled command stays in the task but is not played.
        /// </summary>
        bool IsDisabled { get; set; }

        /// <summary>
        /// A screenshot is taken when the command is played (a snap point set on the step).
        /// </summary>
        bool HasSnapPoint { get; set; }

        List<IParameter> Parameters { get; }

        object GetParameter(string name);

        /// <summary>
        /// With image, the picture kept with the parameter instead of its value.
        /// </summary>
        object GetParameter(string name, bool image);

        /// <summary>
        /// Sets a parameter's value (an Image is kept as the parameter's picture); returns
        /// string.Empty, or the error text.
        /// </summary>
        string SetParameter(string name, object value);

        /// <summary>
        /// Starts the command's parameters afresh.
        /// </summary>
        void InitializeParameters();

        /// <summary>
        /// string.Empty when the command can be kept in a task, otherwise why not.
        /// </summary>
        string Validate();
    }

    /// <summary>
    /// One step of a task: its group and name say what it does, its parameters how.
    /// </summary>
    public class Command : ICommand
    {
        public Command(ITask parentTask, string group, string name)
        {
            ParentTask = parentTask;
            Group = group;
            Name = name;
            Parameters = new List<IParameter>();
        }

        public ITask ParentTask { get; }

        public string Group { get; set; }

        public string Name { get; set; }

        public bool AllowSnap { get; set; }

        public bool IsDisabled { get; set; }

        public bool HasSnapPoint { get; set; }

        public List<IParameter> Parameters { get; }

        public object GetParameter(string name)
        {
            return GetParameter(name, false);
        }

        public object GetParameter(string name, bool image)
        {
            IParameter parameter = Parameters.Find(p => p.Name == name);
            if (parameter == null)
            {
                return null;
            }
            return image ? parameter.Image : parameter.BaseValue.Value;
        }

        public string SetParameter(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "A parameter needs a name.";
            }
            IParameter parameter = Parameters.Find(p => p.Name == name);
            if (value is Image)
            {
                if (parameter == null)
                {
                    parameter = new Parameter(name, ValueTypes.String, string.Empty);
                    Parameters.Add(parameter);
                }
                parameter.Image = (Image)value;
                return string.Empty;
            }
            ValueTypes type = value is bool ? ValueTypes.Boolean : (value is string || value == null ? ValueTypes.String : ValueTypes.Number);
            Parameter replacement = new Parameter(name, type, value);
            if (parameter != null)
            {
                replacement.Image = parameter.Image;
                Parameters[Parameters.IndexOf(parameter)] = replacement;
            }
            else
            {
                Parameters.Add(replacement);
            }
            return string.Empty;
        }

        public void InitializeParameters()
        {
            Parameters.Clear();
        }

        /// <summary>
        /// A command needs a group and a name, and each parameter name once.
        /// </summary>
        public string Validate()
        {
            if (string.IsNullOrEmpty(Group) || string.IsNullOrEmpty(Name))
            {
                return "A command needs a group and a name.";
            }
            foreach (IParameter parameter in Parameters)
            {
                if (Parameters.FindAll(p => p.Name == parameter.Name).Count > 1)
                {
                    return "The parameter '" + parameter.Name + "' is given twice.";
                }
            }
            return string.Empty;
        }
    }
}
