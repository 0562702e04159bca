/*
 * Result of the submission update, holding the submission after the update services have run.
 */
using System.Xml.Linq;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class UpdateNewBusinessSubmissionCommandResponse : CommandResponse
    {
        public XDocument NewBusinessSubmission { get; set; }
    }
}
