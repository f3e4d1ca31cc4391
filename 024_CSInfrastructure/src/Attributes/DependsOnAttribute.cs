using System;

namespace CSInfrastructure.Attributes
{
    /// <summary>
    /// Names the types whose objects must be handled before objects of the marked type
    /// (read by <see cref="Model.DependencyModel{T}"/>).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class DependsOnAttribute : Attribute
    {
        public DependsOnAttribute(params Type[] types)
        {
            Types = types ?? new Type[0];
        }

        public Type[] Types { get; }
    }
}
