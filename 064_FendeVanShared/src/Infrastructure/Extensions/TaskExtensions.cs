using System.Threading.Tasks;

namespace FendeVan.Shared.Infrastructure.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// A value already at hand as a finished task, for code that awaits it.
        /// </summary>
        public static Task<T> ToAsync<T>(this T value)
        {
            return Task.FromResult(value);
        }
    }
}
