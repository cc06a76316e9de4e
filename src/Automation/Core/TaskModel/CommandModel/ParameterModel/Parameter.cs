using System.Drawing;

namespace Automation.Core.TaskModel.CommandModel.ParameterModel
{
    public enum ValueTypes
    {
        String,
        Number,
        Boolean
    }

    /// <summary>
    /// A parameter's value and the type it is kept as.
    /// </summary>
    public class ParameterValue
    {
        public ValueTypes Type { get; set; }

        public object Value { get; set; }
    }

    public interface IParameter
    {
        string Name { get; }

        ParameterValue BaseValue { get; }

        /// <summary>
        /// The picture kept with the parameter (a captured object's image), if any.
        /// </summary>
        Image Image { get; set; }
    }

    public class Parameter : IParameter
    {
        public Parameter(string name, ValueTypes type, object value)
        {
            Name = name;
            BaseValue = new ParameterValue { Type = type, Value = value };
        }

        public string Name { get; }

        public ParameterValue BaseValue { get; }

        public Image Image { get; set; }
    }
}
