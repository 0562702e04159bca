/*
 * Holds an update's bytes or external URI; JsonIgnore keeps the back reference to Update out of
 * Json.NET serialization.
 */
using Newtonsoft.Json;

namespace FendeVan.Core.Models
{
    public class UpdateContent
    {
        public int UpdateId { get; set; }

        public string ExternalContentUri { get; set; }

        public byte[] Content { get; set; }

        [JsonIgnore]
        public virtual Update Update { get; set; }
    }
}
