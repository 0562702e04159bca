// Stands in for EntityFramework.Extended (EntityFramework.Caching.CacheManager): an in-process cache
// over System.Runtime.Caching.MemoryCache.
using System.Runtime.Caching;

namespace EntityFramework.Caching
{
    public class CacheManager
    {
        private static readonly CacheManager _current = new CacheManager();
        private readonly MemoryCache _cache = MemoryCache.Default;

        public static CacheManager Current => _current;

        public object Get(string key)
        {
            return _cache.Get(key);
        }

        public bool Add(string key, object value)
        {
            _cache.Set(key, value, ObjectCache.InfiniteAbsoluteExpiration);
            return true;
        }

        public object Remove(string key)
        {
            return _cache.Remove(key);
        }
    }
}
