/*
 * Reads one row of product settings from IPAT1001_PRODT for a product code and version, for
 * summary, projection and commission callers. Each public method names its column set and hands it
 * to one private query builder. That builder asks the overridable ObtenirRequeteWhere for the
 * filter, which fills a shared parameter list before the query runs through the injected reader.
 * When several rows match, the one with the latest DA_DEBUT_EFCTI is returned.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.AccessLayer.DataAccess
{
    /// <summary>
    /// Obtient les donnees du Produit pour prefiller les ecrans et pour afficher l'usage du taux
    /// </summary>
    public class DonneesBdCalcul
        : IDonneesBdCalcul
    {
        private readonly ICalculDataReader _dataReader;

        public DonneesBdCalcul(ICalculDataReader dataReader)
        {
            _dataReader = dataReader;
        }

        /// <summary>
        /// Methode qui construit la requete SQL en appelant la methode ObtenirRequeteWhere pour les elements Where
        /// </summary>
        /// <param name="colonnes">
        /// Colonne du SELECT
        /// </param>
        /// <param name="codeProduit">
        /// Code du produit
        /// </param>
        /// <param name="versionProduit">
        /// Version du produit 
        /// </param>
        private DataTable ObtenirDonneesProduit(string colonnes, string codeProduit, string versionProduit)
        {
            List<SqlParameter> parametres = new List<SqlParameter>();

            // TOP 1 with ORDER BY DA_DEBUT_EFCTI DESC keeps only the most recent product row. The
            // colonnes text is inserted into the SQL as is, so callers pass fixed column lists
            // like those of the three public methods below.
            string sql = $@"Select TOP 1 {colonnes} 
                                            From IPAT1001_PRODT
                                            {ObtenirRequeteWhere(parametres, codeProduit, versionProduit)} 
                                            ORDER BY DA_DEBUT_EFCTI DESC;";

            return _dataReader.ExecuteReadQuery(sql, parametres);
        }

        /// <summary>
        /// Builds the WHERE clause on product code and version. It adds its parameters to the list
        /// it is given, so that list has to be the same one later passed to ExecuteReadQuery;
        /// overrides must do the same.
        /// </summary>
        protected virtual string ObtenirRequeteWhere(List<SqlParameter> parametres, string codeProduit, string versionProduit)
        {
            StringBuilder conditionsWhere = new StringBuilder();
            conditionsWhere.Append(" WHERE ");

            // A null code or version is sent as DBNull rather than skipped, so both parameters
            // named in the query text always exist in the list.
            parametres.Add(new SqlParameter("@co_prodt", (object)codeProduit ?? System.DBNull.Value));
            conditionsWhere.Append(" IPAT1001_PRODT.CO_PRODT = @co_prodt AND ");
            parametres.Add(new SqlParameter("@versn", (object)versionProduit ?? System.DBNull.Value));
            conditionsWhere.Append(" IPAT1001_PRODT.VERSN = @versn");

            return conditionsWhere.ToString();
        }


        /// <summary>
        /// The summary and commission reads select the same two columns. The projection read adds
        /// the four CO_TYP_ and VA_TYP_ columns for expiry and LIBRT.
        /// </summary>
        public DataTable ObtenirDonneesProduitSommaire(string codeProduit, string versionProduit)
        {
            return ObtenirDonneesProduit(
                "VA_FACT_MODAL, VA_UNITE_ASURN",
                codeProduit, versionProduit);
        }

        public DataTable ObtenirDonneesProduitProjections(string codeProduit, string versionProduit)
        {
            return ObtenirDonneesProduit(
                "VA_FACT_MODAL, VA_UNITE_ASURN, CO_TYP_EXPIR, VA_TYP_EXPIR, CO_TYP_LIBRT, VA_TYP_LIBRT",
                codeProduit, versionProduit);
        }

        public DataTable ObtenirDonneesProduitCommission(string codeProduit, string versionProduit)
        {
            return ObtenirDonneesProduit(
              "VA_FACT_MODAL, VA_UNITE_ASURN",
              codeProduit, versionProduit);
        }
    }
}
