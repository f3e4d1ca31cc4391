using System;

namespace CSInfrastructure.FluentConfiguration
{
    /// <summary>
    /// The configuration of one property of a configured type.
    /// </summary>
    public interface IObjectPropertyConfiguration
    {
        string PropertyName { get; }

        Type PropertyType { get; }

        object GetPropertyValue(object instance);
    }
}
