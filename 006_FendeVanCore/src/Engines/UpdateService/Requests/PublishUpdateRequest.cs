/*
 * Holds what publishing an update carries: application tag, creator, comment, mandatory flag,
 * external content URI and raw content bytes.
 */
namespace FendeVan.Core.Engines.UpdateService.Requests
{
    public class PublishUpdateRequest
    {
        public string ApplicationTag { get; set; }
        public string Creator { get; set; }
        public string Comment { get; set; }
        public bool IsMandatory { get; set; }
        public string ExternalContentUri { get; set; }
        public byte[] Content { get; set; }
    }
}
