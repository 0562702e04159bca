/*
 * Caches objects in the process-wide MemoryCache.Default under a key built from a name, one
 * parameter and a day. Reads and writes are both skipped while _CacheActive is false.
 */
using System;
using System.Runtime.Caching;

namespace VALVIVIO.IPA.Service.Produit.Helpers
{
    public class RuntimeCacheHelper : IRuntimeCacheHelper
    {
        /// <summary>
        /// Static, so switching it off affects every instance at once.
        /// </summary>
        public static bool _CacheActive = true;

        private string ConstruireClefItem(string clef, string param1, DateTime date)
        {
            // Only the year, month and day of date enter the key, so any two times on the same day
            // share an entry.
            return string.Format("{0}_{1}_{2:yyyyMMdd}", clef, param1, date);
        }

        public T ObtenirParDate<T>(string clef, string param1, DateTime date) where T : class
        {
            if (!_CacheActive) return null;
            var clefItem = ConstruireClefItem(clef, param1, date);
            var val = MemoryCache.Default[clefItem];
            return val as T;
        }

        public void AssignerParDate<T>(string clef, string param1, DateTime date, int nbHeures, T item) where T : class
        {

            if (!_CacheActive) return;
            var clefItem = ConstruireClefItem(clef, param1, date);
            // Add keeps an existing entry with the same key. Expiry is absolute, nbHeures hours
            // from now.
            MemoryCache.Default.Add(clefItem, item, DateTimeOffset.Now.AddHours(nbHeures));
        }
    }
}
