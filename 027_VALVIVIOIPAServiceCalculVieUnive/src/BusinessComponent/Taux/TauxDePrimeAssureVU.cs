/*
 * Looks up a rate vector through the ITauxBdCalcul resolved for the platform, family, product and
 * version. It passes "CA" and "COI" with the insured amount, the premium payment end and the
 * variation elements, then flattens the result with ConvertirTaux.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessComponent.Taux
{
    public class TauxDePrimeAssureVU : TauxBase, ITauxDePrimeAssureVU
    {
        public List<decimal> ObtenirTaux(int plateformeProduit,FamilleProtection famille, string codeProduit, string codeVersionProduit, decimal? mntAssurance, int? finPmtDesPrimes, ElementsVariationsBd elementsVariations)

        {
             var tauxMensuelsPrimesVU = _factoryTaux.Resolve<ITauxBdCalcul>(plateformeProduit, famille, codeProduit, codeVersionProduit)
                .ObtenirTauxDurees("CA", "COI", mntAssurance, finPmtDesPrimes, elementsVariations);

            // A result without exactly one row gives an empty list.
            return ConvertirTaux(tauxMensuelsPrimesVU);
        }
    }
}
