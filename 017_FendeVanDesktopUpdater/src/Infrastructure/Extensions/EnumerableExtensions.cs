/*
 * Join helpers over sequences. The string overload passes straight to String.Join, while the
 * generic one calls ToString on each element first, so a null element throws. ToCsv joins with a
 * comma, e.g. {1, 2, 3} gives "1,2,3".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Desktop.Updater.Infrastructure.Extensions
{
    public static class EnumerableExtensions
    {
        public static string Join(this IEnumerable<string> enumerable, string separator)
        {
            return String.Join(separator, enumerable);
        }

        public static string Join<T>(this IEnumerable<T> enumerable, string separator)
        {
            var forJoin = from e in enumerable
                          select e.ToString();
            return String.Join(separator, forJoin);
        }

        public static string ToCsv<T>(this IEnumerable<T> enumerable)
        {
            return Join(enumerable, ",");
        }

        public static string ToCsv(this IEnumerable<string> enumerable)
        {
            return Join(enumerable, ",");
        }
    }
}
