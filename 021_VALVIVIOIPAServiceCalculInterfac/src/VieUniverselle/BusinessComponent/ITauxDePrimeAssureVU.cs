/*
 * Contract producing an insured's premium rates as a list of decimals from platform, protection
 * family, product code and version, ElementsVariationsBd and two nullable inputs, the same
 * nullable amount and payment-end pair that ITauxBdCalcul.ObtenirTauxDurees accepts.
 */
using System.Collections.Generic;


using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;


namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent
{
    public interface ITauxDePrimeAssureVU
    {
        List<decimal> ObtenirTaux(int plateformeProduit, FamilleProtection famille, string codeProduit, string codeVersionProduit, decimal? mntAssurance, int? finPmtDesPrimes, ElementsVariationsBd elementsVariations);

    }
}
