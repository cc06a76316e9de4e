using System;
using System.Reflection;

namespace Automation.Common
{
    /// <summary>
    /// The text an enum member shows, given by a StringValue attribute on it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    /// <summary>
    /// Reads the StringValue texts of enum members.
    /// </summary>
    internal static class StringEnum
    {
        /// <summary>
        /// The text of the member with that value (of the first such member that has one), else
        /// the member's name.
        /// </summary>
        public static string GetStringValue(Enum value)
        {
            foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                StringValueAttribute attribute = field.GetCustomAttribute<StringValueAttribute>();
                if (attribute != null && Equals(field.GetValue(null), value))
                {
                    return attribute.Value;
                }
            }
            return value.ToString();
        }
    }
}
