/*
 * Handles a payment-mode change on a policy by running the shared post-notification pipeline
 * across all summary sections. The notification is forwarded unchanged, so ForceValidation keeps
 * whatever value the caller set. The mediator and current-information service are stored by the
 * constructor, but only the pipeline handler is called in this handler's code.
 */
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Repositories.Services;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using System.Linq;
using System.Threading.Tasks;
using System;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Policies.HubNotifications
{
    public class PaymentModePolicyFieldChangedNotificationHandler : IHubNotification<Policy>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService _currentInformationService;

        public PaymentModePolicyFieldChangedNotificationHandler(IMediator mediator,ICurrentInformationService currentInformationService,IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _mediator = mediator;
            _currentInformationService = currentInformationService;
        }
        /// <summary>
        /// No early exit on action type here, unlike the effective-date and calculation handlers,
        /// so every action type reaches the pipeline.
        /// </summary>
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
           
            if (_postNotificationOperationsHandler != null)
            {
                // Arguments false and CaseSummarySection.All match the effective-date handler's
                // call, but without forcing validation first.
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All);
            }
        }
    }
}
