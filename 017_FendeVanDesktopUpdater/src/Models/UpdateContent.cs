/*
 * Payload of an update; its back-reference to Update is skipped in JSON output.
 */
using Newtonsoft.Json;

namespace FendeVan.Desktop.Updater.Models
{
    public class UpdateContent
    {
        public int UpdateId { get; set; }
        public string ExternalContentUri { get; set; }
        public byte[] Content { get; set; }

        [JsonIgnore] public virtual Update Update { get; set; }
    }
}
