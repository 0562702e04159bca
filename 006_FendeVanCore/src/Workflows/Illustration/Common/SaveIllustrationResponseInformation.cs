/*
 * Adds the response text and its binary document type to the response identity, as input for
 * saving it.
 */
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Illustration.Common
{
    public class SaveIllustrationResponseInformation : IllustrationResponseInformation
    {
        public string Response { get; set; }
        public BinaryDocumentType BinaryDocumentType { get; set; }
    }
}
