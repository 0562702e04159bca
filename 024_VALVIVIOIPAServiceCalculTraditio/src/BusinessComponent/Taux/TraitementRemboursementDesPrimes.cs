/*
 * Decides whether a product offers premium refund by testing its code against a fixed list of
 * fifteen product codes. The codes are the names of ProduitsDisponible enum members, turned into
 * strings when each instance is built, so matching is on the exact enum name.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TraitementRemboursementDesPrimes : ITraitementRemboursementDesPrimes
    {
        /// <summary>
        /// Built per instance from enum names: for example, ProduitsDisponible.MSA66 becomes
        /// "MSA66". A product that should offer refunds needs its enum member added here.
        /// </summary>
        private List<string> _listeProduiteAvecRemboursementDesPrimes = new List<string> { ProduitsDisponible.MSA66.ToString(), 
                                                                                           ProduitsDisponible.MSM66.ToString(),
                                                                                           ProduitsDisponible.MSA67.ToString(),
                                                                                           ProduitsDisponible.MSM67.ToString(),
                                                                                           ProduitsDisponible.MSA69.ToString(),
                                                                                           ProduitsDisponible.MSM69.ToString(),
                                                                                           ProduitsDisponible.MSA70.ToString(),
                                                                                           ProduitsDisponible.MSM70.ToString(),
                                                                                           ProduitsDisponible.MSA80.ToString(),
                                                                                           ProduitsDisponible.MSM80.ToString(),
                                                                                           ProduitsDisponible.MSA72.ToString(),
                                                                                           ProduitsDisponible.MSM72.ToString(),
                                                                                           ProduitsDisponible.MSA100.ToString(),
                                                                                           ProduitsDisponible.MSM100.ToString(),
                                                                                           ProduitsDisponible.MSA101.ToString() };

        /// <summary>
        /// Contains uses the default string comparison, which is ordinal and case-sensitive. So
        /// "msa66", or "MSA66 " with a trailing space, is not found, and a null code returns false.
        /// The search is linear over the fifteen entries, and only the code is checked; the product
        /// version plays no part.
        /// </summary>
        public bool EstProduitAvecRemboursementDesPrimes(string codeProduit)
        {
            return _listeProduiteAvecRemboursementDesPrimes.Contains(codeProduit);
        }
    }
}
