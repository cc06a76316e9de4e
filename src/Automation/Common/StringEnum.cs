using System;
using System.Reflection;

namespace Automation.Common
{
    /// <summary>
    /// The text an enum member is shown and stored as.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    /// <summary>
    /// Converts between enum members and the texts their StringValue attributes give them.
    /// </summary>
    public static class StringEnum
    {
        /// <summary>
        /// The member's StringValue text, or its name when it has none.
        /// </summary>
        public static string GetStringValue(Enum value)
        {
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name);
            StringValueAttribute attribute = field == null ? null : (StringValueAttribute)Attribute.GetCustomAttribute(field, typeof(StringValueAttribute));
            return attribute == null ? name : attribute.Value;
        }

        /// <summary>
        /// The member whose StringValue text (or name) is the given text; throws ArgumentException
        /// when none is.
        /// </summary>
        public static object GetEnumByStringvalue(string value, Type enumType)
        {
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                StringValueAttribute attribute = (StringValueAttribute)Attribute.GetCustomAttribute(field, typeof(StringValueAttribute));
                if ((attribute != null && attribute.Value == value) || (attribute == null && field.Name == value))
                {
                    return field.GetValue(null);
                }
            }
            throw new ArgumentException("'" + value + "' names no member of " + enumType.Name + ".");
        }
    }
}
