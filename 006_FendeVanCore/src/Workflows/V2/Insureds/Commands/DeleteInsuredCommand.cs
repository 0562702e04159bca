/*
 * Request to delete the insured with the given id, answered with a success flag.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands
{
    public class DeleteInsuredCommand : IAsyncRequest<DeleteInsuredCommandResponse>
    {
        public int InsuredId { get; set; }
    }
}
