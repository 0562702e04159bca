/*
 * Reads a rate matrix from IPAT1008_TA_MORTL for one sex and smoker status.
 * ObtenirValeurTauxDurees builds the SELECT from two helpers: ObtenirColonnes supplies the column
 * list, and ObtenirRequeteWhere supplies both the WHERE text and its SqlParameter list. Both are
 * then passed to the injected ICalculDataReader, which runs the query.
 */
using VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.AccessLayer.DataAccess
{
    public class MatriceQxBdCalculAgeDuree : IMatriceQXBdCalcul
    {
        private readonly ICalculDataReader _dataReader;

        public MatriceQxBdCalculAgeDuree(ICalculDataReader dataReader)
        {
            _dataReader = dataReader;
        }

        protected string ObtenirColonnes()
        {
            var colonnes = new List<string>();
            // The bounds are inclusive, so this yields 121 columns, TA_DUREE_0 through
            // TA_DUREE_120, joined as "TA_DUREE_0, TA_DUREE_1, …".
            for (var duree = 0; duree <= 120; duree++)
            {
                colonnes.Add(string.Format("TA_DUREE_{0}", duree));
            }
            return string.Join(", ", colonnes);
        }

        public DataTable ObtenirValeurTauxDurees(int age, int sexe, int statutFumeur)
        {
            List<SqlParameter> parametres = new List<SqlParameter>();

            // ObtenirRequeteWhere fills parametres while building its text, so the list is
            // complete before ExecuteReadQuery uses it.
            var requeteSql =
                string.Format(@"Select {0} 
                                        From IPAT1008_TA_MORTL  
                                        WHERE {1}
                                        ORDER BY VA_AGE ", ObtenirColonnes(), ObtenirRequeteWhere(parametres, age, sexe, statutFumeur));

            DataTable retour = _dataReader.ExecuteReadQuery(requeteSql, parametres);

            return retour;
        }

        protected string ObtenirRequeteWhere(List<SqlParameter> parametres, int age, int sexe, int statutFumeur)
        {
            StringBuilder strBld = new StringBuilder();

            if (age < 18)
                statutFumeur = 5; // On n'utilise pas de statut fumeur à moins que le sujet ait au moins 18 ans.

            parametres.Add(new SqlParameter("@va_age", age));
            // The filter is ">=" rather than "=", so the table holds one row per age from the
            // requested age upward. For example, age 40 returns rows for 40, 41 and higher, sorted
            // by VA_AGE.
            strBld.Append(" IPAT1008_TA_MORTL.VA_AGE >= @va_age AND ");

            parametres.Add(new SqlParameter("@co_sexe", sexe));
            strBld.Append(" IPAT1008_TA_MORTL.CO_SEXE = @co_sexe AND ");

            parametres.Add(new SqlParameter("@co_fumr", statutFumeur));
            strBld.Append(" IPAT1008_TA_MORTL.CO_FUMR = @co_fumr ");

            return strBld.ToString();
        }
    }
}
