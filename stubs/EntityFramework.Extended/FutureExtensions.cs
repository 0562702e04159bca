// Stands in for EntityFramework.Extended (future queries): the count runs when its Value is first
// read.
using System;
using System.Linq;

namespace EntityFramework.Extensions
{
    public class FutureCount
    {
        private readonly Lazy<int> _value;

        public FutureCount(Func<int> execute)
        {
            _value = new Lazy<int>(execute);
        }

        public int Value => _value.Value;
    }

    public static class FutureExtensions
    {
        public static FutureCount FutureCount<T>(this IQueryable<T> source)
        {
            return new FutureCount(() => source.Count());
        }
    }
}
