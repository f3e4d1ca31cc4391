using System;

namespace CSInfrastructure
{
    /// <summary>
    /// An object that carries a unique identifier.
    /// </summary>
    public interface IHasId
    {
        Guid Id { get; }
    }
}
