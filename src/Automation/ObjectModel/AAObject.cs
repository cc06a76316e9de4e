using System.Collections.Generic;

namespace Automation.ObjectModel
{
    /// <summary>
    /// A named property of a recorded object; two properties are the same when their names are.
    /// </summary>
    public class AAOABObjectProperty
    {
        public AAOABObjectProperty(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public string Value { get; set; }

        public override bool Equals(object obj)
        {
            AAOABObjectProperty other = obj as AAOABObjectProperty;
            return other != null && string.Equals(other.Name, Name);
        }

        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }
    }

    /// <summary>
    /// The technology and kind of application of an object.
    /// </summary>
    public class AAOABTechnology
    {
        public AAOABTechnologyType techType { get; set; }

        public AAOABApplicationType applicationType { get; set; }
    }

    /// <summary>
    /// A user-interface object as the accessibility layer sees it.
    /// </summary>
    public class AAObject
    {
        public AAObject()
        {
            Name = string.Empty;
            Value = string.Empty;
            DefaultAction = string.Empty;
            States = string.Empty;
            Technology = new AAOABTechnology();
            Properties = new List<AAOABObjectProperty>();
        }

        public string Name { get; set; }

        public string Value { get; set; }

        public AAOABObjectType Role { get; set; }

        /// <summary>
        /// The action the object itself names as its default, e.g. "click" or "toggle".
        /// </summary>
        public string DefaultAction { get; set; }

        /// <summary>
        /// Its states, comma separated, e.g. "enabled, focusable, editable".
        /// </summary>
        public string States { get; set; }

        public AAOABTechnology Technology { get; set; }

        public List<AAOABObjectProperty> Properties { get; }
    }

    /// <summary>
    /// One item of a list-like object.
    /// </summary>
    public class AAObjectItem
    {
        public AAObjectItem(string item)
        {
            Item = item;
        }

        public string Item { get; }
    }

    /// <summary>
    /// A recorded object: the object, the item of it that was picked (if any) and its items.
    /// </summary>
    public class AAObjectNode
    {
        public AAObjectNode()
        {
            Items = new List<AAObjectItem>();
        }

        public AAObject objNode { get; set; }

        public AAObject objItem { get; set; }

        public List<AAObjectItem> Items { get; }
    }

    /// <summary>
    /// The outcome of an action on an object.
    /// </summary>
    public class AAOABResult
    {
        private readonly bool status;
        private readonly AAOABErrorCode errorCode;

        public AAOABResult(bool status, AAOABErrorCode errorCode)
        {
            this.status = status;
            this.errorCode = errorCode;
        }

        public bool GetStatus()
        {
            return status;
        }

        public AAOABErrorCode GetErrorCode()
        {
            return errorCode;
        }
    }
}
