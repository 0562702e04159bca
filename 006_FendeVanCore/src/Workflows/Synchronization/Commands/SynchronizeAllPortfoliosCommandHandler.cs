/*
 * Synchronizes every pending portfolio that both sides own. The handler first gets all rows from
 * ISynchronizationHelper. It then runs the rows in batches: the rows in a batch run together, and
 * each batch finishes before the next one starts. For each row it picks a direction from the
 * spacer flags and the modified dates, sends a "started" progress notification, calls
 * ISynchronizePortfolioHelper.Synchronize and sends a second notification with the result.
 * Progress goes out only through mediator notifications, so a successful run returns a bare
 * response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Workflows.Synchronization.Notifications;
using FendeVan.Shared.Exceptions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using log4net;
using ShortBus;
using System.Security.Authentication;
using FendeVan.Core.Workflows.Synchronization.Helpers;
using FendeVan.Core.Workflows.Synchronization.Queries;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Workflows.Synchronization.Commands
{
	public class SynchronizeAllPortfoliosCommandResponse : Core.Workflows.Common.Responses.CommandResponse
	{
		public SynchronizeAllPortfoliosCommandResponse()
		{
		}

		public SynchronizeAllPortfoliosCommandResponse(Message message) : base(message)
		{
		}

		public List<SynchronizePortfolioCommandResponse> SynchronizePolicyCommandResponses { get; set; }
	}

	[Bind]
	public class SynchronizeAllPortfoliosCommandHandler : IAsyncRequestHandler<SynchronizeAllPortfoliosCommand, SynchronizeAllPortfoliosCommandResponse>
	{
		private readonly IMediator _mediator;
		private readonly ISynchronizationHelper _synchronizationHelper;
		private readonly ISynchronizePortfolioHelper _synchronizationPortfolioHelper;

		public SynchronizeAllPortfoliosCommandHandler(IMediator mediator, ISynchronizationHelper synchronizationHelper, ISynchronizePortfolioHelper synchronizationPortfolioHelper)
		{
			_mediator = mediator;
			_synchronizationHelper = synchronizationHelper;
			_synchronizationPortfolioHelper = synchronizationPortfolioHelper;
		}

		public async Task<SynchronizeAllPortfoliosCommandResponse> HandleAsync(SynchronizeAllPortfoliosCommand request)
		{
			IList<SynchronizationRow> rowsToSync;
			try
			{
				rowsToSync = await _synchronizationHelper.GetAllUnSyncPortfolios();
				// Rows are kept only when both Local and Remote are marked as owner.
				rowsToSync = rowsToSync.Where(r => r.Local.IsOwner && r.Remote.IsOwner).ToList();
			}
			catch (CommunicationException e)
			{
				// A communication failure returns a fixed resource key, not the exception text.
				return new SynchronizeAllPortfoliosCommandResponse(new Message(nameof(SynchronizationQueryHandler), MessageSeverity.Error, "Synchronization_CommunicationError"));
			}
			catch (AuthenticationException e)
			{
				// An authentication failure returns the exception's own message.
				return new SynchronizeAllPortfoliosCommandResponse(new Message(nameof(SynchronizationQueryHandler), MessageSeverity.Error, e.Message));
			}

			// Example: 10 rows with a batch size of 4 gives i = 0, 4 and 8, so the batches hold 4,
			// 4 and 2 rows.
			for (var i = 0; i < rowsToSync.Count; i += request.SyncBatchSize)
			{
				await Task.WhenAll(rowsToSync.Skip(i).Take(request.SyncBatchSize).Select(row => SynchronizePolicy(row, request.ConnectionId)));
			}

			return new SynchronizeAllPortfoliosCommandResponse();
		}

		/// <summary>
		/// The command always sets ForceSynchronization. It starts from row.Id, which is the local
		/// id when that is above zero and the remote id otherwise.
		/// </summary>
		public async Task SynchronizePolicy(SynchronizationRow row, string connectionId)
		{
			var command = new SynchronizePortfolioCommand
			{
				ForceSynchronization = true,
				PortfolioId = row.Id
			};

			// A missing remote side or a newer local date pushes to remote. When the dates are
			// equal and neither side is a spacer, neither branch runs and SynchronizationType
			// keeps its default value.
			if (row.Remote.IsSpacer || row.Local.ModifiedDate > row.Remote.ModifiedDate)
			{
				command.SynchronizationType = SynchronizationType.LocalToRemote;
			}
			else if (row.Local.IsSpacer || row.Remote.ModifiedDate > row.Local.ModifiedDate)
			{
				command.SynchronizationType = SynchronizationType.RemoteToLocal;
				// Pulling from remote uses the remote portfolio id, not row.Id.
				command.PortfolioId = row.Remote.PortfolioId;
			}

			await NotifySyncProgress(row.Id, connectionId, MessageSeverity.Info, nameof(Synchronization_Resource.Synchronization_Started));

			var syncResponse = await _synchronizationPortfolioHelper.Synchronize(command);

			// The result notification uses the id carried by the response, not row.Id.
			await NotifySyncProgress(syncResponse, connectionId);
		}

		public async Task NotifySyncProgress(SynchronizePortfolioCommandResponse response, string connectionId)
		{
			// Sends the helper's message and severity when a message is present. Otherwise the
			// status is turned into a message.
			if (!string.IsNullOrEmpty(response.Message) && response.PortfolioId != null)
			{
				await NotifySyncProgress(response.PortfolioId.Value, connectionId, response.Severity, response.Message);
			}
			else
			{
				await NotifySyncProgress(response.PortfolioId.Value, connectionId, response.SyncStatus);
			}
		}

		public async Task NotifySyncProgress(int portfolioId, string connectionId, SynchronizationStatus synchronizationStatus)
		{
			// Success maps to Info and every other status maps to Error. The message key is built
			// from the status name, so Success becomes "Synchronization_Success".
			var messageSeverity = synchronizationStatus == SynchronizationStatus.Success ? MessageSeverity.Info : MessageSeverity.Error;
			await NotifySyncProgress(portfolioId, connectionId, messageSeverity, $"Synchronization_{synchronizationStatus}");
		}

		public async Task NotifySyncProgress(int portfolioId, string connectionId, MessageSeverity messageSeverity, string message)
		{
			// The source name of the message is always "SynchronizationCommandHandler", whichever
			// handler sends it.
			await _mediator.NotifyAsync(new SynchronizationProgressNotification
			{
				PortfolioId = portfolioId,
				ConnectionId = connectionId,
				Message = new Message("SynchronizationCommandHandler", messageSeverity, message)
			});
		}
	}
}
