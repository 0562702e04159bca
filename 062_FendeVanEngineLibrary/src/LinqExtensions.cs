/*
 * Flattens a tree of items into one lazy sequence: first the given items, then, recursively, the
 * children of each.
 */
using System.Collections.Generic;
using System.Linq;
namespace FendeVan.Engine.Library
{
    public static class LinqExtensions
    {
        public static IEnumerable<T> Flatten<T>(this IEnumerable<T> source, System.Func<T, IEnumerable<T>> childPropertySelector)
        {
            return Flatten<T>(
                source,
                (itemBeingFlattened, objectsBeingFlattened) =>
                    childPropertySelector.Invoke(itemBeingFlattened)
            );
        }

        /// <summary>
        /// The selector is called twice per item, once to skip items whose children are null and
        /// once to recurse, and it also receives the current level. For A with children B and C,
        /// where B has child D and C has an empty list, the result is A, B, C, D.
        /// </summary>
        public static IEnumerable<T> Flatten<T>(this IEnumerable<T> source, System.Func<T, IEnumerable<T>, IEnumerable<T>> childPropertySelector)
        {
            return source.Concat(
                     source.Where(item => childPropertySelector.Invoke(item, source) != null)
                           .SelectMany(itemBeingFlattened => Flatten<T>(childPropertySelector.Invoke(itemBeingFlattened, source), childPropertySelector)));
        }
    }
}
