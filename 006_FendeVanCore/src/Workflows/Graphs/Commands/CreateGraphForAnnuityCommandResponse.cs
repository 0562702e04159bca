/*
 * Carries the built annuity graph, which is set even when an error is reported.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Graphs.Commands
{
    public class CreateGraphForAnnuityCommandResponse : CommandResponse
    {
        public Graph Graph { get; set; }
    }
}
