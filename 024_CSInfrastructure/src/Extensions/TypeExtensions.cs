using System;
using System.Linq;
using System.Reflection;

namespace CSInfrastructure.Extensions
{
    public static class TypeExtensions
    {
        /// <summary>
        /// The first public instance property of <paramref name="type"/> marked with
        /// <typeparamref name="TAttribute"/>, or null.
        /// </summary>
        public static PropertyInfo GetPropertyForCustomAttributes<TAttribute>(this Type type) where TAttribute : Attribute
        {
            return type?.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(property => property.GetCustomAttribute<TAttribute>(true) != null);
        }
    }
}
