/*
 * Turns a property-selector expression into a property name, a property type and a compiled getter
 * at construction. GetPropertyValue then runs the getter on an instance checked against TObject.
 * Equality and hashing use the property name alone.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using CSInfrastructure.CodeContracts;

namespace CSInfrastructure.FluentConfiguration
{
    /// <summary>
    /// The configuration of the property that an expression such as <c>x =&gt; x.Name</c> selects.
    /// Two property configurations are equal when they name the same property.
    /// </summary>
    public abstract class ObjectPropertyConfiguration<TObject, TValue, TConfiguration> : IObjectPropertyConfiguration
        where TObject : class
        where TConfiguration : class
    {
        private readonly Func<TObject, TValue> getter;

        protected ObjectPropertyConfiguration(Expression<Func<TObject, TValue>> expression, TConfiguration objectConfiguration)
        {
            Guard.IsNotNull(expression, nameof(expression));
            ObjectConfiguration = Guard.IsNotNull(objectConfiguration, nameof(objectConfiguration));

            // With TValue as object, a selector on a value-type property such as x => x.Count is
            // wrapped in a Convert node; unwrapping it reaches the member access.
            var body = expression.Body is UnaryExpression unary && unary.NodeType == ExpressionType.Convert
                ? unary.Operand
                : expression.Body;
            // Fields and method calls are rejected. A chain such as x => x.Address.City is
            // accepted and takes the last property, City.
            if (!(body is MemberExpression member) || !(member.Member is PropertyInfo property))
                throw new ArgumentException("The expression must select a property.", nameof(expression));

            PropertyName = property.Name;
            PropertyType = property.PropertyType;
            // The whole expression is compiled, Convert included, so the getter returns a TValue
            // directly.
            getter = expression.Compile();
        }

        public string PropertyName { get; }

        public Type PropertyType { get; }

        protected TConfiguration ObjectConfiguration { get; }

        public object GetPropertyValue(object instance)
        {
            return getter(Guard.IsOfType<TObject>(instance, nameof(instance)));
        }

        public override bool Equals(object obj)
        {
            // Only the names are compared, so configurations of same-named properties on different
            // types or of different configuration classes count as equal.
            return obj is IObjectPropertyConfiguration other && other.PropertyName == PropertyName;
        }

        public override int GetHashCode() => PropertyName.GetHashCode();
    }
}
