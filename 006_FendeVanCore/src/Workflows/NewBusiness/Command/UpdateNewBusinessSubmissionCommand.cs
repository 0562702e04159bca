/*
 * Input for merging an illustration request into an existing new business submission; the handler
 * returns this same submission instance.
 */
using System.Xml.Linq;
using ShortBus;

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class UpdateNewBusinessSubmissionCommand : IAsyncRequest<UpdateNewBusinessSubmissionCommandResponse>
    {
        public XDocument NewBusinessSubmission { get; set; }
        public XDocument IllustrationRequest { get; set; }
    }
}
