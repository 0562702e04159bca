/*
 * Returns a DataTable of values selected by age, sex and smoker status.
 */
using System.Data;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess
{
    public interface ITauxQXBdCalcul
    {
        DataTable ObtenirValeurTauxDurees(int age, int sexe, int statutFumeur);
    }
}
