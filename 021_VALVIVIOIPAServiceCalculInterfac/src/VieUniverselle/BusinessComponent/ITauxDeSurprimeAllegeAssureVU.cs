/*
 * Contract with exactly the inputs of ITauxDePrimeAssureVU.ObtenirTaux, returning a list of
 * decimals of the same type as IAssure.TauxDeSurprimeAllegeAssureVU, so one caller can feed both
 * lookups from the same values.
 */
using System.Collections.Generic;


using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;


namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent
{
    public interface ITauxDeSurprimeAllegeAssureVU
    {
        List<decimal> ObtenirTaux(int plateformeProduit, FamilleProtection famille, string codeProduit, string codeVersionProduit, decimal? mntAssurance, int? finPmtDesPrimes, ElementsVariationsBd elementsVariations);
    }
}
