/*
 * Updates the client page after the participation option changes. It first sends the
 * abbreviated-payment panel state to the calling connection. It then either renders and shows the
 * insurance-supplement partial view or tells the client to remove it. Finally an optional
 * post-notification handler refreshes every case summary section. All client calls go to the
 * single connection named in the notification.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.HubNotifications
{
    public class OptionParticipationNotificationHandler : IHubNotification<IPAParticipation>
    {
        private readonly Notifications.Common.IPostNotificationOperations _postNotificationOperationsHandler;
        /// <summary>
        /// Builds the view model that is rendered into the supplement partial view.
        /// </summary>
        private readonly Assembleurs.IAssembleurOptionParticipationViewModel _assembleurOptionParticipation;

        public OptionParticipationNotificationHandler(Notifications.Common.IPostNotificationOperations postNotificationOperationsHandler, Assembleurs.IAssembleurOptionParticipationViewModel assembleurOptionParticipation)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _assembleurOptionParticipation = assembleurOptionParticipation;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            var participation = (IPAParticipation)notification.NotificationObject;

            // Payment controls are disabled only when the option is AucuneParticipation, and the
            // specified-payment panel shows only for CodePaiementAbrege.Specifie.
            bool estDisabled = participation.CodeOptionParticipation == Core.Types.Enums.CodeOptionParticipation.AucuneParticipation;
            bool panelPaiementSpecifieVisible = participation.CodePaiementAbrege == Core.Types.Enums.CodePaiementAbrege.Specifie;

            // The payment code is sent as its enum name string, together with the payment duration
            // type and value.
            hub.Clients.Client(notification.ConnectionId).AssignerVisibilitePaiementAbrege(estDisabled, participation.CodePaiementAbrege.ToString(), panelPaiementSpecifieVisible, participation.TypeDureePaiementAbrege, participation.DureePaiementAbrege);

            GererSupplementAssurance(participation, notification, hub);

            if (_postNotificationOperationsHandler != null)
            {
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, Infrastructure.Types.UIEnums.CaseSummarySection.All);
            }
        }

        private void GererSupplementAssurance(IPAParticipation participation, NotificationParam notification, IHub hub)
        {
            // Any option other than SupplementAssurance, including AucuneParticipation, removes
            // the supplement section.
            if (participation.CodeOptionParticipation == Core.Types.Enums.CodeOptionParticipation.SupplementAssurance)
            {
                var protection = (IPACoverageEx)participation.IPAPolicyEx.First().Coverages.First();
                // Here the first transaction's Amount is sent unconverted.
                hub.Clients.Client(notification.ConnectionId).SetFieldValueForCoverage(protection.CoverageId, "Montant", protection.CaseTransactions.First().Amount);

                var viewModel = new Web.Models.VieParticipanteViewModel();
                viewModel = _assembleurOptionParticipation.AssemblerOptionParticipation(participation, protection);
                // The partial view is rendered on the server to an HTML string with empty view
                // data, and that string is pushed to the client.
                var viewHtml = Infrastructure.Helpers.ViewHelper.RenderPartialView("PartialView", "~/Views/Produit/_OptionParticipation_SupplementAssurance.cshtml", viewModel, new System.Web.Mvc.ViewDataDictionary());

                hub.Clients.Client(notification.ConnectionId).AfficherSupplementAssurance(viewHtml);
            }
            else
            {
                hub.Clients.Client(notification.ConnectionId).SupprimerSupplementAssurance();
            }
        }
    }
}
