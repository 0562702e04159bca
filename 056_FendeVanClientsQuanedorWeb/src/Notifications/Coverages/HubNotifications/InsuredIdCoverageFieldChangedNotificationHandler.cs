/*
 * Reacts to a change of the insured chosen on a coverage by pushing SignalR updates to the one
 * connection that made the change. For one specific product code it only asks the client to
 * redirect. Otherwise it retires the coverage's pending summary messages. If the adjustment
 * messages include a critical one, it pushes back a field value. If not, it rebuilds the
 * protection view model, renders a partial view (health-care platform or other) and sends the
 * HTML. It then refreshes buttons, surcharges, options and applicable coverage options, and
 * finally runs the shared post-notification step for the premium-detail section.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications.Helpers;
using FendeVan.Core;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Validation.Common;
using Microsoft.AspNet.SignalR.Hubs;
using VALVIVIO.IPA.Service.Client.BusinessWorkflow;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using PlateformeType = FendeVan.Clients.Quanedor.Web.Types.UIEnums.PlateFormeProduit;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    /// <summary>
    /// Hub notification for coverages; every client call below targets only
    /// notification.ConnectionId, so other connections on the hub get no update from this handler.
    /// </summary>
    public class InsuredIdCoverageFieldChangedNotificationHandler : IHubNotification<Coverage>
    {
        /// <summary>
        /// Services and helpers injected once through the constructor and only read afterwards;
        /// serviceClient is a concrete Client rather than an interface.
        /// </summary>
        private readonly IOptionsHelper _optionsHelper;
        private readonly IPostNotificationOperations postNotificationOperationsHandler;
        private readonly IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper;
        private readonly IProtection serviceProtection;
        private readonly IProtectionViewModel assembleurProtection;
        private readonly Client serviceClient;
        private readonly IIllustration serviceIllustration;

        public InsuredIdCoverageFieldChangedNotificationHandler(
            IPostNotificationOperations postNotificationOperationsHandler, 
            IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper, 
            IProtection serviceProtection, 
            IProtectionViewModel assembleurProtection, 
            IOptionsHelper optionsHelper, 
            IIllustration serviceIllustration, 
            Client serviceClient
        )
        {
            this.postNotificationOperationsHandler = postNotificationOperationsHandler;
            this.refreshInsuredNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
            this.serviceProtection = serviceProtection;
            this.assembleurProtection = assembleurProtection;
            this.serviceClient = serviceClient;
            this.serviceIllustration = serviceIllustration;
            _optionsHelper = optionsHelper;
        }

        /// <summary>
        /// Expects notification.NotificationObject to be an IPACoverageEx and FieldValue to hold
        /// the new insured id as a numeric string; otherwise the cast or parse throws.
        /// </summary>
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            var coverageEntity = (IPACoverageEx) notification.NotificationObject;

            // Only this single product code takes the redirect branch; no other client update or
            // post-notification step runs for it.
            if (coverageEntity.Policy.PolicyProductCode == "1037400004")
            {
                hub.Clients.Client(notification.ConnectionId).RedirectToUrl("");
            }
            else
            { 
                //Retire the missing Insured Message
                var msgId = $"{IPAEntityType.Coverage}_{coverageEntity.CoverageId}";
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(msgId);

            // Any single critical adjustment message is enough to skip the whole re-render path.
            if (notification.AdjustmentMessages.Any(n => n.Type == ValidationMessageType.Critical)) //Critical Message, make sure user is informed.
            {
                // The same EntityId is passed as both trailing arguments, forcing the client's
                // IdSelectionnee cell for this coverage to that value.
                hub.Clients.Client(notification.ConnectionId).SetFieldValueForInsuredCoverage(coverageEntity.CoverageId, "IdSelectionnee", notification.EntityId, notification.EntityId);
            }
            else
            {
                    // The loaded clients, policy and protection feed AssemblerProtection; the
                    // resulting model drives both the view data and the button and surcharge
                    // refresh further down.
                    var clients = serviceClient.ObtenirClients(
                        notification.PolicyId, null, null);

                    var police = serviceIllustration.ObtenirPolice(notification.PolicyId).Donnees;

                    var model = await assembleurProtection.AssemblerProtection(
                        (await serviceProtection.ObtenirProtection(coverageEntity.CoverageId)).Donnees,
                        clients,
                        police.DateEffective,
                        police.EstCotationSpeciale,
                        police.Plateforme,
                        police.SituationFamiliale,
                        police.CodeProvince, 
                        police.AppliquerRabais
                    );

                    // View data shared by both partial views; "protectionid" and "CoverageId" both
                    // carry model.ProtectionId, and the two surcharge flags are true only when the
                    // category is CI.
                    var additionnalData = new ViewDataDictionary
                    {
                        { "Famille", model.FamilleSelectionnee },
                        { "PeutEtreRetire", model.PeutRetirerAssure },
                        { "PolicyId", notification.PolicyId },
                        { "protectionid", model.ProtectionId },
                        { "CoverageId", model.ProtectionId },
                        { "Plateforme", police.Plateforme },
                        { "surprime_temp_disabled", model.Categorie == TypeQuotite.CI.ToString() },
                        { "surprime_temp_dure_disabled", model.Categorie == TypeQuotite.CI.ToString() }
                    };

                //DSFFIX : Pour les soins de sante, le html renvoye ne mentionne pas le nom de l'assure pour la premiere option.
                //de ce fait, la cell assure change de valeur mais reste blanche dans le front end
                int assureSelectionnee = int.Parse((string)notification.FieldValue);

                string html;
                // Plateforme is text, so it is compared with the string of the SoinsSante member's
                // hash code; the same test is repeated below to skip the button, surcharge and
                // option refresh for health care.
                if (police.Plateforme == PlateformeType.SoinsSante.GetHashCode().ToString())
                {
                    // For health care the whole list of the policy's protections is re-assembled
                    // and rendered, not only the changed coverage.
                    html = ViewHelper.RenderPartialView(
                        controllerName: "PartialView",
                        partialView: "~/Views/Produit/_AssureSoinsSante.cshtml",
                        model: await assembleurProtection.AssemblerProtections(
                            (await serviceProtection.ObtenirProtections(
                                new ObtenirProtectionsRequete { PoliceId = notification.PolicyId })).Donnees,
                            police.DateEffective,
                            police.EstCotationSpeciale,
                            police.Plateforme,
                            police.SituationFamiliale ?? 0, 
                            police.CodeProvince,
                            police.AppliquerRabais
                            ),
                        additionalViewData: additionnalData
                    );
                }
                else
                {
                    html = ViewHelper.RenderPartialView(
                        "PartialView",
                        partialView: "~/Views/Shared/EditorTemplates/AssureSelectionnee.cshtml",
                        model: model.AssuresInfo.FirstOrDefault(f => f.IdSelectionnee == assureSelectionnee), 
                        additionalViewData: additionnalData);
                }

                // Anonymous payload sent to the client: coverage id, selected entity id and the
                // rendered HTML under the property name html.
                var data = new
                {
                    CoverageId = coverageEntity.CoverageId,
                    IdSelectionnee = notification.EntityId,
                    html
                };
                hub.Clients.Client(notification.ConnectionId).UpdateCoverageInsured(data);

                if (police.Plateforme != PlateformeType.SoinsSante.GetHashCode().ToString())
                {
                    // The last argument is true only for single-life coverages, letting the client
                    // handle the add-insured button accordingly.
                    hub.Clients.Client(notification.ConnectionId).HandleAddInsuredButton(model.ProtectionId, model.PeutAjouterAssure, model.PeutRetirerAssure, coverageEntity.CoverageLivesType == CoverageLivesType.Single);

                    // Handle SurPrime (Permanent and Temporary)
                    int nouveauAssureId = Convert.ToInt32(notification.FieldValue);

                    // The `as` cast gives null both when no insured coverage has the new id and
                    // when the match is not an IPAInsuredCoverageEx; either way the surcharge
                    // refresh is skipped.
                    var assure = coverageEntity.InsuredCoverages.FirstOrDefault(x => x.InsuredId == nouveauAssureId) as IPAInsuredCoverageEx;
                    if (assure != null)
                    {
                        // Sends the permanent table rating, the temporary flat-extra duration and
                        // the temporary flat-extra amount for the newly selected insured.
                        hub.Clients.Client(notification.ConnectionId).RafraichirSurprime(coverageEntity.CoverageId, assure.IPA_PermTableRating, assure.IPA_TempFlatExtraDuration, assure.IPA_TempFlatExtra);
                    }

                    await _optionsHelper.RafraichirVisibiliteOptions(hub, coverageEntity);
                }

                // Runs for every platform once the insured has been re-rendered, including health
                // care.
                await refreshInsuredNotificationHandlerHelper.RefreshApplicableCovOptions(coverageEntity.Policy, hub, coverageEntity.PolicyId);
            }
            
            // The post-notification handler may be absent; when present it runs only on the
            // non-redirect path, with false and the premium-detail section as arguments.
            if (postNotificationOperationsHandler != null)
            {
                await postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, 
                    CaseSummarySection.DetailPrime);
            }
        }
        }
    }
}
