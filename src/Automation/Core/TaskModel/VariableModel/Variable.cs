using System;
using System.Collections.Generic;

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
            Number,
            Filename,
            DynamicLookupService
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

    /// <summary>
    /// A task's variables, found by name (names are compared ignoring case).
    /// </summary>
    public class VariableCollection : List<Variable>
    {
        /// <summary>
        /// The variable of that name, or null when the task has none.
        /// </summary>
        public Variable this[string name]
        {
            get { return Find(v => string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }
}
