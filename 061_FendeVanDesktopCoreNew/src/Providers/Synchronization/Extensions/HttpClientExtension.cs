/*
 * Posts a value as JSON through a Json.NET formatter. The formatter writes $id/$ref markers for
 * shared references and $type names for objects, so the receiver can rebuild the object graph with
 * its concrete types.
 */
using System.Net.Http;
using System.Threading.Tasks;

using FendeVan.Core.Infrastructure.Serialization;
using FendeVan.Desktop.CoreNew.Infrastructure.Serialization;
using JsonNetFormatter = FendeVan.Desktop.CoreNew.Infrastructure.Serialization.JsonNetFormatter;

using Newtonsoft.Json;

namespace FendeVan.Desktop.CoreNew.Providers.Synchronization.Extensions
{
    public static class HttpClientExtension
    {
        public static async Task<HttpResponseMessage> CustomPostAsJsonAsync<T>(this HttpClient client,
            string requestUri, T value)
        {
            // A new formatter is built on each call. Ignore drops references that would loop back,
            // PreserveReferencesHandling.All writes repeated objects once and then as $ref, and
            // Formatting.None keeps the body compact.
            var customFormatter = new JsonNetFormatter(new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                PreserveReferencesHandling = PreserveReferencesHandling.All,
                Formatting = Formatting.None,
                TypeNameHandling = TypeNameHandling.Objects
            });
            // The System.Net.Http.Formatting PostAsync overload serializes value with the custom
            // formatter and resolves requestUri against the client's BaseAddress.
            return await client.PostAsync(requestUri, value, customFormatter);
        }
    }
}
