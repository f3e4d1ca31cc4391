using System;

namespace CSInfrastructure.FluentConfiguration
{
    /// <summary>
    /// The configuration of one type.
    /// </summary>
    public interface IObjectConfiguration
    {
        Type ConfiguredType { get; }
    }
}
