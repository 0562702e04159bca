/*
 * Declares the service-layer guarantee lookups, each returning its result wrapped in
 * ReponseService. Most methods take an estCotationSpeciale flag that the BusinessComponent
 * counterparts lack, and they come in pairs with and without a DateTime. The plural
 * ObtenirGarantiesOffertesPourProtections overloads take a sequence of protection product codes,
 * as the BusinessWorkflow interface does.
 */
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Collections.Generic;
using Models = FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using Abstraction = FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Constants;
using System;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Produit.Interface.Service
{
    public interface IProduitGarantie
    {

        /// <summary>
        /// Service permettant d'obtenir la garantie la plus récente selon les informations fournies.
        /// </summary>
        /// <param name="codePlateforme">Code de la plateforme.</param>
        /// <param name="productCode">Produit couvert pour la protection (optionel, peut être null).</param>
        /// <returns>Service retournant la <see cref="CovOptionProduct"/> la plus récente disponible.</returns>
        ReponseService<CovOptionProduct> ObtenirGarantie(
            string codePlateforme,
            CoverageProductCode productCode,
            bool estCotationSpeciale);

        /// <summary>
        /// Dated overload of ObtenirGarantie; the date comes before estCotationSpeciale, the same
        /// order used by every dated overload here.
        /// </summary>
        ReponseService<CovOptionProduct> ObtenirGarantie(
           string codePlateforme,
           CoverageProductCode productCode,
           DateTime date,
           bool estCotationSpeciale);

        ReponseService<Models.IPAGarantieComp> ObtenirIPAGarantieComp(
            string codePlateforme,
            CoverageProductCode productCode,
            bool estCotationSpeciale);

        ReponseService<Models.IPAGarantieComp> ObtenirIPAGarantieComp(
            string codePlateforme,
            CoverageProductCode productCode,
            DateTime date,
            bool estCotationSpeciale);

        /// <summary>
        /// The only overload keyed by short name, and one of two members without an
        /// estCotationSpeciale flag.
        /// </summary>
        ReponseService<Models.IPAGarantieComp> ObtenirIPAGarantieComp(
            string plateforme,
            string shortName);

        /// <summary>
        /// This singular form takes one protection product code; the plural
        /// ObtenirGarantiesOffertesPourProtections overloads below take a sequence.
        /// </summary>
        ReponseService<IEnumerable<CovOptionProduct>> ObtenirGarantiesOffertesPourProtection(
            string codePlateforme, CoverageProductCode productCodeProtection,
            bool estCotationSpeciale);

        ReponseService<IEnumerable<CovOptionProduct>> ObtenirGarantiesOffertesPourProtection(
            string codePlateforme, CoverageProductCode productCodeProtection,
            DateTime date,
            bool estCotationSpeciale);

        ReponseService<IEnumerable<CovOptionProduct>> ObtenirGarantiesOffertesPourProtections(
            string codePlateforme,
            IEnumerable<CoverageProductCode> productCodeProtections,
            bool estCotationSpeciale);

        ReponseService<IEnumerable<CovOptionProduct>> ObtenirGarantiesOffertesPourProtections(
            string codePlateforme,
            IEnumerable<CoverageProductCode> productCodeProtections,
            DateTime date,
            bool estCotationSpeciale);

        /// <summary>
        /// Keyed by platform and family rather than by protection code; the BusinessComponent
        /// counterparts of this pair are ObtenirGarantiesOffertesPlusRecentePourFamille and
        /// ObtenirGarantiesOffertesPourDateEtFamille.
        /// </summary>
        ReponseService<IEnumerable<CovOptionProduct>> ObtenirGarantiesOffertesPourFamille(
            string codePlateforme,
            PolicyProductType famille,
            bool estCotationSpeciale);

        ReponseService<IEnumerable<CovOptionProduct>> ObtenirGarantiesOffertesPourFamille(
            string codePlateforme,
            PolicyProductType famille,
            DateTime date,
            bool estCotationSpeciale);


        /// <summary>
        /// Takes neither a platform nor estCotationSpeciale, like BusinessComponent's
        /// ObtenirGarantiesToutes.
        /// </summary>
        ReponseService<IEnumerable<CovOptionProduct>> ObtenirGarantiesToutes();
    }
}
