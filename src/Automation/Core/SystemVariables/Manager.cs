using System.Collections.Generic;

namespace Automation.Core.SystemVariables
{
    /// <summary>
    /// A variable every task has without declaring it; its value comes from the system when a
    /// command reads it.
    /// </summary>
    public class SystemVariable
    {
        public SystemVariable(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The name as commands write it, e.g. "$Date$".
        /// </summary>
        public string Name { get; }
    }

    /// <summary>
    /// A group of system variables.
    /// </summary>
    public class Category
    {
        public Category(string name, params string[] variables)
        {
            Name = name;
            Variables = new List<SystemVariable>();
            foreach (string variable in variables)
            {
                Variables.Add(new SystemVariable("$" + variable + "$"));
            }
        }

        public string Name { get; }

        public List<SystemVariable> Variables { get; }
    }

    /// <summary>
    /// The system variables, by category. Their names are taken: a task variable may not use one.
    /// </summary>
    public static class Manager
    {
        public static readonly List<Category> Categories = new List<Category>
        {
            new Category("Date and Time", "Date", "Day", "Month", "Year", "Hour", "Minute", "Second", "Millisecond"),
            new Category("System", "Machine", "UserName", "Clipboard", "CPUUsage", "RAMUsage", "OSName", "TaskName", "FileSeparator"),
            new Category("Error", "ErrorDescription", "ErrorLineNumber"),
            new Category("Recorder", "ObjectStatus")
        };
    }
}
