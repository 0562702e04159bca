/*
 * Loads the conversion table from SDRT0102_CO_CONVR into a dictionary from CO_TPP to CO_GAS, taken
 * either for the instance's processing unit or for the shared GENERAL rows.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using VALVIVIO.LORREVEX.Fwk.DataAccess;
using VALVIVIO.LORREVEX.Fwk.DataAccess.UtilitaireBD.DataAccess.SqlServer;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun.AccesDonnees
{

    public class ConversionTPPAccesDonnees : AccesDonneesBase
    {

        private const string SELECT_CODES_UT_SPECIFIQUE = "SELECT    CO_TPP, CO_GAS FROM SDRT0102_CO_CONVR WHERE NO_UNITE_TRATM = @NO_UNITE_TRATM";
        private const string SELECT_CODES_UT_GENERAL = "SELECT    CO_TPP, CO_GAS FROM SDRT0102_CO_CONVR WHERE NO_UNITE_TRATM='GENERAL'";

        public ConversionTPPAccesDonnees(string uniteTraitement)
            : base(uniteTraitement, ConnexionBD.SelectionDesRisques)
        {
        }

        /// <summary>
        /// With false, the default, the GENERAL rows are read whatever UniteTraitement holds; with
        /// true, rows are filtered on UniteTraitement.
        /// </summary>
        public Dictionary<string, string> ObtenirDictionnaireConversions(bool specifiqueAuTraitement = false)
        {
            if (specifiqueAuTraitement)
            {
                return ObtenirDictionnaireConversions(SELECT_CODES_UT_SPECIFIQUE);
            }
            else
            {
                return ObtenirDictionnaireConversions(SELECT_CODES_UT_GENERAL);
            }
        }

        private Dictionary<string, string> ObtenirDictionnaireConversions(string requete)
        {
            SqlParameter sqlParam = new SqlParameter("@NO_UNITE_TRATM", System.Data.SqlDbType.VarChar);
            sqlParam.Value = this.UniteTraitement;
            Dictionary<string, string> retVal = new Dictionary<string, string>();

            // The reader, and with it its connection, is closed after use.
            using (System.Data.IDataReader dataReader = NonTransactionalDataAccess.ExecuteReader(this.ChaineConnexion, System.Data.CommandType.Text, requete, sqlParam))
            {
                while (dataReader.Read())
                {
                    // Keys are CO_TPP and values are CO_GAS. A duplicate CO_TPP makes Add throw,
                    // and a NULL column becomes an empty string through ToString.
                    retVal.Add(dataReader["CO_TPP"].ToString(), dataReader["CO_GAS"].ToString());
                }
            }

            return retVal;
        }

    }
}
