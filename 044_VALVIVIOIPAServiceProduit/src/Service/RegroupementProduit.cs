/*
 * Serves product groupings for a platform and wraps the results in ReponseService. The dated
 * ObtenirRegroupementProduits first checks the platform code against the configured list. It then
 * fetches the platform's products, all of them when estCotationSpeciale is true and otherwise
 * those valid on the date. Those products become code/type groupings, which are mapped to
 * product-type groupings. An unknown platform ends the call early with a message instead of data.
 * Looking up the products of a single grouping is left entirely to the grouping business
 * component, and undated overloads pass DateTimeIPA.Today.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Constants;
using IRegroupementProduitBusinessComponent = VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent.IRegroupementProduit;
using IConfigurationProduitBusinessComponent = VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent.IConfigurationProduit;
using IProduitProtectionBusinessComponent = VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent.IProduitProtection;

namespace VALVIVIO.IPA.Service.Produit.Service
{
    public class RegroupementProduit : IRegroupementProduit
    {
        /// <summary>
        /// Builds the groupings and resolves the products of one grouping.
        /// </summary>
        private readonly IRegroupementProduitBusinessComponent _bcRegroupementProduit;
        /// <summary>
        /// Consulted only for the list of known platform codes.
        /// </summary>
        private readonly IConfigurationProduitBusinessComponent _bcConfigurationProduit;
        /// <summary>
        /// Supplies the platform's products that feed the groupings.
        /// </summary>
        private readonly IProduitProtectionBusinessComponent _bcProduitProtection;

        public RegroupementProduit(IRegroupementProduitBusinessComponent bcRegroupementProduit, IConfigurationProduitBusinessComponent bcConfigurationProduit, IProduitProtectionBusinessComponent bcProduitProtection)
        {
            _bcRegroupementProduit = bcRegroupementProduit;
            _bcConfigurationProduit = bcConfigurationProduit;
            _bcProduitProtection = bcProduitProtection;
        }

        /// <summary>
        /// Same rule as in ProduitProtection: EstSucces is true only for non-null data, so an empty
        /// grouping list is still a success.
        /// </summary>
        private static ReponseService<T> ConstruireReponse<T>(T donnees)
        {
            return new ReponseService<T>
            {
                EstSucces = donnees != null,
                Donnees = donnees
            };
        }

        public ReponseService<IEnumerable<IRegroupementProduitsTypeProtection>> ObtenirRegroupementProduits(string codePlateforme, bool estCotationSpeciale)
        {
            return ObtenirRegroupementProduits(codePlateforme, DateTimeIPA.Today, estCotationSpeciale);
        }

        public ReponseService<IEnumerable<IRegroupementProduitsTypeProtection>> ObtenirRegroupementProduits(string codePlateforme, DateTime date, bool estCotationSpeciale)
        {
            var codePlateformeList = _bcConfigurationProduit.ObtenirListePlateformes();
            // The comparison ignores case, so "abc" passes when the list holds "ABC". The check
            // runs before any product lookup, so an unknown platform triggers no product query.
            if (!codePlateformeList.Contains(codePlateforme, StringComparer.OrdinalIgnoreCase))
            {
                return new ReponseService<IEnumerable<IRegroupementProduitsTypeProtection>>
                {
                    EstSucces = false,
                    Messages = new List<FendeVan.Clients.Quanedor.Core.Types.Services.Message>
                    {
                        new FendeVan.Clients.Quanedor.Core.Types.Services.Message
                        {
                            // This is a message key rather than text. Donnees stays null and the
                            // severity is only Information, so the failure shows through EstSucces
                            // false.
                            Description = "Journal.0048",
                            Severite = FendeVan.Clients.Quanedor.Core.Types.Services.Message.SeveriteEnum.Information
                        }
                    }
                };
            }

            var protections = estCotationSpeciale ?
                _bcProduitProtection.ObtenirProduitsPourPlateformeTous(codePlateforme) :
                _bcProduitProtection.ObtenirProduitsPourPlateformeValidesSelonDate(codePlateforme, date);
            // Order matters here: the groupings are derived from the products just fetched. Both
            // the platform code and those groupings are then needed to build the product-type
            // groupings.
            var regroupements = _bcRegroupementProduit.GenererListeRegroupementCodeProtectionTypeProtection(protections);
            var produits = _bcRegroupementProduit.ObtenirListeRegroupementTypeProduit(codePlateforme, regroupements);
            
            return ConstruireReponse(produits);
        }

        public ReponseService<ObtenirProduitsRegroupementProduitsReponse> ObtenirProduitsRegroupementProduits(string codePlateforme,
            int regroupementId, CoverageLivesType typeProtection)
        {
            return ObtenirProduitsRegroupementProduits(codePlateforme, DateTimeIPA.Today, regroupementId, typeProtection);
        }

        public ReponseService<ObtenirProduitsRegroupementProduitsReponse> ObtenirProduitsRegroupementProduits(string codePlateforme, DateTime date, 
            int regroupementId, CoverageLivesType typeProtection)
        {
            // Unlike ObtenirRegroupementProduits, there is no platform check here. The date is
            // always passed, and there is no special-quotation switch.
            var produits = _bcRegroupementProduit.ObtenirProduitsRegroupementProduits(codePlateforme, date, regroupementId, typeProtection);
            return ConstruireReponse(produits);
        }
    }
}
