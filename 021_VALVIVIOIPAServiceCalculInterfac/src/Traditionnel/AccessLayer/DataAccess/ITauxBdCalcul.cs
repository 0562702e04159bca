/*
 * Rate and duration query that returns a DataTable for an ElementsVariationsBd; it has the same
 * signature as ICommissionBdCalcul.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using System.Data;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess
{
    public interface ITauxBdCalcul
    {
        DataTable ObtenirTauxDurees(ElementsVariationsBd elementsVariations);
    }
}
