using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Tools.Common
{
    /// <summary>
    /// Where a calc tool response is stored: its response key, illustration level and document
    /// type; a blank key or a missing type takes the caller's default.
    /// </summary>
    public class IllustrationPersistenceInformation
    {
        public string IllustrationResponseKey { get; set; }
        public string IllustrationLevel { get; set; }
        public BinaryDocumentType? IllustrationDocumentType { get; set; }
    }
}
