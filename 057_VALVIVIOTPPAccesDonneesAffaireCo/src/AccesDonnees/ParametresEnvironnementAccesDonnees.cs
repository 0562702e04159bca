/*
 * Reads and updates environment parameters stored as text in SDRT0101_PARMT_ENVIR, scoped to the
 * instance's processing unit. Each typed getter names a parameter and fetches its currently
 * effective value through one shared query. It then converts the value to a nullable date, integer
 * or time, and an empty value gives null. A missing parameter raises a TPPException rather than
 * returning null. The two Modifier methods overwrite VA_PARAM for a parameter name and the unit,
 * with dates stored in a fixed text format.
 */
using System;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using VALVIVIO.LORREVEX.Fwk.DataAccess;
using VALVIVIO.LORREVEX.Fwk.DataAccess.UtilitaireBD.DataAccess.SqlServer;
using VALVIVIO.TPP.Exceptions.Commun;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun.AccesDonnees
{
    public class ParametresEnvironnementAccesDonnees : AccesDonneesBase
    {

        /// <summary>
        /// A row counts only while it is in effect: it started at or before now and ends after now
        /// or never. Rows are sorted by DA_DEBUT_EFCTV ascending, so the first row read is the
        /// earliest-starting one still in force.
        /// </summary>
        private const string mSelectParametreEnvironnement = "SELECT     NOM_PARAM, NO_UNIT_TRATM, DA_DEBUT_EFCTV, DA_FIN_EFCTV, DESCR_PARAM, " +
                                                             "VA_PARAM " +
                                                             "FROM SDRT0101_PARMT_ENVIR " +
                                                             "WHERE     NO_UNIT_TRATM = @NO_UNIT_TRATM AND " +
                                                             "    NOM_PARAM = @NOM_PARAM AND " +
                                                             "    DA_DEBUT_EFCTV <= CURRENT_TIMESTAMP " +
                                                             "AND (DA_FIN_EFCTV > CURRENT_TIMESTAMP OR DA_FIN_EFCTV IS NULL)" +
                                                             "ORDER BY DA_DEBUT_EFCTV";

        public ParametresEnvironnementAccesDonnees(string uniteTraitement)
            : base(uniteTraitement, ConnexionBD.SelectionDesRisques)
        {
        }

        public Nullable<DateTime> ObtenirDebutIntervalle()
        {
            string valeur = ObtenirValeurAPartirDeChampBD("DebutIntervalle");
            return ConvertirStringEnDate(valeur);
        }

        public Nullable<DateTime> ObtenirFinIntervalle()
        {
            string valeur = ObtenirValeurAPartirDeChampBD("FinIntervalle");
            return ConvertirStringEnDate(valeur);
        }

        public Nullable<int> ObtenirPremierCaseID()
        {
            string valeur = ObtenirValeurAPartirDeChampBD("PremierCaseIDSNA");
            return ConvertirStringEnInteger(valeur);
        }

        public Nullable<int> ObtenirPremierCaseRequirementID()
        {
            string valeur = ObtenirValeurAPartirDeChampBD("PremierCaseRequirementIDSNA");
            return ConvertirStringEnInteger(valeur);
        }

        public Nullable<DateTime> ObtenirDateDerniereExec()
        {
            string valeur = ObtenirValeurAPartirDeChampBD("DateDerniereExec");
            return ConvertirStringEnDate(valeur);
        }

        public Nullable<DateTime> ObtenirDateProduction()
        {
            string valeur = ObtenirValeurAPartirDeChampBD("DateProduction");
            return ConvertirStringEnDate(valeur);
        }

        public Nullable<DateTime> ObtenirPeriodeATraiter()
        {
            string valeur = ObtenirValeurAPartirDeChampBD("PeriodeATraiter");
            return ConvertirStringEnDate(valeur);
        }

        /// <summary>
        /// A value of 14:05 gives 14 h 5 min 0 s, and 14:05:30 gives 14 h 5 min 30 s. An empty
        /// value, or text with no hh:mm pattern in it, returns null.
        /// </summary>
        public Nullable<TimeSpan> ObtenirHeureProduction()
        {
            Nullable<TimeSpan> retVal = null;
            string valeur = ObtenirValeurAPartirDeChampBD("HeureProduction");

            if (!string.IsNullOrEmpty(valeur) && Regex.IsMatch(valeur, "([0-1]\\d|2[0-3]):([0-5]\\d)(:([0-5]\\d))?"))
            {
                string[] valeurs = valeur.Split(Convert.ToChar(":"));
                retVal = new TimeSpan(Convert.ToInt32(valeurs[0]), Convert.ToInt32(valeurs[1]), valeurs.Length > 2 ? Convert.ToInt32(valeurs[2]) : 0);
            }

            return retVal;
        }

        /// <summary>
        /// The date is stored as text through CONVERT style 120 (yyyy-mm-dd hh:mi:ss), which
        /// ConvertirStringEnDate later reads back with DateTime.Parse.
        /// </summary>
        public void ModifierParametreDate(string nomParametre, DateTime dateAInserer)
        {
            // Paramètres de la commande finale
            SqlParameter sqlParam = new SqlParameter("@Param", System.Data.SqlDbType.DateTime);
            sqlParam.Value = dateAInserer;
            SqlParameter sqlParamNom = new SqlParameter("@NOM_PARAM", System.Data.SqlDbType.VarChar);
            // A null name becomes DBNull, and since NOM_PARAM = NULL is never true in SQL, no row
            // is updated in that case.
            sqlParamNom.Value = (object)nomParametre ?? DBNull.Value;
            SqlParameter sqlParamUnite = new SqlParameter("@NO_UNIT_TRATM", System.Data.SqlDbType.VarChar);
            sqlParamUnite.Value = (object)this.UniteTraitement ?? DBNull.Value;

            // Commande à exécuter pour la mise à jour de la table des paramètres
            string commandText = "UPDATE SDRT0101_PARMT_ENVIR SET VA_PARAM = CONVERT(varchar(100),@Param,120) WHERE NOM_PARAM = @NOM_PARAM AND NO_UNIT_TRATM = @NO_UNIT_TRATM";
            NonTransactionalDataAccess.ExecuteNonQuery(ChaineConnexion, System.Data.CommandType.Text, commandText, sqlParam, sqlParamNom, sqlParamUnite);
        }

        /// <summary>
        /// valeur is stored as given, so callers must already format it the way the getters expect,
        /// for example date text that DateTime.Parse accepts or integer text.
        /// </summary>
        public void ModifierParametre(string nomParametre, string valeur)
        {
            // Paramètres de la commande finale
            SqlParameter sqlParam = new SqlParameter("@Param", System.Data.SqlDbType.VarChar);
            sqlParam.Value = valeur;
            SqlParameter sqlParamNom = new SqlParameter("@NOM_PARAM", System.Data.SqlDbType.VarChar);
            sqlParamNom.Value = (object)nomParametre ?? DBNull.Value;
            SqlParameter sqlParamUnite = new SqlParameter("@NO_UNIT_TRATM", System.Data.SqlDbType.VarChar);
            sqlParamUnite.Value = (object)this.UniteTraitement ?? DBNull.Value;

            // Commande à exécuter pour la mise à jour de la table des paramètres
            string commandText = "UPDATE SDRT0101_PARMT_ENVIR SET VA_PARAM = @Param WHERE NOM_PARAM = @NOM_PARAM AND NO_UNIT_TRATM = @NO_UNIT_TRATM";
            NonTransactionalDataAccess.ExecuteNonQuery(ChaineConnexion, System.Data.CommandType.Text, commandText, sqlParam, sqlParamNom, sqlParamUnite);
        }

        /// <summary>
        /// Returns the raw VA_PARAM text, untrimmed, or null when it is NULL, empty or only
        /// whitespace. Throws TPPException with ERR16600 when no row is in effect for this unit and
        /// name.
        /// </summary>
        private string ObtenirValeurAPartirDeChampBD(string nomChampBD)
        {

            string valeurRetournee;
            SqlParameter sqlParam = new SqlParameter("@NO_UNIT_TRATM", System.Data.SqlDbType.VarChar);
            SqlParameter sqlParam1 = new SqlParameter("@NOM_PARAM", System.Data.SqlDbType.VarChar);
            sqlParam.Value = this.UniteTraitement;
            sqlParam1.Value = nomChampBD;
            // The reader is disposed after use, and only the first row is used.
            using (System.Data.IDataReader dataReader = NonTransactionalDataAccess.ExecuteReader(ChaineConnexion, System.Data.CommandType.Text, mSelectParametreEnvironnement, sqlParam, sqlParam1))
            {

            // si rien na ete retourner dans la requete alors il y a un probleme
            if (dataReader.Read())
            {
                if (!string.IsNullOrEmpty(dataReader["VA_PARAM"].ToString().Trim()))
                {
                    valeurRetournee = dataReader["VA_PARAM"].ToString();
                }
                else
                {
                    valeurRetournee = null;
                }
            }
            else
            {
                // rien n'a ete retourner par la requete
                throw new TPPException(CodeErreur.ERR16600);
            }
            }

            return valeurRetournee;

        }

        /// <summary>
        /// Uses DateTime.Parse with the current culture, so a non-empty value that is not a date
        /// throws FormatException instead of returning null.
        /// </summary>
        private Nullable<DateTime> ConvertirStringEnDate(string valeur)
        {
            Nullable<DateTime> retVal = null;

            if (!string.IsNullOrEmpty(valeur))
            {
                retVal = DateTime.Parse(valeur);
            }

            return retVal;
        }

        /// <summary>
        /// Same rule for integers: null or empty gives null, and any other text must pass int.Parse
        /// or it throws.
        /// </summary>
        private Nullable<int> ConvertirStringEnInteger(string valeur)
        {
            Nullable<int> retVal = null;

            if (!string.IsNullOrEmpty(valeur))
            {
                retVal = int.Parse(valeur);
            }

            return retVal;
        }

    }
}
