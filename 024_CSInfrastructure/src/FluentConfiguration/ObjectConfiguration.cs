using System;
using System.Collections.Generic;
using System.Linq;
using CSInfrastructure.CodeContracts;

namespace CSInfrastructure.FluentConfiguration
{
    /// <summary>
    /// Base of a fluent type configuration: the configured type, its configured properties and the
    /// types it depends on.
    /// </summary>
    /// <typeparam name="TPropertyConfiguration">The type of the property configurations.</typeparam>
    public abstract class ObjectConfiguration<TPropertyConfiguration> : IObjectConfiguration
    {
        private readonly List<Type> dependencies = new List<Type>();

        protected ObjectConfiguration(Type configuredType)
        {
            ConfiguredType = Guard.IsNotNull(configuredType, nameof(configuredType));
        }

        public Type ConfiguredType { get; }

        public IEnumerable<TPropertyConfiguration> Properties => ConfiguredProperties;

        protected IList<TPropertyConfiguration> ConfiguredProperties { get; } = new List<TPropertyConfiguration>();

        /// <summary>
        /// Adds the types that must be handled before the configured type.
        /// </summary>
        protected void DependsOn(params Type[] types)
        {
            Guard.IsNotNull(types, nameof(types));
            dependencies.AddRange(types.Where(type => type != null && !dependencies.Contains(type)).Distinct());
        }
    }
}
