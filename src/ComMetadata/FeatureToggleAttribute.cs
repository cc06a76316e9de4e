namespace ComMetadata
{
    using System;
    using System.Runtime.InteropServices;
    using Startup;

    /// <summary>
    /// May be applied many times to one target; with Inherited false, a base type's instances are
    /// not reported for derived types.
    /// </summary>
    [ComVisible (true)]
    [AttributeUsage(AttributeTargets.Assembly 
                | AttributeTargets.Class 
                | AttributeTargets.Struct 
                | AttributeTargets.Enum 
                | AttributeTargets.Method 
                | AttributeTargets.Property
                | AttributeTargets.Field 
                | AttributeTargets.Event 
                | AttributeTargets.Interface 
                | AttributeTargets.Parameter 
                | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
    internal sealed class FeatureToggleAttribute : Attribute
    {
        bool enabled;
        bool editable;
        bool serializable;

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        public bool Editable
        {
            get
            {
                return editable;
            }
            set
            {
                editable = value;
            }
        }

        public bool Serializable
        {
            get
            {
                return serializable;
            }
            set
            {
                serializable = value;
            }
        }

        /// <summary>
        /// All three flags default to true, so a bare usage reads as enabled, editable and
        /// serializable; named arguments are needed to turn one off.
        /// </summary>
        public FeatureToggleAttribute()
        {
            Bootstrapper.Initialize();
            enabled = true;
            editable = true;
            serializable = true;
        }
    }
}
