using System;
using System.Linq;
using System.Linq.Expressions;
using FendeVan.Core.Workflows.Common.Queries;

namespace FendeVan.Shared.Infrastructure.Extensions
{
    /// <summary>
    /// Sorting and paging of the search queries: a column is sorted when the query's SortedColumn
    /// names it (the default column also when the query names none).
    /// </summary>
    public static class QueryableExtensions
    {
        /// <summary>
        /// Sorts by the key when the query names its column or names none; without a direction
        /// given, the newest (largest) values come first.
        /// </summary>
        public static IQueryable<T> DefaultOrderByIf<T, TKey>(this IQueryable<T> source, SearchQuery query, Expression<Func<T, TKey>> keySelector)
        {
            if (string.IsNullOrEmpty(query.SortedColumn) || query.SortedColumn == GetMemberName(keySelector))
            {
                return query.IsSortAscending == true ? source.OrderBy(keySelector) : source.OrderByDescending(keySelector);
            }

            return source;
        }

        /// <summary>
        /// Sorts by the key when the query names its column; ascending unless the query says not.
        /// </summary>
        public static IQueryable<T> OrderByIf<T, TKey>(this IQueryable<T> source, SearchQuery query, Expression<Func<T, TKey>> keySelector)
        {
            if (query.SortedColumn == GetMemberName(keySelector))
            {
                return query.IsSortAscending == false ? source.OrderByDescending(keySelector) : source.OrderBy(keySelector);
            }

            return source;
        }

        public static IQueryable<T> SkipIfNotNullOrZero<T>(this IQueryable<T> source, int? count)
        {
            return count == null || count == 0 ? source : source.Skip(count.Value);
        }

        public static IQueryable<T> TakeIfNotNull<T>(this IQueryable<T> source, int? count)
        {
            return count == null ? source : source.Take(count.Value);
        }

        private static string GetMemberName<T, TKey>(Expression<Func<T, TKey>> keySelector)
        {
            var body = keySelector.Body is UnaryExpression unary ? unary.Operand : keySelector.Body;
            return (body as MemberExpression)?.Member.Name;
        }
    }
}
