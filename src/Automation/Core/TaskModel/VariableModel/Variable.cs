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

        /// <summary>
        /// How many values a list variable holds per entry: one, or a row of them.
        /// </summary>
        public enum ArrayOptions
        {
            Single,
            Double
        }

        public Variable(ITask parentTask, string name, ValueTypes type, string value)
        {
            ParentTask = parentTask;
            Name = name;
            Type = type;
            Value = value;
        }

        /// <summary>
        /// A list variable: its Value is a list of strings, read from a file when fromFile.
        /// </summary>
        public Variable(ITask parentTask, string name, bool fromFile, ValueTypes type, ArrayOptions arrayOption)
        {
            ParentTask = parentTask;
            Name = name;
            FromFile = fromFile;
            Type = type;
            ArrayOption = arrayOption;
            IsList = true;
            Value = new List<string>();
        }

        public ITask ParentTask { get; }

        public string Name { get; }

        public ValueTypes Type { get; }

        public bool IsList { get; }

        public bool FromFile { get; }

        public ArrayOptions ArrayOption { get; }

        /// <summary>
        /// A string, or a List of strings for a list variable.
        /// </summary>
        public object Value { get; set; }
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
