/*
 * Creates one transaction through the ShortBus mediator. The handler copies the command's data and
 * flags into a CreateTransactionInformation, gets a database context from the factory and passes
 * both to the create-transaction helper. It then wraps the helper's transaction and messages in a
 * CommandResponse subtype. The synchronous and asynchronous entry points follow the same steps.
 */
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Models;
using ShortBus;
using FendeVan.Core.Workflows.Transactions.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Infrastructure.Interceptors;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Transactions.Commands.Information;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    /// <summary>
    /// Request message answered by CreateTransactionCommandHandler; the handler reads none of these
    /// properties itself and passes them unchanged to the helper.
    /// </summary>
    public class CreateTransactionCommand : IAsyncRequest<CreateTransactionCommandResponse>
	{
		public TransactionInformation TransactionInformation { get; set; }
		public string ConnectionId { get; set; }
		public bool RunCalc { get; set; }
		public bool UseDefaultValues { get; set; }
	}

	[Bind]
    public class CreateTransactionCommandHandler :
		IAsyncRequestHandler<CreateTransactionCommand, CreateTransactionCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly ICreateTransactionCommandHelper _createTransactionCommandHelper;

		public CreateTransactionCommandHandler(IFendeVanDbContextFactory dbContextFactory,
			ICreateTransactionCommandHelper createTransactionCommandHelper)
        {
            _dbContextFactory = dbContextFactory;
			_createTransactionCommandHelper = createTransactionCommandHelper;
		}

		[Logging]
		public virtual async Task<CreateTransactionCommandResponse> HandleAsync(CreateTransactionCommand command)
        {
			// A context is requested on every call and handed to the helper, so the handler keeps
			// no context of its own between requests.
			var dbContext = _dbContextFactory.Get();

			var createTransactionInformation = new CreateTransactionInformation
			{
				TransactionInformation = command.TransactionInformation,
				ConnectionId = command.ConnectionId,
				RunCalc = command.RunCalc,
				UseDefaultValues = command.UseDefaultValues
			};

			var response = await _createTransactionCommandHelper.CreateTransactionAsync(createTransactionInformation, dbContext);		

            // Only Transaction and Messages from the helper's result are copied into the command
            // response.
            return new CreateTransactionCommandResponse
            {
				Transaction = response.Transaction,
				Messages = response.Messages
            };
        }

		[Logging]
		public virtual CreateTransactionCommandResponse Handle(CreateTransactionCommand command)
		{
			var dbContext = _dbContextFactory.Get();

			var createTransactionInformation = new CreateTransactionInformation
			{
				TransactionInformation = command.TransactionInformation,
				ConnectionId = command.ConnectionId,
				RunCalc = command.RunCalc,
				UseDefaultValues = command.UseDefaultValues
			};

			var response = _createTransactionCommandHelper.CreateTransaction(createTransactionInformation, dbContext);

			return new CreateTransactionCommandResponse
			{
				Transaction = response.Transaction,
				Messages = response.Messages
			};
		}			
	}

	public class CreateTransactionCommandResponse : CommandResponse
	{
		public Transaction Transaction { get; set; }
	}
}
