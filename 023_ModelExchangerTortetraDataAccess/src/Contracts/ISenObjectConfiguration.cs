using System;
using System.Collections.Generic;
using CSInfrastructure.FluentConfiguration;

namespace ModelExchanger.Tortetra.DataAccess.Contracts
{
    /// <summary>
    /// The fluent configuration of one Sen object type: its class identifier and its configured
    /// properties (its type comes from <see cref="IObjectConfiguration"/>).
    /// </summary>
    public interface ISenObjectConfiguration : IObjectConfiguration
    {
        /// <summary>
        /// gets the Sen class identifier of the type
        /// </summary>
        Guid SenClassId { get; }

        /// <summary>
        /// gets the configured properties
        /// </summary>
        IEnumerable<ISenObjectPropertyConfiguration> Properties { get; }
    }
}
