/*
 * Reacts to an effective-date change on a policy. When the notification carries adjustment
 * messages and the policy is not a special quotation, it first pushes the adjusted effective date
 * into the client's DateEtablissement field, then, unless the action is ChangeRequestedReasonType,
 * reruns the shared pipeline with validation forced on for every summary section. Otherwise it
 * sends the client a redirect with an empty URL and runs no pipeline. All client calls target only
 * the connection that raised the notification.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using Microsoft.AspNet.SignalR.Hubs;
using System.Linq;
using System.Threading.Tasks;
using ProtectionViewModel = FendeVan.Clients.Quanedor.Web.Assembleurs.ProtectionViewModel;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Policies.HubNotifications
{
    public class EffectiveDatePolicyFieldChangedNotificationHandler : IHubNotification<Policy>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly IRefreshCoverageNotificationHandlerHelper _refreshCoverageNotificationHandlerHelper;
        private readonly IRefreshInsuredNotificationHandlerHelper _refreshInsuredNotificationHandlerHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ProtectionViewModel _assembleurOption;

        public EffectiveDatePolicyFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler, IFendeVanDbContextFactory dbContextFactory,
                                                              IRefreshCoverageNotificationHandlerHelper refreshCoverageNotificationHandlerHelper,
                                                              IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper, ProtectionViewModel assembleurOption)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _refreshCoverageNotificationHandlerHelper = refreshCoverageNotificationHandlerHelper;
            _refreshInsuredNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
            _dbContextFactory = dbContextFactory;
            _assembleurOption = assembleurOption;

        }
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // A hard cast: a NotificationObject that is not an IPAPolicyEx throws
            // InvalidCastException here, and a null one passes the cast but fails on the next
            // property access.
            IPAPolicyEx policyEntity = (IPAPolicyEx)notification.NotificationObject;
            // Both conditions must hold; an empty AdjustmentMessages collection or a special
            // quotation takes the redirect branch, even when the date itself changed.
            if (notification.AdjustmentMessages.Any() && !policyEntity.EstCotationSpeciale)
            {
                // EffectiveDate.Value throws if the date is null. The field is pushed before the
                // action-type check, so even a ChangeRequestedReasonType action still shows the
                // adjusted date.
                hub.Clients.Client(notification.ConnectionId).SetField("DateEtablissement", policyEntity.EffectiveDate.Value.ToString(Settings.Culture_ShortDatePattern)); // on met la date controle applique par defaut par la vic avant de rediriger pour eviter d'avoir la mauvaise date affiche

                // Exiting here keeps the date already sent to the client but skips forced
                // validation and the pipeline.
                if (notification.ActionType == CommandActionType.ChangeRequestedReasonType) return;

                if (_postNotificationOperationsHandler != null)
                {
                    //mettre la validation sur la date a true pour que la redirection drivee avec les messages de validation s'effectue
                    notification.ForceValidation = true;
                    //on se rend sur la date propose
                    await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All);

                }
            }
            else
            {
                // The redirect path never runs the pipeline, so no validation messages or summary
                // refresh reach the client from this handler.
                hub.Clients.Client(notification.ConnectionId).RedirectToUrl("");
            }
        }
    }
}
