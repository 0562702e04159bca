using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using IBCProduitGarantie = VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent.IProduitGarantie;
using IBWProduitGarantie = VALVIVIO.IPA.Service.Produit.Interface.BusinessWorkflow.IProduitGarantie;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System;
using IServiceProduitGarantie = VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitGarantie;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Produit.Service
{
    /// <inheritdoc />
    public class ProduitGarantie : IServiceProduitGarantie
    {
        /// <summary>
        /// Single-protection and family lookups go to the business component. Lookups across
        /// several protections go to the workflow below.
        /// </summary>
        private readonly IBCProduitGarantie _bcProduitGarantie;
        /// <summary>
        /// Used only by ObtenirGarantiesOffertesPourProtections, where a list of protection codes
        /// is resolved.
        /// </summary>
        private readonly IBWProduitGarantie _bwProduitGarantie;

        /// <inheritdoc />
        public ProduitGarantie(IBCProduitGarantie bcProduitGarantie, IBWProduitGarantie bwProduitGarantie)
        {
            _bcProduitGarantie = bcProduitGarantie;
            _bwProduitGarantie = bwProduitGarantie;
        }

        /// <summary>
        /// Permet de retourner un objet ReponseService selon le résultat de l'opération
        /// </summary>
        /// <typeparam name="T">Le type de la réponse désiré</typeparam>
        /// <param name="donnees">La valeur à mettre dans la propriété Donnees</param>
        /// <returns>Une instance d'objet ReponseService initialisé</returns>
        private static ReponseService<T> ConstruireReponse<T>(T donnees) =>
            new ReponseService<T>
            {
                EstSucces = donnees != null,
                Donnees = donnees
            };

        #region Implementations IProduitGarantie

        /// <summary>
        /// Retourne la garantie la plus récente pour un produit spécifié en paramètre qui soit valide à la date courante sinon prendre l'objet le plus récent
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme</param>
        /// <param name="productCode">Le type de produit</param>
        /// <param name="estCotationSpeciale">L'est cotation special?</param>
        /// <returns>La garantie la plus récente pour un produit spécifié en paramètre qui soit valide à la date courante sinon prendre l'objet le plus récent<returns>
        public ReponseService<CovOptionProduct> ObtenirGarantie(string codePlateforme, CoverageProductCode productCode, DateTime date, bool estCotationSpeciale)
        {
            // When estCotationSpeciale is true, the date is ignored and the most recent garantie
            // is taken whatever its validity period. When it is false, only a garantie valid on
            // the given date is looked up.
            CovOptionProduct cov = estCotationSpeciale
                ? _bcProduitGarantie.ObtenirGarantiePlusRecente(codePlateforme, productCode)
                : _bcProduitGarantie.ObtenirGarantieValidePourDate(codePlateforme, productCode, date);
            // A null result from either path, for example when no garantie is valid on the date,
            // gives EstSucces false.
            return ConstruireReponse(cov);
        }

        /// <summary>
        /// Retourne la garantie la plus récente pour un produit spécifié en paramètre qui soit valide à la date courante sinon prendre l'objet le plus récent avec date actuelle
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme</param>
        /// <param name="productCode">Le type de produit</param>
        /// <param name="estCotationSpeciale">L'est cotation special?</param>
        /// <returns>La garantie la plus récente pour un produit spécifié en paramètre qui soit valide à la date courante sinon prendre l'objet le plus récent<returns>
        public ReponseService<CovOptionProduct> ObtenirGarantie(string codePlateforme, CoverageProductCode productCode, bool estCotationSpeciale)
        {
            // This overload passes DateTimeIPA.Today without .Date, so any time part it carries
            // reaches the date lookup. The other convenience overloads in this class strip it.
            return ObtenirGarantie(codePlateforme, productCode, DateTimeIPA.Today, estCotationSpeciale);
        }

        /// <summary>
        /// Retourne la garantie la plus récente pour un produit spécifié en paramètre qui soit valide à la date courante sinon prendre l'objet le plus récent<returns>
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme</param>
        /// <param name="productCode">Le type de produit</param>
        /// <param name="estCotationSpeciale">L'est cotation special?</param>
        /// <returns>La garantie comp la plus récente pour un produit spécifié en paramètre qui soit valide à la date courante sinon prendre l'objet le plus récent<returns>
        public ReponseService<IPAGarantieComp> ObtenirIPAGarantieComp(string codePlateforme, CoverageProductCode productCode, bool estCotationSpeciale)
        {
            // .Date sets the time to midnight, so a call made at 15:30 looks up validity for 00:00
            // of the same day.
            return ObtenirIPAGarantieComp(codePlateforme, productCode, DateTimeIPA.Today.Date, estCotationSpeciale);
        }

        /// <summary>
        /// Retourne la garantie Comp par son shortname
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme</param>
        /// <param name="shortName">The short name</param>
        /// <returns>La garantie Comp</returns>
        public ReponseService<IPAGarantieComp> ObtenirIPAGarantieComp(string codePlateforme, string shortName) =>
            ConstruireReponse(_bcProduitGarantie.ObtenirGarantieCompPourShortName(codePlateforme, shortName));

        /// <summary>
        /// Retourne la garantie Comp la plus récente pour un produit spécifié en paramètre qui soit valide à la date courante sinon prendre l'objet le plus récent
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme</param>
        /// <param name="productCode">Le type de produit</param>
        /// <param name="date">La date pour la période de validité</param>
        /// <param name="estCotationSpeciale">L'est cotation special?</param>
        /// <returns>La garantie Comp la plus récente pour un produit spécifié en paramètre qui soit valide à la date courante sinon prendre l'objet le plus récent</returns>
        public ReponseService<IPAGarantieComp> ObtenirIPAGarantieComp(string codePlateforme, CoverageProductCode productCode, DateTime date, bool estCotationSpeciale)
        {
            // Same branching as ObtenirGarantie. A special quote ignores the date and takes the
            // most recent comp, while a normal quote requires a comp valid on that date.
            IPAGarantieComp comp = estCotationSpeciale
                ? _bcProduitGarantie.ObtenirIPAGarantieCompPlusRecente(codePlateforme, productCode)
                : _bcProduitGarantie.ObtenirIPAGarantieCompValidePourDate(codePlateforme, productCode, date);
            return ConstruireReponse(comp);
        }

        /// <summary>
        /// Permet d'obtenir les types de protections offertes pour une garantie valide à la date actuelle
        /// </summary>
        /// <param name="codePlateforme">Le code de plateforme</param>
        /// <param name="productCodeProtection">Une garantie</param>
        /// <param name="estCotationSpeciale">L'est cotation special?</param>
        /// <returns>Une liste de type de protections admissibles</returns>
        public ReponseService<IEnumerable<CovOptionProduct>> ObtenirGarantiesOffertesPourProtection(string codePlateforme, CoverageProductCode productCodeProtection, bool estCotationSpeciale)
        {
            // Passes today at midnight, so the result matches that of the dated overload called
            // with DateTimeIPA.Today.Date.
            return ObtenirGarantiesOffertesPourProtection(codePlateforme, productCodeProtection, DateTimeIPA.Today.Date, estCotationSpeciale);
        }

        /// <summary>
        /// Permet d'obtenir les types de protections offertes pour une garantie pour une date actuelle/future
        /// </summary>
        /// <param name="codePlateforme">Le code de plateforme</param>
        /// <param name="productCodeProtection">Une garantie</param>
        /// <param name="date">La date pour la validité</param>
        /// <param name="estCotationSpeciale">L'est cotation special?</param>
        /// <returns>Une liste de type de protections admissibles</returns>
        public ReponseService<IEnumerable<CovOptionProduct>> ObtenirGarantiesOffertesPourProtection(string codePlateforme, CoverageProductCode productCodeProtection, DateTime date, bool estCotationSpeciale)
        {
            // Only the dated path uses the date. An empty list still counts as success, and only
            // null reports failure.
            IEnumerable<CovOptionProduct> cov = estCotationSpeciale
                ? _bcProduitGarantie.ObtenirGarantiesOffertesPourProtectionPlusRecente(codePlateforme, productCodeProtection)
                : _bcProduitGarantie.ObtenirGarantiesOffertesPourProtectionEtDate(codePlateforme, productCodeProtection, date);
            return ConstruireReponse(cov);
        }

        /// <summary>
        /// Permet d'obtenir les types de protections offertes pour une liste de garanties pour la date actuelle
        /// </summary>
        /// <param name="codePlateforme">Le code de plateforme</param>
        /// <param name="productCodeProtections">Une liste de garanties</param>
        /// <param name="estCotationSpeciale">L'est cotation special?</param>
        /// <returns>Une liste de type de protections admissibles</returns>
        public ReponseService<IEnumerable<CovOptionProduct>> ObtenirGarantiesOffertesPourProtections(string codePlateforme, IEnumerable<CoverageProductCode> productCodeProtections, bool estCotationSpeciale)
        {
            // Passes today at midnight to the dated overload for a list of protections.
            return ObtenirGarantiesOffertesPourProtections(codePlateforme, productCodeProtections, DateTimeIPA.Today.Date, estCotationSpeciale);
        }

        /// <summary>
        /// Permet d'obtenir les types de protections offertes pour une liste de garanties pour une date actuelle/future
        /// </summary>
        /// <param name="codePlateforme">Le code de plateforme</param>
        /// <param name="productCodeProtections">Une liste de garanties</param>
        /// <param name="date">La date pour la validité</param>
        /// <param name="estCotationSpeciale">L'est cotation special?</param>
        /// <returns>Une liste de type de protections admissibles</returns>
        public ReponseService<IEnumerable<CovOptionProduct>> ObtenirGarantiesOffertesPourProtections(string codePlateforme, IEnumerable<CoverageProductCode> productCodeProtections, DateTime date, bool estCotationSpeciale)
        {
            // Unlike the single-protection case, both paths go through the business workflow. The
            // list of codes is passed on as is, with no null or duplicate filtering done here.
            IEnumerable<CovOptionProduct> cov = estCotationSpeciale
                ? _bwProduitGarantie.ObtenirGarantiesOffertesPourProtectionsPlusRecente(codePlateforme, productCodeProtections)
                : _bwProduitGarantie.ObtenirGarantiesOffertesPourProtectionsEtDate(codePlateforme, productCodeProtections, date);
            // An empty result list gives EstSucces true, and only a null list gives false.
            return ConstruireReponse(cov);
        }

        /// <summary>
        /// Retourne la liste des garanties offertes pour une plateforme peu importe la famille
        /// </summary>
        /// <returns>La liste des garanties</returns>
        public ReponseService<IEnumerable<CovOptionProduct>> ObtenirGarantiesToutes() =>
            ConstruireReponse(_bcProduitGarantie.ObtenirGarantiesToutes());

        /// <summary>
        /// Retourne la liste des garanties offertes pour un produit de famille, valides à la date du jour
        /// </summary>
        /// <param name="codePlateforme">Le code de plateforme</param>
        /// <param name="famille">La famille du produit</param>
        /// <param name="estCotationSpeciale">L'est cotation special?</param>
        /// <returns>Liste des garanties offertes pour une plateforme</returns>
        public ReponseService<IEnumerable<CovOptionProduct>> ObtenirGarantiesOffertesPourFamille(string codePlateforme, PolicyProductType famille, bool estCotationSpeciale)
        {
            // Passes today at midnight to the dated family overload.
            return ObtenirGarantiesOffertesPourFamille(codePlateforme, famille, DateTimeIPA.Today.Date, estCotationSpeciale);
        }

        /// <summary>
        /// Retourne la liste des garanties offertes pour un produit de famille pour une date actuelle/future
        /// </summary>
        /// <param name="codePlateforme">Le code de plateforme</param>
        /// <param name="famille">La famille du produit</param>
        /// <param name="date">La date pour la validité</param>
        /// <param name="estCotationSpeciale">L'est cotation special?</param>
        /// <returns>Liste des garanties offertes pour une plateforme</returns>
        public ReponseService<IEnumerable<CovOptionProduct>> ObtenirGarantiesOffertesPourFamille(string codePlateforme, PolicyProductType famille, DateTime date, bool estCotationSpeciale)
        {
            // On the special-quote path the date argument has no effect on the result.
            IEnumerable<CovOptionProduct> cov = estCotationSpeciale
                ? _bcProduitGarantie.ObtenirGarantiesOffertesPlusRecentePourFamille(codePlateforme, famille)
                : _bcProduitGarantie.ObtenirGarantiesOffertesPourDateEtFamille(codePlateforme, famille, date);
            // A null list gives EstSucces false, while an empty list is reported as success.
            return ConstruireReponse(cov);
        }

        #endregion
    }
}
