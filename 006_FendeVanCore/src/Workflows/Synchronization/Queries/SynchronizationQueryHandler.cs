/*
 * Builds the list of portfolios waiting for synchronization, for display. The handler asks
 * ISynchronizationHelper for all pending rows and keeps each row whose local side is real or whose
 * remote side is owned. When the helper throws a communication or authentication error, the
 * handler logs it and sends a SynchronizationErrorNotification to the request's connection. It
 * still returns a normal response, with an empty row list and no messages, so callers learn of the
 * failure only through that notification. SynchronizationRow pairs the local and remote display
 * information for one portfolio.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Synchronization;
using FendeVan.Core.Workflows.Synchronization.Commands;
using FendeVan.Core.Workflows.Synchronization.Helpers;
using FendeVan.Core.Workflows.Synchronization.Notifications;
using FendeVan.Shared.Exceptions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Messages;
using log4net;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Security.Authentication;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Synchronization.Queries
{
	[Bind]
	public class SynchronizationQueryHandler : IAsyncRequestHandler<SynchronizationQuery, SynchronizationQueryResponse>
	{
		private readonly ISynchronizationHelper _synchronizationHelper;
		private readonly IMediator _mediator;
		readonly ILog _log = LogManager.GetLogger(typeof(SynchronizationQueryHandler));

		public SynchronizationQueryHandler(ISynchronizationHelper synchronizationHelper, IMediator mediator)
		{
			_synchronizationHelper = synchronizationHelper;
			_mediator = mediator;
		}

		public async Task<SynchronizationQueryResponse> HandleAsync(SynchronizationQuery request)
		{
			SynchronizationQueryResponse response = new SynchronizationQueryResponse();
			try
			{
				var unSyncPolicies = await _synchronizationHelper.GetAllUnSyncPortfolios();
				// A local spacer is kept only when the remote side is owned. A row with a real
				// local side is always kept.
				response.SynchronizationQueryRows = unSyncPolicies.Where(r => !r.Local.IsSpacer || r.Remote.IsOwner).ToList();
			}
			catch (CommunicationException e)
			{
				_log.Error("CommunicationException", e);
				// Sends a resource key in the notification, not the exception text.
				await NotifySynchronizationError(request.ConnectionId, nameof(Synchronization_Resource.Synchronization_ErrorCommunication_Alert));
			}
			catch (AuthenticationException e)
			{
				_log.Error("AuthenticationException", e);
				// Sends the exception's own message in the notification.
				await NotifySynchronizationError(request.ConnectionId, e.Message);
			}
			// After an error the rows list is still the empty list from the constructor.
			return response;
		}

		public async Task NotifySynchronizationError(string connectionId, string message)
		{
			await _mediator.NotifyAsync(new SynchronizationErrorNotification
			{
				ConnectionId = connectionId,
				Messages = new List<Message>
				{
					new Message(nameof(SynchronizationQueryHandler), MessageSeverity.Error, message)
				}
			});
		}
	}

	public class SynchronizationQueryResponse : Core.Workflows.Common.Responses.CommandResponse
	{
		public SynchronizationQueryResponse()
		{
			// Both constructors fill the list, so it is never null right after construction.
			SynchronizationQueryRows = new List<SynchronizationRow>();
		}

		public SynchronizationQueryResponse(Message message) : base(message)
		{
			SynchronizationQueryRows = new List<SynchronizationRow>();
		}

		public List<SynchronizationRow> SynchronizationQueryRows { get; set; }
	}

	public class SynchronizationRow
	{
		/// <summary>
		/// Example: Local id 7 gives 7. Local id 0 with Remote id 42 gives 42. Local must not be
		/// null.
		/// </summary>
		public int Id => Local.PortfolioId > 0 ? Local.PortfolioId : Remote.PortfolioId;
		public SyncPortfolioDisplayInformation Local { get; set; }
		public SyncPortfolioDisplayInformation Remote { get; set; }
		/// <summary>
		/// A separate property from the Local and Remote modified dates that the batch handler
		/// compares.
		/// </summary>
		public DateTime ModifiedDate { get; set; }
	}
}
