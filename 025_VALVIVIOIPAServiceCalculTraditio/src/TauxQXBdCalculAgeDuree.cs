/*
 * Reads one row of duration rates from the mortality table IPAT1008_TA_MORTL for a given age, sex
 * and smoker status. ObtenirValeurTauxDurees builds the SQL text from the column list and the
 * WHERE clause. The WHERE builder fills the shared parameter list as it writes each placeholder,
 * so the text and its parameters are both ready before the query goes to the injected reader.
 */
using VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.AccessLayer.DataAccess
{
    public class TauxQXBdCalculAgeDuree : ITauxQXBdCalcul
    {
        private readonly ICalculDataReader _dataReader;
        public TauxQXBdCalculAgeDuree(ICalculDataReader dataReader)
        {
            _dataReader = dataReader;
        }

        protected string ObtenirColonnes()
        {
            List<string> colonnes = new List<string>();

            // Both bounds are inclusive, so 0 through 120 gives 121 columns, TA_DUREE_0 to
            // TA_DUREE_120.
            for (int i = 0; i <= 120; i++)
            {
                colonnes.Add(string.Format("TA_DUREE_{0}", i));
            }

            return string.Join(", ", colonnes);
        }

        public DataTable ObtenirValeurTauxDurees(int age, int sexe, int statutFumeur)
        {
            List<SqlParameter> parametres = new List<SqlParameter>();

            // string.Format evaluates ObtenirRequeteWhere before ExecuteReadQuery runs, so
            // parametres already holds @va_age, @co_sexe and @co_fumr when it is passed on.
            var query = string.Format(
              @"Select TOP 1 {0} 
                                        From IPAT1008_TA_MORTL  
                                        {1}", ObtenirColonnes(), ObtenirRequeteWhere(parametres, age, sexe, statutFumeur));
            return _dataReader.ExecuteReadQuery(query, parametres);

        }

        protected string ObtenirRequeteWhere(List<SqlParameter> parametres, int age, int sexe, int statutFumeur)
        {
            var conditions = new StringBuilder();

            // Below age 18 the smoker status given by the caller is replaced by code 5 for the
            // lookup; for example, age 12 with statutFumeur 1 queries CO_FUMR = 5.
            if (age < 18)
                statutFumeur = 5;

            parametres.Add(new SqlParameter("@va_age", age));
            conditions.Append(" IPAT1008_TA_MORTL.VA_AGE = @va_age AND ");

            parametres.Add(new SqlParameter("@co_sexe", sexe));
            conditions.Append(" IPAT1008_TA_MORTL.CO_SEXE = @co_sexe AND ");

            parametres.Add(new SqlParameter("@co_fumr", statutFumeur));
            conditions.Append(" IPAT1008_TA_MORTL.CO_FUMR = @co_fumr ");

            if (conditions.Length != 0)
                conditions.Insert(0, " WHERE ");

            return conditions.ToString();
        }
    }
}
