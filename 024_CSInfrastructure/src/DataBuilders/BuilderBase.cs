using System;
using System.Collections.Generic;
using System.Globalization;

namespace CSInfrastructure.DataBuilders
{
    /// <summary>
    /// Base of the test-data builders. Each build gives the model a new <see cref="Id"/> and the name
    /// <see cref="NamePrefix"/> followed by a running number (1, 2, ...).
    /// </summary>
    /// <typeparam name="TModel">The type that is built.</typeparam>
    /// <typeparam name="TBuilder">The builder itself.</typeparam>
    public abstract class BuilderBase<TModel, TBuilder> where TBuilder : BuilderBase<TModel, TBuilder>, new()
    {
        private int number = 1;

        protected abstract string NamePrefix { get; }

        protected Guid Id { get; private set; }

        protected string Name { get; private set; }

        /// <summary>
        /// Builds one model with a default builder.
        /// </summary>
        public static TModel Create() => new TBuilder().Build();

        public TModel Build()
        {
            Id = Guid.NewGuid();
            Name = NamePrefix + number.ToString(CultureInfo.InvariantCulture);
            number++;
            return CreateModel();
        }

        /// <summary>
        /// Builds <paramref name="count"/> models; the running number of the names grows by
        /// <paramref name="step"/> from one model to the next.
        /// </summary>
        public IEnumerable<TModel> QuickBuild(int count, int step)
        {
            var models = new List<TModel>();
            for (var i = 0; i < count; i++)
            {
                models.Add(Build());
                number += step - 1;
            }

            return models;
        }

        protected abstract TModel CreateModel();
    }
}
