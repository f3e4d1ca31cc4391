using System;
using System.Collections.Generic;

namespace CSInfrastructure.FluentConfiguration
{
    /// <summary>
    /// The configuration of one type.
    /// </summary>
    public interface IObjectConfiguration
    {
        Type ConfiguredType { get; }

        IEnumerable<Type> Dependencies { get; }
    }
}
