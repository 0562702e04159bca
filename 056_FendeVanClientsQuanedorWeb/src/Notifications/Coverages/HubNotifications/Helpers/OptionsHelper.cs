/*
 * Refreshes a coverage's options panel in the browser through the hub. The option service is asked
 * for the coverage's options. If applicable options exist, they are assembled into view models and
 * rendered into a partial view, and the HTML is pushed with AfficherOptions. Otherwise
 * SupprimerOptions removes the panel. The partial is chosen by the product category, which comes
 * from a second call to the product service. Coverages on one specific policy product code are
 * skipped completely.
 */
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using System;
using System.Linq;
using System.Web;

using FendeVan.Core.Engines.Notifications;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using ProtectionViewModel = FendeVan.Clients.Quanedor.Web.Assembleurs.ProtectionViewModel;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications.Helpers
{
    public class OptionsHelper : IOptionsHelper
    {
        private readonly IOption _serviceOption;
        private readonly ProtectionViewModel _assembleurOptions;
        private readonly IProduitProtection _serviceProduitProtection;

        public OptionsHelper(IOption serviceOption, ProtectionViewModel assembleurOptions, IProduitProtection serviceProduitProtection)
        {
            _serviceOption = serviceOption;
            _assembleurOptions = assembleurOptions;
            _serviceProduitProtection = serviceProduitProtection;
        }

        public async Task RafraichirVisibiliteOptions(IHub hub, Coverage protection)
        {
            // For this product code, neither AfficherOptions nor SupprimerOptions is sent, so the
            // client keeps whatever it showed before.
            if (protection.Policy.PolicyProductCode != "1037400004")
            {
                var options = await _serviceOption.ObtenirOptions(new ObtenirOptionsRequete { ProtectionId = protection.CoverageId });

                // A null list and an empty list both lead to removal. The check looks at
                // OptionsApplicables, but the assembly below uses Options.
                if (options.Donnees.OptionsApplicables != null && options.Donnees.OptionsApplicables.Any())
                {
                    // Also hands over the product code and the special-quote flag, with the policy
                    // cast to IPAPolicyEx; the cast throws if the policy is another type.
                    var optionsViewModel = _assembleurOptions.AssemblerListeOptions(options.Donnees.Options,
                                                                        (int)protection.ProductCode,
                                                                        ((IPAPolicyEx)protection.Policy).EstCotationSpeciale);

                    // Gives the partial view the special-quote flag and the coverage id, alongside
                    // the model.
                    var additionnalData = new System.Web.Mvc.ViewDataDictionary();
                    additionnalData.Add("EstCotationSpeciale", ((IPAPolicyEx)protection.Policy).EstCotationSpeciale);
                    additionnalData.Add("ProtectionId", protection.CoverageId);

                    // Category "CI" selects the _Options_MaladieGrave view; every other category
                    // uses the generic _Options view.
                    var html = ViewHelper.RenderPartialView("PartialView",
                                                     ObtenirCategorie(protection) == "CI"
                                                         ? "~/Views/Produit/_Options_MaladieGrave.cshtml"
                                                         : "~/Views/Produit/_Options.cshtml", optionsViewModel, additionnalData);

                    hub.Clients.Client("").AfficherOptions(protection.CoverageId, html);
                }
                else
                {
                    hub.Clients.Client("").SupprimerOptions(protection.CoverageId);
                }
            }
        }

        private string ObtenirCategorie(FendeVan.Core.Models.Coverage protection)
        {
            // Looks up the product by code and special-quote flag. Both casts, on the policy and
            // on the product extension, throw if the runtime types differ.
            var produit = _serviceProduitProtection.ObtenirProduit(protection.ProductCode, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees;
            return ((IPACoverageProductOLifEExtension)produit.OLifEExtension).IPAFamilleProduit.IPACategorie;
        }        
    }
}
