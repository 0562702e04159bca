/*
 * Holds the result of building an illustration request: an XML document, or null, and a success
 * flag.
 */
using System.Xml.Linq;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Illustration.Commands
{
    public class CreateIllustrationRequestCommandResponse : CommandResponse
    {
        public XDocument RequestDocument { get; set; }
        public bool IsRequestGenerationWasSuccessful { get; set; }
    }
}
