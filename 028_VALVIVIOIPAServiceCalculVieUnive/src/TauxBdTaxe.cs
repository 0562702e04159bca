/*
 * Looks up a tax rate in IPAT1010_TAUX_TAXE for a province code. ObtenirWhere builds the filter
 * and fills the parameter list in a single pass, and ObtenirTauxTaxe runs the query through the
 * injected ICalculDataReader. The result is the latest rate effective on or before the coverage
 * date.
 */
using VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.AccessLayer.DataAccess
{
    public class TauxBdTaxe : ITauxBdTaxe
    {
        private readonly ICalculDataReader _dataReader;

        public TauxBdTaxe(ICalculDataReader dataReader)
        {
            _dataReader = dataReader;
        }

        public decimal ObtenirTauxTaxe(int codeProvince, DateTime dateEffectiveCouverture)
        {
            List<SqlParameter> parametres = new List<SqlParameter>();

            var requeteSql = string.Format(
                                            @"SELECT TOP 1 VA_TAUX
                                       From IPAT1010_TAUX_TAXE
                                       WHERE {0}
                                       ORDER BY DA_DEBUT_EFECT DESC;",
                                            ObtenirWhere(parametres, codeProvince, dateEffectiveCouverture));

            DataTable retour = _dataReader.ExecuteReadQuery(requeteSql, parametres);

            // If no rate is effective yet for that province and date, the method returns 0 rather
            // than throwing.
            if (retour.Rows.Count != 1)
                return decimal.Zero;

            return Convert.ToDecimal(retour.Rows[0]["VA_TAUX"]);
        }

        protected string ObtenirWhere(List<SqlParameter> parametres, int codeProvince, DateTime dateEffectiveCouverture)
        {
            StringBuilder strBld = new StringBuilder();

            parametres.Add(new SqlParameter("@co_provn", codeProvince));
            strBld.Append(" IPAT1010_TAUX_TAXE.CO_PROVN = @co_provn AND ");

            // The date is sent as a "yyyy-MM-dd" string, with no time part, to compare against
            // DA_DEBUT_EFECT.
            parametres.Add(new SqlParameter("@da_debut_efect", dateEffectiveCouverture.ToString("yyyy-MM-dd")));
            strBld.Append(" IPAT1010_TAUX_TAXE.DA_DEBUT_EFECT <= @da_debut_efect ");

            return strBld.ToString();
        }
    }
}
