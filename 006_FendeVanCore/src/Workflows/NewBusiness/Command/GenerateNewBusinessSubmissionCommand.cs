/*
 * Request asking for a new business submission document built from the listed policies'
 * illustration requests.
 */
using System.Collections.Generic;
using ShortBus;

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class GenerateNewBusinessSubmissionCommand : IAsyncRequest<GenerateNewBusinessSubmissionCommandResponse>
    {
        public List<int> PolicyIds { get; set; }
    }
}
