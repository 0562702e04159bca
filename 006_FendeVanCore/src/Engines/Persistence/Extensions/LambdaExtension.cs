/*
 * Applies LINQ Where, All and Any to a property chosen by name at runtime. Each method builds x =>
 * predicate(x.Property) as an expression tree and compiles it on every call.
 * GetPropertyNameFromExpression reads the property name from a member lambda, using RemoveConvert
 * to strip the conversion to object that value-type properties get.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace FendeVan.Core.Engines.Persistence.Extensions
{
    public static class LambdaExtension
    {
        public static IEnumerable<T> Where<T, PropT>(this IEnumerable<T> self, string propertyName, Expression<Func<PropT, bool>> predicate)
        {
            var parameter = Expression.Parameter(typeof(T));
            // Expression.Property throws if T has no property with this name. PropT must match the
            // property's type, or Expression.Invoke throws.
            var property = Expression.Property(parameter, propertyName);
            var invoke = Expression.Invoke(predicate, property);
            // Example: Where<Person, int>("Age", a => a > 30) builds p => (a => a > 30)(p.Age).
            var lambda = Expression.Lambda<Func<T, bool>>(invoke, parameter);
            return self.Where(lambda.Compile());
        }

        public static Boolean All<T, PropT>(this IEnumerable<T> self, string propertyName, Expression<Func<PropT, bool>> predicate)
        {
            var parameter = Expression.Parameter(typeof(T));
            var property = Expression.Property(parameter, propertyName);
            var invoke = Expression.Invoke(predicate, property);
            var lambda = Expression.Lambda<Func<T, bool>>(invoke, parameter);
            return self.All(lambda.Compile());
        }

        public static Boolean Any<T, PropT>(this IEnumerable<T> self, string propertyName, Expression<Func<PropT, bool>> predicate)
        {
            var parameter = Expression.Parameter(typeof(T));
            var property = Expression.Property(parameter, propertyName);
            var invoke = Expression.Invoke(predicate, property);
            var lambda = Expression.Lambda<Func<T, bool>>(invoke, parameter);
            return self.Any(lambda.Compile());
        }

        /// <summary>
        /// For x =&gt; x.Id with an int Id, the body is Convert(x.Id), so the Convert node is
        /// stripped first. Fields, method calls and other bodies return null.
        /// </summary>
        public static string GetPropertyNameFromExpression<T>(this Expression<Func<T, object>> memberLambda)
        {
            Expression syntax = memberLambda.Body.RemoveConvert();
            var memberSelectorExpression = syntax as MemberExpression;

            if (memberSelectorExpression == null) return null;

            var property = memberSelectorExpression.Member as PropertyInfo;

            if (property == null) return null;

            return property.Name;
        }

        public static Expression RemoveConvert(this Expression expression)
        {
            // Unwraps any chain of Convert and ConvertChecked nodes. A null expression passes
            // through as null.
            while (expression != null && (expression.NodeType == ExpressionType.Convert || expression.NodeType == ExpressionType.ConvertChecked))
            {
                expression = RemoveConvert(((UnaryExpression)expression).Operand);
            }

            return expression;
        }
    }
}
