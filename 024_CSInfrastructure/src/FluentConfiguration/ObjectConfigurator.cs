/*
 * Indexes the configurations by their ConfiguredType once, in the constructor, and answers every
 * lookup from that dictionary.
 */
using System;
using System.Collections.Generic;
using CSInfrastructure.CodeContracts;

namespace CSInfrastructure.FluentConfiguration
{
    /// <summary>
    /// Finds the configuration of a type among the given configurations.
    /// </summary>
    public abstract class ObjectConfigurator<TConfiguration> where TConfiguration : IObjectConfiguration
    {
        private readonly Dictionary<Type, TConfiguration> configurations = new Dictionary<Type, TConfiguration>();

        protected ObjectConfigurator(IReadOnlyList<TConfiguration> configurations)
        {
            Guard.IsNotNull(configurations, nameof(configurations));
            foreach (var configuration in configurations)
            {
                // A null entry is reported under the list's parameter name.
                Guard.IsNotNull(configuration, nameof(configurations));
                // A second configuration for the same type throws an ArgumentException that names
                // the type, before Dictionary.Add is reached.
                if (this.configurations.ContainsKey(configuration.ConfiguredType))
                    throw new ArgumentException($"Type {configuration.ConfiguredType.FullName} is configured more than once.", nameof(configurations));
                this.configurations.Add(configuration.ConfiguredType, configuration);
            }
        }

        /// <summary>
        /// Returns false for null instead of checking it, so callers can test a type before calling
        /// GetConfiguration, which throws for unknown types.
        /// </summary>
        public bool HasConfigurationFor(Type type) => type != null && configurations.ContainsKey(type);

        public TConfiguration GetConfiguration(Type type)
        {
            Guard.IsNotNull(type, nameof(type));
            if (!configurations.TryGetValue(type, out var configuration))
                throw new ArgumentException($"Type {type.FullName} has no configuration.", nameof(type));
            return configuration;
        }
    }
}
