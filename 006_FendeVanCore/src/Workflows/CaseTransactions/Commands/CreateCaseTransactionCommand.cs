/*
 * Carries the inputs for creating a case transaction through the ShortBus mediator, and its
 * handler answers with a CreateCaseTransactionCommandResponse.
 */
using ShortBus;
using FendeVan.Core.Workflows.CaseTransactions.Common;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    public class CreateCaseTransactionCommand : IAsyncRequest<CreateCaseTransactionCommandResponse>
    {
        public string ConnectionId { get; set; }
        public bool RunCalc { get; set; }
        public CaseTransactionInformation CaseTransactionInformation { get; set; }
        public bool UseDefaultValues { get; set; }
    }
}
