using System.Threading.Tasks;

namespace FendeVan.Shared.Infrastructure.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// The value, already read, as a completed task, so it can be awaited like an async read.
        /// </summary>
        public static Task<T> ToAsync<T>(this T value)
        {
            return Task.FromResult(value);
        }
    }
}
