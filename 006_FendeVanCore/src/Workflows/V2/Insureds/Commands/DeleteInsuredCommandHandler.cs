/*
 * Handles the delete request by passing the insured id to the delete helper and returning the
 * helper's boolean as the response's Success.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.V2.Insureds.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands
{
    [Bind(null)]
    public class DeleteInsuredCommandHandler : IAsyncRequestHandler<DeleteInsuredCommand, DeleteInsuredCommandResponse>
    {
        private readonly IDeleteInsuredCommandHelper _deleteInsuredCommandHelper;

        public DeleteInsuredCommandHandler(IDeleteInsuredCommandHelper deleteInsuredCommandHelper)
        {
            _deleteInsuredCommandHelper = deleteInsuredCommandHelper;
        }

        /// <summary>
        /// The handler adds no checks of its own. The helper alone decides what counts as failure,
        /// and any exception it throws is not caught here.
        /// </summary>
        public virtual async Task<DeleteInsuredCommandResponse> HandleAsync(DeleteInsuredCommand command)
        {
            return new DeleteInsuredCommandResponse
            {
                Success = await _deleteInsuredCommandHelper.Delete(command.InsuredId)
            };
        }
    }
}
