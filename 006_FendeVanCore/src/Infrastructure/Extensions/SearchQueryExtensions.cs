using System;
using System.Linq;
using System.Linq.Expressions;
using FendeVan.Core.Workflows.Common.Queries;

namespace FendeVan.Shared.Infrastructure.Extensions
{
    /// <summary>
    /// Criteria, sorting and paging of the search queries, from the <see cref="SearchQuery"/> the
    /// screen sends (sorted column, direction, page index and size).
    /// </summary>
    public static class SearchQueryExtensions
    {
        /// <summary>
        /// Adds the criterion when its value is given: not null, and for text not empty.
        /// </summary>
        public static IQueryable<T> AddCriteria<T, TValue>(this IQueryable<T> query, TValue value, Expression<Func<T, bool>> predicate)
        {
            if (value == null || (value is string text && string.IsNullOrWhiteSpace(text)))
            {
                return query;
            }

            return query.Where(predicate);
        }

        /// <summary>
        /// Adds the criterion when the condition holds (014's advanced search).
        /// </summary>
        public static IQueryable<T> AddCriteriaIf<T>(this IQueryable<T> query, bool condition, Expression<Func<T, bool>> predicate)
        {
            return condition ? query.Where(predicate) : query;
        }

        /// <summary>
        /// Orders by the key as the sorted column when it is one, else by the key descending (the
        /// newest first), so paging always runs on ordered rows; a later OrderByIf on the sorted
        /// column takes the lead.
        /// </summary>
        public static IQueryable<T> DefaultOrderByIf<T, TKey>(this IQueryable<T> query, SearchQuery searchQuery, Expression<Func<T, TKey>> keySelector)
        {
            if (searchQuery.SortedColumn == MemberName(keySelector))
            {
                return query.OrderByIf(searchQuery, keySelector);
            }

            return query.OrderByDescending(keySelector);
        }

        /// <summary>
        /// Orders by the key when it is the sorted column, ascending unless told otherwise.
        /// </summary>
        public static IQueryable<T> OrderByIf<T, TKey>(this IQueryable<T> query, SearchQuery searchQuery, Expression<Func<T, TKey>> keySelector)
        {
            if (searchQuery.SortedColumn != MemberName(keySelector))
            {
                return query;
            }

            return searchQuery.IsSortAscending ?? true ? query.OrderBy(keySelector) : query.OrderByDescending(keySelector);
        }

        /// <summary>
        /// Skips the rows of the previous pages when there are any.
        /// </summary>
        public static IQueryable<T> SkipIfNotNullOrZero<T>(this IQueryable<T> query, int? count)
        {
            return count.HasValue && count.Value != 0 ? query.Skip(count.Value) : query;
        }

        /// <summary>
        /// Keeps one page of rows when a page size is given.
        /// </summary>
        public static IQueryable<T> TakeIfNotNull<T>(this IQueryable<T> query, int? count)
        {
            return count.HasValue ? query.Take(count.Value) : query;
        }

        private static string MemberName<T, TKey>(Expression<Func<T, TKey>> keySelector)
        {
            var body = keySelector.Body is UnaryExpression unary ? unary.Operand : keySelector.Body;
            return (body as MemberExpression)?.Member.Name;
        }
    }
}
