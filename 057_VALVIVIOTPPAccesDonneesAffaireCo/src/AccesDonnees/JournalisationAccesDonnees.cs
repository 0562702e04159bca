/*
 * Writes and purges service-call journal rows in SDRT0104_JOURN_SERVC over the SelectionDesRisques
 * connection. AjouterJournal maps one Journalisation object onto one INSERT. EpurerJournal deletes
 * one unit's entries that are older than a retention period given in days.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using VALVIVIO.LORREVEX.Fwk.DataAccess;
using VALVIVIO.LORREVEX.Fwk.DataAccess.UtilitaireBD.DataAccess.SqlServer;
using VALVIVIO.TPP.Exceptions.Commun;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun.AccesDonnees
{

    public class JournalisationAccesDonnees : AccesDonneesBase
    {

        public JournalisationAccesDonnees(string uniteTraitement)
            : base(uniteTraitement, ConnexionBD.SelectionDesRisques)
        {
        }

        /// <summary>
        /// Parameters are bound by name, so their order in the list need not match the columns. The
        /// pairs are: DateHeureRequest to DA_DEBUT, DateHeureReply to DA_FIN, NoIdentifiant to
        /// NO_UNITE_TRAIT, IdClient to NO_CLIEN, Probleme to IN_PROBM, DonneesRequest to
        /// VA_DON_ENTRE and DonneesReply to VA_DON_REPNS.
        /// </summary>
        public void AjouterJournal(Journalisation journal)
        {
            List<SqlParameter> sqlParams = new List<SqlParameter>();
            SqlParameter sqlParam;

            // Unlike the base-class helpers, each value is assigned as is, with no mapping of null
            // or empty strings to DBNull.
            sqlParam = new SqlParameter("@CaseId", System.Data.SqlDbType.VarChar);
            sqlParam.Value = journal.CaseId;
            sqlParams.Add(sqlParam);

            sqlParam = new SqlParameter("@DateHeureReply", System.Data.SqlDbType.DateTime);
            sqlParam.Value = journal.DateHeureReply;
            sqlParams.Add(sqlParam);

            sqlParam = new SqlParameter("@DateHeureRequest", System.Data.SqlDbType.DateTime);
            sqlParam.Value = journal.DateHeureRequest;
            sqlParams.Add(sqlParam);

            sqlParam = new SqlParameter("@DonneesReply", System.Data.SqlDbType.VarChar);
            sqlParam.Value = journal.DonneesReply;
            sqlParams.Add(sqlParam);

            sqlParam = new SqlParameter("@DonneesRequest", System.Data.SqlDbType.VarChar);
            sqlParam.Value = journal.DonneesRequest;
            sqlParams.Add(sqlParam);

            sqlParam = new SqlParameter("@IdClient", System.Data.SqlDbType.VarChar);
            sqlParam.Value = journal.IdClient;
            sqlParams.Add(sqlParam);

            sqlParam = new SqlParameter("@NoIdentifiant", System.Data.SqlDbType.VarChar);
            sqlParam.Value = journal.NoIdentifiant;
            sqlParams.Add(sqlParam);

            sqlParam = new SqlParameter("@Probleme", System.Data.SqlDbType.Char);
            sqlParam.Value = journal.Probleme;
            sqlParams.Add(sqlParam);

            sqlParam = new SqlParameter("@TraceException", System.Data.SqlDbType.VarChar);
            sqlParam.Value = journal.TraceException;
            sqlParams.Add(sqlParam);

            // The column list and the VALUES list must stay in the same order, because SQL pairs
            // them by position.
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.Append("INSERT INTO SDRT0104_JOURN_SERVC (");
            query.Append("DA_DEBUT, ");
            query.Append("DA_FIN, ");
            query.Append("NO_UNITE_TRAIT, ");
            query.Append("NO_CLIEN, ");
            query.Append("CASE_ID, ");
            query.Append("IN_PROBM, ");
            query.Append("VA_DON_ENTRE, ");
            query.Append("VA_DON_REPNS, ");
            query.Append("VA_TRACE_EXCPT) ");

            query.Append("VALUES(");
            query.Append("@DateHeureRequest, ");
            query.Append("@DateHeureReply, ");
            query.Append("@NoIdentifiant, ");
            query.Append("@IdClient, ");
            query.Append("@CaseId, ");
            query.Append("@Probleme, ");
            query.Append("@DonneesRequest, ");
            query.Append("@DonneesReply, ");
            query.Append("@TraceException)");

            NonTransactionalDataAccess.ExecuteNonQuery(ChaineConnexion, System.Data.CommandType.Text, query.ToString(), sqlParams.ToArray());
        }

        /// <summary>
        /// Takes noIdentifiant as the unit to purge instead of using UniteTraitement, so one
        /// instance can purge the entries of any unit.
        /// </summary>
        public void EpurerJournal(int nbJourConservation, string noIdentifiant)
        {
            List<SqlParameter> sqlParams = new List<SqlParameter>();
            SqlParameter sqlParam;

            sqlParam = new SqlParameter("@nbJourConservation", System.Data.SqlDbType.Int);
            sqlParam.Value = nbJourConservation;
            sqlParams.Add(sqlParam);

            sqlParam = new SqlParameter("@noIdentifiant", System.Data.SqlDbType.VarChar);
            sqlParam.Value = noIdentifiant;
            sqlParams.Add(sqlParam);

            System.Text.StringBuilder query = new System.Text.StringBuilder();

            query.Append("DELETE SDRT0104_JOURN_SERVC ");
            // In SQL Server, subtracting an integer from a datetime subtracts days. With 30, rows
            // whose DA_DEBUT is more than 30 days before the server's current time are deleted.
            query.Append("WHERE DA_DEBUT < (getDate() - @nbJourConservation)");
            query.Append("AND NO_UNITE_TRAIT = @noIdentifiant");

            NonTransactionalDataAccess.ExecuteNonQuery(ChaineConnexion, System.Data.CommandType.Text, query.ToString(), sqlParams.ToArray());
        }

    }
}
