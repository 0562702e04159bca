// Stands in for Z.EntityFramework.Plus.EF6 (QueryDeferred/QueryFuture): the count runs when its
// Value is first read.
using System;
using System.Linq;

namespace Z.EntityFramework.Plus
{
    public class QueryDeferred<TResult>
    {
        private readonly Func<TResult> _execute;

        public QueryDeferred(Func<TResult> execute)
        {
            _execute = execute;
        }

        public TResult Execute()
        {
            return _execute();
        }

        /// <summary>
        /// Each future runs its own count when first read; the library instead batches pending
        /// futures into one round trip.
        /// </summary>
        public QueryFutureValue<TResult> FutureValue()
        {
            return new QueryFutureValue<TResult>(_execute);
        }
    }

    public class QueryFutureValue<TResult>
    {
        private readonly Lazy<TResult> _value;

        public QueryFutureValue(Func<TResult> execute)
        {
            _value = new Lazy<TResult>(execute);
        }

        public TResult Value => _value.Value;
    }

    public static class QueryDeferredExtensions
    {
        public static QueryDeferred<int> DeferredCount<T>(this IQueryable<T> source)
        {
            return new QueryDeferred<int>(() => source.Count());
        }
    }
}
