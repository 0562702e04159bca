// Stand-in for the WebGrease package (namespace Microsoft.Ajax.Utilities): the DistinctBy extension that
// 056's ProtectionViewModel deduplicates the products by protection code with.
using System;
using System.Collections.Generic;

namespace Microsoft.Ajax.Utilities
{
    public static class ExtensionMethods
    {
        /// <summary>The elements in their order, keeping only the first of those with the same key.</summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            var keys = new HashSet<TKey>();
            foreach (var element in source)
            {
                if (keys.Add(keySelector(element))) yield return element;
            }
        }
    }
}
