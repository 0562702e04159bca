/*
 * Returns a DataTable of rate values for the criteria in an ElementsVariationsBd.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using System.Data;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess
{
    public interface IValeursTauxBd
    {
        DataTable ObtenirValeursTaux(ElementsVariationsBd elementsVariations);
    }
}
