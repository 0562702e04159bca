/*
 * Updates the Protections section when an insured is added to or removed from a coverage, talking
 * only to the connection that made the change. It first clears the coverage's summary messages.
 * For an Add action only, it then refreshes the policy's applicable coverage options and the
 * coverage's insured list, and renders an editable row for the new insured. For every action it
 * re-queries the coverage through the mediator to set the add and remove insured buttons. Last, it
 * runs the post-notification operations over all case summary sections when that dependency is
 * present.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Core.Models.Constants;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Client.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using System;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    public class AjouterAssureCoverageFieldChangedNotificationHandler : IHubNotification<Coverage>
    {
        #region Global Variables
        #region Injections Variables & Types
        private readonly IPostNotificationOperations postNotificationOperationsHandler;
        private readonly IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper;
        private readonly IMediator mediator;
        private readonly IRefreshCoverageNotificationHandlerHelper refreshCoverageNotificationHandlerHelper;
        private readonly Client serviceClient;
        private readonly IProtection serviceProtection;
        private readonly IProtectionViewModel assembleurProtection;
        private readonly IIllustration serviceIllustration;
        #endregion
        #endregion

        #region Constructor
        public AjouterAssureCoverageFieldChangedNotificationHandler(
            IMediator mediator,
            IPostNotificationOperations postNotificationOperationsHandler,
            IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper,
            IRefreshCoverageNotificationHandlerHelper refreshCoverageNotificationHandlerHelper,
            Client serviceClient,
            IProtection serviceProtection,
            IProtectionViewModel assembleurProtection,
            IIllustration serviceIllustration)
        {
            this.postNotificationOperationsHandler = postNotificationOperationsHandler;
            this.refreshInsuredNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
            this.mediator = mediator;
            this.refreshCoverageNotificationHandlerHelper = refreshCoverageNotificationHandlerHelper;
            this.serviceClient = serviceClient;
            this.serviceIllustration = serviceIllustration;
            this.assembleurProtection = assembleurProtection;
            this.serviceProtection = serviceProtection;
        }
        #endregion

        #region Method Functions
        /// <summary>
        /// When the user adds or remove an insured from the coverage refresh the combo box
        /// * * * PROTECTIONS * * *
        /// </summary>
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // NotificationObject must be an IPACoverageEx; any other type throws
            // InvalidCastException.
            var coverageEntity = (IPACoverageEx)notification.NotificationObject;
            // Formats as "{entity type}_{coverage id}": for CoverageId 42 the enum name gives
            // "Coverage_42", which is passed to RetirerMessageSommaireDebutePar.
            var msgId = string.Format("{0}_{1}", IPAEntityType.Coverage, coverageEntity.CoverageId);

            //Remove message

            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(msgId);


            //Utilisé pour ajouter une nouvelle ligne à la section Protections quand l'utilisateur ajoute un assuré
            if (notification.ActionType == CommandActionType.Add)
            {
                // Passes null as the first argument and refreshes by the coverage's PolicyId.
                await refreshInsuredNotificationHandlerHelper.RefreshApplicableCovOptions(null, hub, coverageEntity.PolicyId);
                await refreshCoverageNotificationHandlerHelper.RefreshInsuredsForCoverage(coverageEntity, notification, hub, notification.EntityId);
                // The new row is rendered only after the insured list is refreshed, so its data
                // comes from the updated protection.
                await AfficherNouvelleLigne(coverageEntity, notification, hub);
            }

            // The coverage is queried again after the add steps, so PeutAjouterAssure and
            // PeutRetirerAssure reflect the change; the last button argument is true only for a
            // Single lives coverage.
            var coverage = (await mediator.RequestThrowAsync(new CoverageQuery { CoverageId = coverageEntity.CoverageId })).Data.Coverage;
            hub.Clients.Client(notification.ConnectionId).HandleAddInsuredButton(coverageEntity.CoverageId, coverage.PeutAjouterAssure, coverage.PeutRetirerAssure, coverageEntity.CoverageLivesType == CoverageLivesType.Single);

            // This dependency may be absent; when present it runs with false and
            // CaseSummarySection.All.
            if (postNotificationOperationsHandler != null)
            {
                await
                    postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All);
            }
        }

        /// <summary>
        /// Si un assuré est ajouté, la ligne affichée dans la section Protections est modifiée afin que l'utilisateur puisse modifier les valeurs
        /// assurée qui viennent d'être ajoutées
        /// </summary>
        private async Task AfficherNouvelleLigne(Coverage coverageEntity, NotificationParam notification, IHub hub)
        {
            // View data for the partial view, marking the row as new and carrying the policy id;
            // more keys are added once the view model is built.
            var additionnalData = new ViewDataDictionary
            {
                {"NouvelleLigne", true},
                {"PolicyId", notification.PolicyId}
            };
            var clients = serviceClient.ObtenirClients(notification.PolicyId);
            // Donnees is read without checking whether the policy lookup succeeded.
            var police = serviceIllustration.ObtenirPolice(notification.PolicyId).Donnees;
            var protection = (await serviceProtection.ObtenirProtection(coverageEntity.CoverageId)).Donnees;
            // Builds the protection view model from the protection, the policy's clients and
            // several policy settings; its AssuresInfo gives the row's model and index.
            var protectionViewModel = await assembleurProtection.AssemblerProtection(protection, clients, police.DateEffective, police.EstCotationSpeciale, police.Plateforme, police.SituationFamiliale, police.CodeProvince, police.AppliquerRabais);
            additionnalData.Add("PeutEtreRetire", protectionViewModel.PeutRetirerAssure);
            additionnalData.Add("Famille", protectionViewModel.FamilleSelectionnee);
            additionnalData.Add("CoverageId", coverageEntity.CoverageId);
            additionnalData.Add("Plateforme", police.Plateforme);
            // The id joins the coverage id's digits with the new insured's index in AssuresInfo
            // before converting to int: CoverageId 125 with index 2 gives "1252", so 1252. If no
            // insured matches, FindIndex returns -1 and "125-1" throws FormatException; a joined
            // value beyond int range throws OverflowException.
            additionnalData.Add("protectionid", Convert.ToInt32(string.Format("{0}{1}", coverageEntity.CoverageId, protectionViewModel.AssuresInfo.FindIndex(x => x.IdSelectionnee == (int)notification.FieldValue))));
            // FieldValue is cast to int as the added insured's id; when no entry in AssuresInfo
            // matches, the partial view gets a null model.
            var html = ViewHelper.RenderPartialView("PartialView", "~/Views/Shared/EditorTemplates/AssureSelectionnee.cshtml", protectionViewModel.AssuresInfo.FirstOrDefault(f => f.IdSelectionnee == (int)notification.FieldValue), additionnalData);
            var data = new { id = coverageEntity.CoverageId, html };
            // Sends the coverage id and the rendered HTML to the caller as one anonymous object.
            hub.Clients.Client(notification.ConnectionId).SetCoverageTypeToJoint(data);
        }
        #endregion
    }
}
