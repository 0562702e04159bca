/*
 * Fetches product settings used for projections from IPAT1001_PRODT.
 * ObtenirDonneesProduitProjections names the columns, and ObtenirDonneesProduit builds a TOP 1
 * query whose WHERE clause and parameters come from ObtenirRequeteWhere. The injected reader runs
 * that query. When several rows share a code and version, the one with the latest DA_DEBUT_EFCTI
 * is returned.
 */
namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.AccessLayer.DataAccess
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using Interfaces.VieUniverselle.AccessLayer.DataAccess;
    using Service.Calcul.AccessLayer.DataAccess;

    public class DonneesBdCalcul :   IDonneesBdCalcul
    {
        private readonly ICalculDataReader _dataReader;

        public DonneesBdCalcul(ICalculDataReader dataReader)
        {
            _dataReader = dataReader;
        }

        /// <summary>
        /// The column list is inserted into the SQL text unbound; only the code and version travel
        /// as parameters.
        /// </summary>
        private DataTable ObtenirDonneesProduit(string colonnes, string codeProduit, string versionProduit)
        {
            List<SqlParameter> parametres = new List<SqlParameter>();

            string requeteSql = string.Format(@"Select TOP 1 {0} 
                                            From IPAT1001_PRODT
                                            {1} 
                                            ORDER BY DA_DEBUT_EFCTI DESC;", colonnes, this.ObtenirRequeteWhere(parametres, codeProduit, versionProduit));

            return _dataReader.ExecuteReadQuery(requeteSql, parametres);
        }

        /// <summary>
        /// Virtual, so a subclass can change the filter. It fills the caller's parameter list and
        /// returns a clause that already starts with WHERE.
        /// </summary>
        protected virtual string ObtenirRequeteWhere(List<SqlParameter> parametres, string codeProduit, string versionProduit)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" WHERE ");
            // A null code or version is bound as DBNull. Under default SQL Server settings an
            // equality test against NULL matches no row, so the result is empty.
            parametres.Add(new SqlParameter("@co_prodt", (object)codeProduit ?? System.DBNull.Value));
            sb.Append(" IPAT1001_PRODT.CO_PRODT = @co_prodt AND ");

            parametres.Add(new SqlParameter("@versn", (object)versionProduit ?? System.DBNull.Value));
            sb.Append(" IPAT1001_PRODT.VERSN = @versn");

            return sb.ToString();
        }

        public DataTable ObtenirDonneesProduitProjections(string codeProduit, string versionProduit)
        {
            return ObtenirDonneesProduit("VA_FACT_MODAL, VA_UNITE_ASURN, CO_TYP_EXPIR, VA_TYP_EXPIR, CO_TYP_LIBRT, VA_TYP_LIBRT", codeProduit, versionProduit);
        }
    }
}
