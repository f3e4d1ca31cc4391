using System;

namespace ModelExchanger.Tortetra.DataAccess.Contracts
{
    /// <summary>
    /// Finds the configuration of a Sen object type.
    /// </summary>
    public interface ISenObjectConfigurator
    {
        bool HasConfigurationFor(Type type);

        ISenObjectConfiguration GetConfiguration(Type type);
    }
}
