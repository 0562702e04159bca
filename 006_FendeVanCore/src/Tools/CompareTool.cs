/*
 * Generic extension helpers that clamp or range-test values through CompareTo alone, treating both
 * bounds as inclusive.
 */
namespace FendeVan.Core.Tools
{
    using System;

    public static class CompareTool
    {
        /// <summary>
        /// min is tested first, so 15.Limit(0, 10) gives 10 and, if min exceeds max, a value below
        /// min still returns min.
        /// </summary>
        public static T Limit<T>(this T value, T min, T max) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0) return min;
            else if (value.CompareTo(max) > 0) return max;
            else return value;
        }

        public static bool Between<T>(this T value, T lower, T upper) where T : IComparable<T> => value.CompareTo(lower) >= 0 && value.CompareTo(upper) <= 0;

        public static bool LessThan<T>(this IComparable<T> comparable, T other) => (comparable.CompareTo(other) < 0);
    }
}
