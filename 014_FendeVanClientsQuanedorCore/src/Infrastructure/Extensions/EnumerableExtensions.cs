/*
 * Joins the elements of any sequence into one string separated by a comma and a space, so 1, 2, 3
 * becomes "1, 2, 3".
 */
namespace FendeVan.Shared.Infrastructure.Extensions
{
    #region Using Directives

    using System.Collections.Generic;

    #endregion

    public static class EnumerableExtensions
    {
        public static string ToSeparatedString<T>(this IEnumerable<T> list)
        {
            return string.Join(", ", list);
        }
    }
}
