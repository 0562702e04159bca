/*
 * Data-access contract returning a DataTable for an insured's age, sex and smoker status, each
 * passed as int.
 */
using System.Data;


namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess
{
    public interface IMatriceQXBdCalcul
    {
        DataTable ObtenirValeurTauxDurees(int age, int sexe, int statutFumeur);
    }
}
