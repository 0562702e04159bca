/*
 * Declares the commission data-access contract: one query that takes an ElementsVariationsBd and
 * returns a DataTable.
 */
using System.Data;

using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;


namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess
{
    public interface ICommissionBdCalcul
    {
        DataTable ObtenirTauxDurees(ElementsVariationsBd elementsVariations);
    }
}
