/*
 * Commission data query that returns a DataTable for the criteria in an ElementsVariationsBd.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using System.Data;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess
{
    public interface ICommissionBdCalcul
    {
        DataTable ObtenirTauxDurees(ElementsVariationsBd elementsVariations);
    }
}
