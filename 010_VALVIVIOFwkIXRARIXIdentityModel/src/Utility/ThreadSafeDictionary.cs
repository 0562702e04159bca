/*
 * Wraps a generic Dictionary so that every member takes the same private lock object, which makes
 * each single call atomic across threads. A sequence such as ContainsKey followed by the indexer
 * takes the lock twice, and another thread can change the entry in between. TryGetValue is the
 * one-step way to test and read.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Utility
{
    internal class ThreadSafeDictionary<TKey, TValue>
    {
        private object _lock;
        private System.Collections.Generic.Dictionary<TKey, TValue> _dictionary;
        public ThreadSafeDictionary()
        {
            _lock = new object();
            _dictionary = new System.Collections.Generic.Dictionary<TKey, TValue>();
        }
        public ThreadSafeDictionary(System.Collections.Generic.IEqualityComparer<TKey> comparer)
        {
            _lock = new object();
            _dictionary = new System.Collections.Generic.Dictionary<TKey, TValue>(comparer);
        }
        /// <summary>
        /// Unlike Dictionary.Add, a key that is already present is left as it is and no exception
        /// is thrown, so the first value added wins; use the indexer setter to overwrite.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            lock (_lock)
            {
                if (!_dictionary.ContainsKey(key))
                {
                    _dictionary.Add(key, value);
                }
            }
        }
        public void Clear()
        {
            lock (_lock)
            {
                _dictionary.Clear();
            }
        }
        public int Count
        {
            get
            {
                lock (_lock)
                {
                    return _dictionary.Count;
                }
            }
        }
        public bool ContainsKey(TKey key)
        {
            lock (_lock)
            {
                return _dictionary.ContainsKey(key);
            }
        }
        /// <summary>
        /// The getter throws KeyNotFoundException for a missing key, while the setter inserts or
        /// replaces.
        /// </summary>
        public TValue this[TKey key]
        {
            get
            {
                lock (_lock)
                {
                    return _dictionary[key];
                }
            }
            set
            {
                lock (_lock)
                {
                    _dictionary[key] = value;
                }
            }
        }
        public System.Collections.Generic.ICollection<TKey> Keys
        {
            get
            {
                lock (_lock)
                {
                    // This returns a copy of the key collection taken under the lock, so enumerating
                    // it afterwards does not race with other writers.
                    return new System.Collections.Generic.List<TKey>(_dictionary.Keys);
                }
            }
        }
        public bool Remove(TKey key)
        {
            lock (_lock)
            {
                return _dictionary.Remove(key);
            }
        }
        /// <summary>
        /// Dictionary.TryGetValue's out argument writes through this ref parameter, so on a miss
        /// the caller's variable is reset to default(TValue) and false is returned.
        /// </summary>
        public bool TryGetValue(TKey key, ref TValue value)
        {
            lock (_lock)
            {
                return _dictionary.TryGetValue(key, out value);
            }
        }
        public System.Collections.Generic.ICollection<TValue> Values
        {
            get
            {
                lock (_lock)
                {
                    // As with Keys, a copy of the value collection is taken under the lock.
                    return new System.Collections.Generic.List<TValue>(_dictionary.Values);
                }
            }
        }
    }
}
