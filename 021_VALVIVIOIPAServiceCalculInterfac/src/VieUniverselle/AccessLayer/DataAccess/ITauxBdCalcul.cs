/*
 * Rate data-access contract: one query returning a DataTable, chosen by variation detail type,
 * rate type and ElementsVariationsBd, plus a nullable insurance amount and premium-payment end
 * that callers may pass as null.
 */
using System.Data;

using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;


namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess
{
    public interface ITauxBdCalcul
    {
        DataTable ObtenirTauxDurees(string typeDetailVariationProduit, string typeTaux, decimal? montantAssurance, int? finPmtDesPrimes, ElementsVariationsBd elementsVariations);
    }
}
