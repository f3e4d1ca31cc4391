using System;
using System.Collections.Generic;
using CSInfrastructure.CodeContracts;

namespace CSInfrastructure.FluentConfiguration
{
    /// <summary>
    /// Base of a fluent type configuration: the configured type and its configured properties.
    /// </summary>
    /// <typeparam name="TPropertyConfiguration">The type of the property configurations.</typeparam>
    public abstract class ObjectConfiguration<TPropertyConfiguration> : IObjectConfiguration
    {
        protected ObjectConfiguration(Type configuredType)
        {
            ConfiguredType = Guard.IsNotNull(configuredType, nameof(configuredType));
        }

        public Type ConfiguredType { get; }

        public IEnumerable<TPropertyConfiguration> Properties => ConfiguredProperties;

        protected IList<TPropertyConfiguration> ConfiguredProperties { get; } = new List<TPropertyConfiguration>();

        /// <summary>
        /// Names the types that must be handled before the configured type. Nothing reads them back
        /// (the model orders its types by their [DependsOn] attributes), so they are only checked.
        /// </summary>
        protected void DependsOn(params Type[] types) => Guard.IsNotNull(types, nameof(types));
    }
}
