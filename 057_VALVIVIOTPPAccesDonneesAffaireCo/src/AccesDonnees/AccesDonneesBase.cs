/*
 * Serves as the shared base for the data-access classes. Its main constructor checks the
 * processing unit, resolves the connection string for a ConnexionBD value and builds a
 * ContexteExecution. Connection strings are read from configuration once per ConnexionBD value and
 * cached in a static dictionary that every instance shares under a lock. Protected helpers build
 * SqlParameter lists and map null or empty strings to DBNull. Other helpers read nullable columns
 * into sentinel values or delete rows older than a date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using VALVIVIO.LORREVEX.Fwk.Configuration;
using VALVIVIO.LORREVEX.Fwk.DataAccess;
using VALVIVIO.LORREVEX.Fwk.DataAccess.UtilitaireBD.DataAccess.SqlServer;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun.AccesDonnees
{
    public abstract class AccesDonneesBase
    {

        #region Variables privées

        private string mUniteTraitement;
        private ContexteExecution mContexteExecution;
        private string mChaineConnexion;

        /// <summary>
        /// Shared by all instances and subclasses and keyed by enum value, so each configuration
        /// section is read at most once per process; it is only touched inside lock(mutex).
        /// </summary>
        private static readonly Dictionary<ConnexionBD, string> chainesConnexion = new Dictionary<ConnexionBD, string>();
        private static object mutex = new object();

        #endregion

        #region Accesseurs publics

        public string UniteTraitement
        {
            get
            {
                return mUniteTraitement;
            }
        }

        public ContexteExecution ContexteExecution
        {
            get
            {
                return mContexteExecution;
            }
        }

        public string ChaineConnexion
        {
            get
            {
                return mChaineConnexion;
            }
        }

        #endregion


        #region Constructeurs

        /// <summary>
        /// Throws before reading configuration when uniteTraitement is null or empty, so a failed
        /// construction adds nothing to the cache.
        /// </summary>
        public AccesDonneesBase(string uniteTraitement, ConnexionBD connexionBD)
        {
            mChaineConnexion = string.Empty;

            if (string.IsNullOrEmpty(uniteTraitement))
            {
                throw new Exception("Le paramètre 'uniteTraitement' doit être renseigné.");
            }

            mUniteTraitement = uniteTraitement;

            mChaineConnexion = ObtenirChaineConnexion(connexionBD);
            mContexteExecution = new ContexteExecution(uniteTraitement);
        }

        /// <summary>
        /// Leaves UniteTraitement and ContexteExecution null and ChaineConnexion empty, so members
        /// that read them get null or an empty string.
        /// </summary>
        public AccesDonneesBase()
        {
            mChaineConnexion = string.Empty;
        }

        #endregion

        #region Accesseurs publics statiques

        public static string ObtenirChaineConnexion(ConnexionBD connexionBD)
        {
            // The check and the insert happen under one lock, so two threads asking for the same
            // value cannot both call Add, which would throw on the duplicate key.
            lock (mutex)
            {
                if (chainesConnexion.ContainsKey(connexionBD))
                {
                    return chainesConnexion[connexionBD];
                }
                else
                {
                    // The enum name picks the section: ConnexionBD.SelectionDesRisques reads
                    // solutionVALVIVIO/ConnectionStrings/SelectionDesRisques.
                    string chemin = "solutionVALVIVIO/ConnectionStrings/" + connexionBD.ToString();
                    string attribut = "connectionString";
                    string valeur = GestionnaireConfiguration.ReadAttributeFromSection(chemin, attribut);
                    chainesConnexion.Add(connexionBD, valeur);

                    return valeur;
                }
            }
        }

        #endregion

        #region Ajout des paramètre avec l'objet SQLPARAMETER

        /// <summary>
        /// valeur must parse as a date, because DateTime.Parse throws on null, empty or unparsable
        /// text. A value equal to DateTime.MinValue, the sentinel TryObtenirDate returns for NULL,
        /// is sent as DBNull.
        /// </summary>
        protected void AjouterParametreDate(string nomParam, string valeur, ref List<SqlParameter> listeParametre)
        {

            if (DateTime.Compare(DateTime.Parse(valeur), DateTime.MinValue) == 0)
            {
                valeur = null;
            }

            AjouterParametre(nomParam, valeur, ref listeParametre, SqlDbType.DateTime);

        }

        protected void AjouterParametreChar(string nomParam, string valeur, ref List<SqlParameter> listeParametre, int longueur)
        {

            AjouterParametreAvecLongueur(nomParam, valeur, ref listeParametre, longueur, SqlDbType.Char);

        }

        protected void AjouterParametreEntier(string nomParam, string valeur, ref List<SqlParameter> listeParametre)
        {

            AjouterParametre(nomParam, valeur, ref listeParametre, SqlDbType.Int);

        }

        protected void AjouterParametreReel(string nomParam, string valeur, ref List<SqlParameter> listeParametre)
        {

            AjouterParametre(nomParam, valeur, ref listeParametre, SqlDbType.Float);

        }

        protected void AjouterParametreVarchar(string nomParam, string valeur, ref List<SqlParameter> listeParametre, int longueur)
        {

            AjouterParametreAvecLongueur(nomParam, valeur, ref listeParametre, longueur, SqlDbType.VarChar);

        }

        /// <summary>
        /// Adds the @ prefix, so callers pass names without it; the string is stored as is and left
        /// to ADO.NET to convert to dbType.
        /// </summary>
        protected void AjouterParametre(string nomParam, string valeur, ref List<SqlParameter> listeParametre, SqlDbType dbType)
        {
            var sqlParam = new SqlParameter("@" + nomParam, dbType);
            AjouterParametre(valeur, sqlParam, listeParametre);
        }

        protected void AjouterParametreAvecLongueur(string nomParam, string valeur, ref List<SqlParameter> listeParametre, int longueur, SqlDbType dbType)
        {
            var sqlParam = new SqlParameter("@" + nomParam, dbType, longueur);
            AjouterParametre(valeur, sqlParam, listeParametre);
        }

        /// <summary>
        /// Null or empty becomes DBNull.Value, so an empty string is never sent as such. The
        /// parameter is appended to the caller's own list.
        /// </summary>
        private static void AjouterParametre(string valeur, SqlParameter parametre, List<SqlParameter> listeParametre)
        {
            if (string.IsNullOrEmpty(valeur))
            {
                parametre.Value = System.DBNull.Value;
            }
            else
            {
                parametre.Value = valeur;
            }

            listeParametre.Add(parametre);
        }

        #endregion

        #region Obtenir une valeur à partir du SqlDataReader

        /// <summary>
        /// Each TryObtenir method maps a NULL column to a sentinel instead of throwing: an empty
        /// string here, then int.MinValue, DateTime.MinValue and decimal.MinValue. Callers must
        /// test for these values, and a real empty string looks the same as NULL.
        /// </summary>
        protected string TryObtenirString(SqlDataReader reader, int indexColonne)
        {

            string retour;
            if (reader.IsDBNull(indexColonne) == false)
            {

                retour = reader.GetString(indexColonne);

            }
            else
            {

                retour = "";

            }
            return retour;

        }

        protected int TryObtenirEntier(SqlDataReader reader, int indexColonne)
        {

            int retour;
            if (reader.IsDBNull(indexColonne) == false)
            {

                retour = reader.GetInt32(indexColonne);
            }
            else
            {

                retour = int.MinValue;

            }
            return retour;
        }

        protected DateTime TryObtenirDate(SqlDataReader reader, int indexColonne)
        {

            DateTime retour;
            if (reader.IsDBNull(indexColonne) == false)
            {

                retour = reader.GetDateTime(indexColonne);
            }
            else
            {

                retour = DateTime.MinValue;

            }
            return retour;
        }

        protected decimal TryObtenirDecimal(SqlDataReader reader, int indexColonne)
        {

            decimal retour;
            if (reader.IsDBNull(indexColonne) == false)
            {

                retour = reader.GetDecimal(indexColonne);
            }
            else
            {

                retour = decimal.MinValue;

            }
            return retour;
        }


        #endregion

        #region Gestion de la purge d'une table

        protected virtual void ViderTableVieillesDonnees(string connexion, string nomTable, string nomChampDate, DateTime dateMinimaleAConserver, string autresConditions)
        {
            string commandText = "DELETE FROM " + nomTable + " WHERE " + nomChampDate + " < @dateMinimale " + autresConditions;
            SqlParameter sqlParam = new SqlParameter("dateMinimale", System.Data.SqlDbType.DateTime);
            sqlParam.Value = dateMinimaleAConserver;
            NonTransactionalDataAccess.ExecuteNonQuery(connexion, System.Data.CommandType.Text, commandText, sqlParam);
        }

        #endregion

    }
}
