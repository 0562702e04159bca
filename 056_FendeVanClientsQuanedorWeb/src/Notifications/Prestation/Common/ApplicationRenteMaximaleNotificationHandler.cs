/*
 * Handles a policy notification by rebuilding two parts of the client page and then reporting an
 * error for the product family. HandleAsync loads the policy's protections once and passes them
 * on. It awaits the benefit refresh, then the rider refresh, and both render Razor partials to
 * HTML and push them through the SignalR hub. The first protection in the list supplies the
 * product code for the benefit limit and the coverage id for the rider lookup. The handler then
 * builds a family-specific error message and hands it to the post-notification operations for the
 * message zone.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Workflows.Prestation.Notifications;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using IAvenant = VALVIVIO.IPA.Service.Protection.Interface.Services.IAvenant;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using CaseSummarySection = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums.CaseSummarySection;
using Protection = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Prestation.Common
{
    public class ApplicationRenteMaximaleNotificationHandler : IAsyncNotificationHandler<ApplicationRenteMaximaleNotification>
    {
        private readonly IHub _hub;
        private readonly FendeVan.Clients.Quanedor.Web.BusinessWorkflow.IProtection _protectionWebBW;
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly IProtectionViewModel _protectionAssembleur;
        private readonly IAvenant _serviceAvenant;
        private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection _protectionBW;
        private readonly IProduitProtection _produitProtection;
        /// <summary>
        /// Two different IProtection contracts are injected here. The web one builds benefit view
        /// models, and the service one lists the protections.
        /// </summary>
        public ApplicationRenteMaximaleNotificationHandler(IHub hub,
            FendeVan.Clients.Quanedor.Web.BusinessWorkflow.IProtection protectionWebBW,
            IPostNotificationOperations postNotificationOperationsHandler,
            IProtectionViewModel protectionAssembleur,
            IAvenant serviceAvenant,
            VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection protectionBW,
            IProduitProtection produitProtection)
        {
            _hub = hub;
            _protectionWebBW = protectionWebBW;
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _protectionAssembleur = protectionAssembleur;
            _serviceAvenant = serviceAvenant; 
            _protectionBW = protectionBW; 
            _produitProtection = produitProtection;  
        }

        public async Task HandleAsync(ApplicationRenteMaximaleNotification notification)
        {
            int policeId = notification.Police.PolicyId;
            // Fetches the protections of the policy. The same list is used for rendering, the
            // product lookup, the stand-alone check and the first-protection pick.
            var protections = (await _protectionBW.ObtenirProtections(new ObtenirProtectionsRequete { PoliceId = policeId })).Donnees;
            // First throws if the policy has no protections, so none of the later steps run with
            // an empty list.
            Protection premiereProtection = protections.First();
            await ReinitialiserPrestations(protections, notification.Police, notification.Famille);
            await ReinitialiserAvenants(notification.Police, premiereProtection);
            List<ValidationMessage> messages = null;
            // Picks the error message by product family. For any other family, messages stays null
            // when it is passed on.
            switch (notification.Famille)
            {
                case PolicyProductType.Invalidite:
                    messages = new List<ValidationMessage>
                    {
                        new ValidationMessage
                        {
                            Key = "message.IPA0239",
                            EntityType = EntityType.Policy,
                            EntityId = policeId,
                            Type = ValidationMessageType.Error
                        }
                    };
                    break;
                case PolicyProductType.ProprieteAssuree:
                    messages = new List<ValidationMessage>
                    {
                        new ValidationMessage
                        {
                            Key = "message.IPA0240",
                            EntityType = EntityType.Policy,
                            EntityId = policeId,
                            Type = ValidationMessageType.Error
                        }
                    };
                    break;
            }
            // Adjustment messages are sent as an empty list, while the family message travels
            // separately as the last argument of ExecuteNotification.
            var param = new NotificationParam
            {
                PolicyId = policeId,
                AdjustmentMessages = new List<ValidationMessage>()
            };

            // Sends the parameters and messages to the message zone of the case summary, with the
            // false flag passed through as given.
            await _postNotificationOperationsHandler.ExecuteNotification(_hub, param, false, CaseSummarySection.ZoneMessages, messages);
        }

        /// <summary>
        /// Renders one benefit partial per protection and joins the HTML in enumeration order. It
        /// then pushes the result together with a flag telling the page whether to hide the control
        /// for adding a protection.
        /// </summary>
        private async Task ReinitialiserPrestations(IEnumerable<Protection> protections, IPAPolicyEx police, PolicyProductType famille)
        {
            var builder = new StringBuilder();
            var nbProtections = protections.Count();
            foreach (var protection in protections)
            {
                var viewModel = await _protectionWebBW.ObtenirViewModelPrestation(protection.Id);

                // Every protection gets the same view data: the total protection count, the policy
                // id, the Invalidite platform and the family.
                string html = ViewHelper.RenderPartialView("PartialView", "~/Views/Produit/Prestation_Invalidite.cshtml", viewModel, new System.Web.Mvc.ViewDataDictionary
                {
                    { "NbProtection", nbProtections},
                    { "policyId", police.PolicyId },
                    { "Plateforme", PlateFormeProduit.Invalidite },
                    { "Famille", famille }
                });
                builder.Append(html);
            }

            // The benefit limit comes from the first protection's product, which is looked up with
            // the policy's special-quote flag.
            var produitProtection = _produitProtection.ObtenirProduit(protections.First().ProductCode, police.EstCotationSpeciale).Donnees;
            var maxPrestations = produitProtection.OLifEExtension.IPAInvalidite.IPAFamilleProduit.IPANbMaxPrestations;
            object cacherAjouterProtection;
            // Hides adding when the count reaches the product limit, when any protection is
            // stand-alone, or when the family is ProprieteAssuree. For example, a limit of 3 with
            // 3 protections gives true, while 2 non-stand-alone protections in the Invalidite
            // family give false.
            if (nbProtections >= maxPrestations || protections.Any(a => a.EstStandAlone) || famille == PolicyProductType.ProprieteAssuree)
            {
                cacherAjouterProtection = true;
            }
            else
            {
                cacherAjouterProtection = false;
            }

            // Sends the joined HTML of all protections and the hide flag in a single client call.
            _hub.Clients.Client("").RafraichirPrestations(builder.ToString(), cacherAjouterProtection);
        }

        /// <summary>
        /// Lists the riders for the policy and the given coverage, and assembles them for the
        /// policy's product code. It then renders the rider partial and replaces the rider section
        /// on the client.
        /// </summary>
        private async Task ReinitialiserAvenants(IPAPolicyEx police, Protection protection)
        {
            var avenantAdmissibles = await _serviceAvenant.ObtenirAvenants(new ObtenirAvenantsRequete { PoliceId = police.PolicyId, CoverageId = protection.Id });

            var vmAvenant = _protectionAssembleur.AssemblerAvenants(avenantAdmissibles.Donnees, police.PolicyProductCode);
            // The ContexteVue entry gives the partial the policy id as its selected illustration.
            var html = ViewHelper.RenderPartialView("PartialView", "~/Views/Produit/Avenant/_Avenants.cshtml", vmAvenant, new System.Web.Mvc.ViewDataDictionary
            {
                {
                    "ContexteVue",
                    new ContexteViewModel
                    {
                        IllustrationSelectionnee = police.PolicyId
                    }
                },
            });
            _hub.Clients.Client(null).RemplacerSectionAvenant(html);
        }
    }
}
