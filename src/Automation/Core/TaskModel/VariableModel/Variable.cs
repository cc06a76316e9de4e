namespace Automation.Core.TaskModel.VariableModel
{
    /// <summary>
    /// A named value of a task that its commands read and set.
    /// </summary>
    public class Variable
    {
        public enum ValueTypes
        {
            String,
            Number
        }

        public Variable(ITask parentTask, string name, ValueTypes type, string value)
        {
            ParentTask = parentTask;
            Name = name;
            Type = type;
            Value = value;
        }

        public ITask ParentTask { get; }

        public string Name { get; }

        public ValueTypes Type { get; }

        public string Value { get; set; }
    }
}
