/*
 * Reacts to a coverage whose product code changed by rendering the affected parts of the policy
 * screen on the server and pushing them through SignalR to the one client connection named in the
 * notification. For one particular policy product code it only redirects that client. Otherwise it
 * loads participation and the coverage view model, renders the coverage partial, and sets the
 * add-coverage button from the policy product's standalone flag. It then queries the policy limits
 * and rebuilds the optional benefits section. When post-notification operations are supplied, it
 * finally refreshes the premium summary and detail sections.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.Validation.Queries;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using System;
using System.Threading.Tasks;
using System.Web.Mvc;
using IPAPolicyLimitQuery = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries.IPAPolicyLimitQuery;
using IPAPolicyLimitQueryResponse = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries.IPAPolicyLimitQueryResponse;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    /// <summary>
    /// Notification permettant de hub le changement de code produit pour une coverage.
    /// </summary>
    public class PolicyProductCodeCoverageFieldChangedNotificationHandler : IHubNotification<Coverage>
    {
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IProduitPolice _serviceProduitPolice;
        private readonly IParticipation _bwParticipation;
        private readonly IPostNotificationOperations postNotificationOperationsHandler;
        /// <summary>
        /// Qualified by namespace because the web business workflow also defines an IProtection,
        /// which is held in businessWorkflowProtection.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection serviceProtection;
        private readonly IGarantie _serviceGarantie;
        private readonly FendeVan.Clients.Quanedor.Web.BusinessWorkflow.IProtection businessWorkflowProtection;
        private readonly IProtectionViewModel _assembleurProtection;
        private readonly IMediator _mediator;

        /// <summary>
        /// Crée une nouvelle instance de la classe <see cref="PolicyProductCodeCoverageFieldChangedNotificationHandler"/>. 
        /// </summary>
        public PolicyProductCodeCoverageFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler, VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection serviceProtection, IGarantie serviceGarantie, FendeVan.Clients.Quanedor.Web.BusinessWorkflow.IProtection businessWorkflowProtection, IProduitProtection serviceProduitProtection, IParticipation bwParticipation, IProduitPolice serviceProduitPolice, IProtectionViewModel assembleurProtection, IMediator mediator)
        {
            this.postNotificationOperationsHandler = postNotificationOperationsHandler;
            this.serviceProtection = serviceProtection;
            this.businessWorkflowProtection = businessWorkflowProtection;
            _serviceProduitProtection = serviceProduitProtection;
            _bwParticipation = bwParticipation;
            _serviceProduitPolice = serviceProduitPolice;
            _assembleurProtection = assembleurProtection;
            _mediator = mediator;
            _serviceGarantie = serviceGarantie;

        }

        /// <summary>
        /// Envoi un message pour notifier le changement d'un code produit concernant les protections.
        /// </summary>
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // The notification object must be a Coverage; any other type makes this cast throw
            // InvalidCastException before any client update is sent.
            var protection = (Coverage)notification.NotificationObject;

            // This policy product code short-circuits the whole handler: the client is sent a
            // redirect and none of the sections below are re-rendered.
            if (protection.Policy.PolicyProductCode == "1037400004")
            {
                hub.Clients.Client(notification.ConnectionId).RedirectToUrl("");
                return;
            }

            // Participation is used only for the supplement-option flag in the view data below,
            // where a null result is tolerated.
            var participation = _bwParticipation.ObtenirParticipation(new ObtenirParticipationRequete { IdPolice = protection.PolicyId}).Donnees;

            //Obtenir le ViewModel courant
            var viewModel = await businessWorkflowProtection.ObtenirViewModel(protection.CoverageId);
            // View data consumed by the Protection partial. PlateForme is the policy product code
            // parsed as an int and cast to the enum, so int.Parse throws FormatException if the
            // code is not numeric. The supplement flag is false when participation or its
            // Participation is null, because the null-conditional chain then yields null, which
            // never equals the enum value.
            ViewDataDictionary viewData = new ViewDataDictionary
            {
                { "NbProtection", serviceProtection.ObtenirNombreProtectionsSurPolice(protection.PolicyId).Donnees },
                { "policyId", notification.PolicyId },
                { "EstCotationSpeciale", ((IPAPolicyEx)protection.Policy).EstCotationSpeciale },
                { "PlateForme", (FendeVan.Clients.Quanedor.Web.Types.UIEnums.PlateFormeProduit)int.Parse(protection.Policy.PolicyProductCode) },
                { "EstOptionParticipationOptionSupplement", participation?.Participation?.CodeOptionParticipation == CodeOptionParticipation.SupplementAssurance }
            };


            // Rendered to a string on the server so the markup can be sent through the hub rather
            // than returned as an HTTP response.
            string html = ViewHelper.RenderPartialView("PartialView", "~/Views/Produit/Protection.cshtml", viewModel, viewData);

            // Both lookups use the coverage's own product code, not the policy's. The family
            // result is kept whole because its Donnees feeds the policy product lookup below.
            var produit = _serviceProduitProtection.ObtenirProduit(protection.ProductCode, true).Donnees;
            var resultatFamilleDeProduit = _serviceProduitProtection.ObtenirFamille(protection.ProductCode, true);

            // OLifEExtension is read through dynamic, so IPACodeProtection is resolved at run time
            // and a missing member throws RuntimeBinderException instead of failing to compile.
            dynamic proprietesProd = produit.OLifEExtension;
            var IPACodeProtection = proprietesProd.IPACodeProtection;

            // Replaces the coverage block identified by CoverageId with the new html. The short
            // label's key is built from the protection code; for example, a code X gives the key
            // "produit.X.abrg".
            hub.Clients.Client(notification.ConnectionId).RemplacerProtection(protection.CoverageId, html, Labels.produits_protection, ResourceHelper.GetLabel($"produit.{IPACodeProtection}.abrg"));

            var policyProduct = _serviceProduitPolice.ObtenirProduit(protection.Policy.PolicyProductCode, resultatFamilleDeProduit.Donnees).Donnees;
            // Only an IPAStandalone value of exactly 1 disables adding coverages; any other value,
            // including 0, enables the button.
            if (((IPAPolicyProductOLifEExtension)policyProduct.OLifEExtension).IPAStandalone == 1)
            {
                hub.Clients.Client(notification.ConnectionId).DisableAddCoverageButton(false);
            }
            else
            {
                hub.Clients.Client(notification.ConnectionId).EnableAddCoverageButton();
            }

            // The limit query and the benefits lookup below are keyed on the notification's
            // PolicyId, while the earlier lookups used protection.PolicyId.
            var maximumAtteintResponse = (await _mediator.RequestThrowAsync(new IPAPolicyLimitQuery { PolicyId = notification.PolicyId })).Data;

            var responseGaranties = await _serviceGarantie.ObtenirGaranties(new VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ObtenirGarantiesRequete { PoliceId = notification.PolicyId });
            var viewModelGaranties = _assembleurProtection.AssemblerGaranties(responseGaranties.Donnees);

            // Either flag is enough: reaching the insured maximum or the client-enterprise sum
            // maximum both mark the limit as reached for the benefits view.
            bool estLimiteMaxAtteinte = maximumAtteintResponse.InsuredMaxReached || maximumAtteintResponse.SumClientEntrepriseMaxReached;

            // The benefits partial receives the combined limit flag and a context whose selected
            // illustration is the notification's policy.
            string section = ViewHelper.RenderPartialView("PartialView", "~/Views/OptionalBenefit/_OptionalBenefits.cshtml", viewModelGaranties,
                            new ViewDataDictionary
                            {
                                    { "NbMaxAssureAtteint", estLimiteMaxAtteinte },
                                    { "ContexteVue", new ContexteViewModel {IllustrationSelectionnee = notification.PolicyId} },

            });
            hub.Clients.Client(notification.ConnectionId).RemplacerSectionGarantie(section);

            // Post-notification operations are optional; when this dependency is null, the premium
            // sections are not refreshed. When present, the summary is refreshed before the
            // detail, and each call is awaited so they run one after the other.
            if (postNotificationOperationsHandler != null)
            {
                await postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, UIEnums.CaseSummarySection.SommairePrime);
                await postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, UIEnums.CaseSummarySection.DetailPrime);
            }
        }
    }
}
