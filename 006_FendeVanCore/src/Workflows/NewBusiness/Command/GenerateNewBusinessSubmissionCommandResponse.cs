/*
 * Carries the generated submission XML; the handler returns null instead of this when it cannot
 * build one.
 */
using System.Xml.Linq;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class GenerateNewBusinessSubmissionCommandResponse : CommandResponse
    {
        public XDocument NewBusinessRequestDocument { get; set; }
    }
}
