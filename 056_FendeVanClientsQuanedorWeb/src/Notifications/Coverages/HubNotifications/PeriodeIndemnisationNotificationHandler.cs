/*
 * When the PeriodeIndemnisation field changes, rebuilds the client's avenant section before
 * running the post-notification operations. ReinitialiserAvenants queries the avenant service by
 * the coverage's policy and coverage ids and turns the result into a view model with the
 * protection assembler. It then renders that model through the _Avenants partial view and sends
 * the HTML to the calling connection. The post operations, with false and the DetailPrime section,
 * run only after that refresh completes, so a failure while fetching or rendering skips them.
 */
using System.Threading.Tasks;

using FendeVan.Core.Models;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Clients.Quanedor.Core.Models;
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using Microsoft.AspNet.SignalR.Hubs;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using CaseSummarySection = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums.CaseSummarySection;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    /// <summary>
    /// Replacement du __PeriodeIndemnisation Field Changed__ (CM_40)
    /// </summary>
    public class PeriodeIndemnisationNotificationHandler : IHubNotification<Coverage>
    {
        #region Private fields
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly IAvenant _serviceAvenant;
        private readonly IProtectionViewModel _assembleurProtection;
        #endregion

        public PeriodeIndemnisationNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler, IAvenant serviceAvenant, IProtectionViewModel assembleurProtection)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _serviceAvenant = serviceAvenant;
            _assembleurProtection = assembleurProtection;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // The notification object must be an IPACoverageEx, or this cast throws.
            await ReinitialiserAvenants(hub, (IPACoverageEx)notification.NotificationObject, notification.ConnectionId)
                            .ConfigureAwait(false);

            if (_postNotificationOperationsHandler != null)
            {
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.DetailPrime)
                    .ConfigureAwait(false);
            }
        }

        private async Task ReinitialiserAvenants(IHub hub, IPACoverageEx protection, string connectionId)
        {
            // Unlike the post handler, the avenant service and the assembler are used without a
            // null check, so both must be supplied.
            var avenantAdmissibles = await _serviceAvenant.ObtenirAvenants(new ObtenirAvenantsRequete
            {
                PoliceId = protection.PolicyId,
                CoverageId = protection.CoverageId
            }).ConfigureAwait(false);

            // This needs protection.Policy to be loaded, since its PolicyProductCode is read here,
            // and avenantAdmissibles to be non-null.
            var vmAvenant = _assembleurProtection.AssemblerAvenants(avenantAdmissibles.Donnees, protection.Policy.PolicyProductCode);

            // The ContexteVue view data gives the partial view the policy id as its selected
            // illustration.
            var html = ViewHelper.RenderPartialView("PartialView", "~/Views/Produit/Avenant/_Avenants.cshtml", vmAvenant, new System.Web.Mvc.ViewDataDictionary { { "ContexteVue", new ContexteViewModel { IllustrationSelectionnee = protection.PolicyId } } });

            hub.Clients.Client(connectionId).RemplacerSectionAvenant(html);
        }
    }
}
