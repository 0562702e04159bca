/*
 * JSON body for the local illustration service: request XML text, file id and warm-up flag.
 */
namespace FendeVan.Core.Engines.Illustration.IllustrationServer.Offline
{
    public class OfflineIllustrationRequest
    {
        public bool WarmUpCall { get; set; }

        public string IllustrationRequest { get; set; }

        public string IllustrationServerFileId { get; set; }
    }
}
