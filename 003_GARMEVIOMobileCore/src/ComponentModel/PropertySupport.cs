/*
 * Turns a lambda such as () => Title into the name "Title"; any body other than a property access
 * throws.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace GARMEVIO.Mobile.Core.ComponentModel
{
    /// <summary>
    /// Reads the property name out of a property expression such as () => Title.
    /// </summary>
    public static class PropertySupport
    {
        public static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
            {
                throw new ArgumentNullException(nameof(propertyExpression));
            }

            // Only the outermost member counts: () => Item.Name gives "Name", while a field or a
            // method call fails here.
            if (!(propertyExpression.Body is MemberExpression memberExpression) || !(memberExpression.Member is PropertyInfo property))
            {
                throw new ArgumentException("The expression is not a property access.", nameof(propertyExpression));
            }

            return property.Name;
        }
    }
}
