/*
 * Synchronizes one portfolio in a given direction and reports progress over mediator
 * notifications. The handler refuses any type other than LocalToRemote or RemoteToLocal: it logs
 * the request, sends an UnknownSynchronizationType notification and returns an empty response. For
 * an accepted type it sends a "started" notification unless the call continues an earlier
 * synchronization. It then passes the request to ISynchronizePortfolioHelper and sends one
 * notification with the outcome. All notifications use the request's PortfolioId and ConnectionId,
 * and the helper's response goes back to the caller unchanged.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Synchronization.Helpers;
using FendeVan.Core.Workflows.Synchronization.Notifications;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Messages;
using log4net;
using ShortBus;
using System;
using System.Data.Entity.Validation;
using System.Security.Authentication;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Synchronization.Commands
{
	public class SynchronizePortfolioCommand : IAsyncRequest<SynchronizePortfolioCommandResponse>
	{
		public int PortfolioId { get; set; }
		public string ConnectionId { get; set; }
		public SynchronizationType SynchronizationType { get; set; }
		public bool ForceSynchronization { get; set; }
		/// <summary>
		/// When true, the handler skips the "started" notification.
		/// </summary>
		public bool ContinueSynchronization { get; set; }
	}

	public class SynchronizePortfolioCommandResponse : SynchronizationCommandResponse
	{
		/// <summary>
		/// Nullable. A rejected request returns a response with this value and every other field
		/// left at its default.
		/// </summary>
		public int? PortfolioId { get; set; }
		public int? PortfolioServerId { get; set; }
		public string Filename { get; set; }
	}

	[Bind]
	public class SynchronizePortfolioCommandHandler : IAsyncRequestHandler<SynchronizePortfolioCommand, SynchronizePortfolioCommandResponse>
	{
		private readonly ISynchronizePortfolioHelper _synchronizationPortfolioHelper;

		private readonly IMediator _mediator;

		private readonly ILog _log = LogManager.GetLogger(typeof(SynchronizePortfolioCommandHandler));

		public SynchronizePortfolioCommandHandler(IMediator mediator, ISynchronizePortfolioHelper synchronizationPortfolioHelper)
		{
			_mediator = mediator;
			_synchronizationPortfolioHelper = synchronizationPortfolioHelper;
		}

		public async Task<SynchronizePortfolioCommandResponse> HandleAsync(SynchronizePortfolioCommand request)
		{
			if ((request.SynchronizationType != SynchronizationType.LocalToRemote &&
				 request.SynchronizationType != SynchronizationType.RemoteToLocal))
			{
				_log.Error(
					$"Operation not permitted, Synchronization type {request.SynchronizationType} is not handle. This error should never happen.");
				await NotifySyncProgress(request.PortfolioId, request.ConnectionId, SynchronizationStatus.UnknownSynchronizationType);
				// No helper call is made, so nothing changes on either side.
				return new SynchronizePortfolioCommandResponse();
			}

			if (!request.ContinueSynchronization)
			{
				await NotifySyncProgress(request.PortfolioId, request.ConnectionId, MessageSeverity.Info, nameof(Synchronization_Resource.Synchronization_Started));
			}

			var synchronizePolicyCommandResponse = await _synchronizationPortfolioHelper.Synchronize(request);

			// Same rule as the batch handler: a helper message wins, and otherwise the status is
			// reported.
			if (!string.IsNullOrEmpty(synchronizePolicyCommandResponse.Message))
			{
				await NotifySyncProgress(request.PortfolioId, request.ConnectionId, synchronizePolicyCommandResponse.Severity, synchronizePolicyCommandResponse.Message);
			}
			else
			{
				await NotifySyncProgress(request.PortfolioId, request.ConnectionId, synchronizePolicyCommandResponse.SyncStatus);
			}
			return synchronizePolicyCommandResponse;
		}

		public async Task NotifySyncProgress(int portfolioId, string connectionId, SynchronizationStatus synchronizationStatus)
		{
			// Example: a status of Success gives Info with the key "Synchronization_Success",
			// while any other status gives Error.
			var messageSeverity = synchronizationStatus == SynchronizationStatus.Success ? MessageSeverity.Info : MessageSeverity.Error;
			await NotifySyncProgress(portfolioId, connectionId, messageSeverity, $"Synchronization_{synchronizationStatus}");
		}

		public async Task NotifySyncProgress(int portfolioId, string connectionId, MessageSeverity messageSeverity, string message)
		{
			await _mediator.NotifyAsync(new SynchronizationProgressNotification
			{
				PortfolioId = portfolioId,
				ConnectionId = connectionId,
				Message = new Message("SynchronizationCommandHandler", messageSeverity, message)
			});
		}
	}
}
