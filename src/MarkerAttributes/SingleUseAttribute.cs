namespace MarkerAttributes
{
    using System;
    using Startup;

    /// <summary>
    /// Allowed once per class or struct, and not inherited by derived types.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    internal sealed class SingleUseAttribute : Attribute
    {
        public SingleUseAttribute()
        {
            Bootstrapper.Initialize();
        }
    }
}
