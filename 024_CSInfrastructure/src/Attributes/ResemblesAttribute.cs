using System;

namespace CSInfrastructure.Attributes
{
    /// <summary>
    /// Names the type of another model that the marked type corresponds to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ResemblesAttribute : Attribute
    {
        public ResemblesAttribute(Type resembles)
        {
            Resembles = resembles;
        }

        public Type Resembles { get; }
    }
}
