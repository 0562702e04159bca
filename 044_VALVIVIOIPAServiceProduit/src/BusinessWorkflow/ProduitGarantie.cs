using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessWorkflow;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Produit.BusinessWorkflow
{
    /// <summary>
    /// Logique applicative liée à la mise en correspondance des produits offerts par plateformes via le PDS
    /// </summary>
    public class ProduitGarantie : IProduitGarantie
    {
        /// <summary>
        /// Component that returns the coverage options for a single protection. This class only
        /// combines its results across several protections.
        /// </summary>
        private readonly Interface.BusinessComponent.IProduitGarantie _bcProduitGarantie;

        public ProduitGarantie(Interface.BusinessComponent.IProduitGarantie bcProduitGarantie)
        {
            // The whole set of coverage options is flattened into one sequence, and an option
            // shared by several protections is returned once. That depends on CovOptionProduct
            // equality. An empty list of protections gives an empty result, and nothing is fetched
            // until the sequence is enumerated.
            _bcProduitGarantie = bcProduitGarantie;
        }

        /// <summary>
        /// Méthode permettant d'obtenir les garanties (CovOptionProduct) réellement offerte au client en tenant
        /// compte de celles connues par sa plateforme (proto-IPA) et celles chez Assurance Individuelle
        /// afin de s'assurer que l'on offre correctement les garanties imposées légalement à un client-membre.
        /// </summary>
        /// <param name="codePlateforme">Code de la plateforme</param>
        /// <param name="productCodeProtections">Protection souscrite ou qu'il veut souscrire</param>
        /// <returns></returns>
        public IEnumerable<CovOptionProduct> ObtenirGarantiesOffertesPourProtectionsPlusRecente(string codePlateforme,
            IEnumerable<CoverageProductCode> productCodeProtections)
        {
            //Le Select ici représente les différentes protections que le client veut souscrire, en extrait le réel set de garanties pour l'ensemble de ces protections
            //c'est-a-dire, en résumé... les garanties que tu DOIS offrir pour chacune des protections.
            return productCodeProtections.Select(x => _bcProduitGarantie.ObtenirGarantiesOffertesPourProtectionPlusRecente(codePlateforme, x)).SelectMany(x => x).Distinct();
        }

        /// <summary>
        /// Méthode permettant d'obtenir les garanties (CovOptionProduct) réellement offerte au client en tenant
        /// compte de celles connues par sa plateforme (proto-IPA) et celles chez Assurance Individuelle
        /// afin de s'assurer que l'on offre correctement les garanties imposées légalement à un client-membre.
        /// Le code essaie de déterminer la version en se basant sur une date pour le PDS.
        /// </summary>
        /// <param name="codePlateforme">Code de la plateforme</param>
        /// <param name="productCodeProtections">Protection souscrite ou qu'il veut souscrire</param>
        /// <param name="date">Date de réalisation de l'opération, par exemple la date de début d'une police</param>
        /// <returns></returns>
        public IEnumerable<CovOptionProduct> ObtenirGarantiesOffertesPourProtectionsEtDate(string codePlateforme, IEnumerable<CoverageProductCode> productCodeProtections, System.DateTime date)
        {
            // Same combination as the latest-version overload, but each protection is resolved
            // with the version valid at the given date. If options differ between versions,
            // results can differ from the latest-version call.
            return productCodeProtections.Select(x => _bcProduitGarantie.ObtenirGarantiesOffertesPourProtectionEtDate(codePlateforme, x, date)).SelectMany(x => x).Distinct();
        }
    }
}
