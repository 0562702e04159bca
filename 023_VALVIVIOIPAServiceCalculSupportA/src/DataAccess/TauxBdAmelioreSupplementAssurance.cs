using System;
using System.Configuration;
using System.Data.SqlClient;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.AccessLayers;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Support.AccessLayer.DataAccess
{
    /// <summary>
    /// Reads the rate and unit value of the enhanced supplemental coverage ('ENH'), each call
    /// opening and closing its own connection.
    /// </summary>
    public class TauxBdAmelioreSupplementAssurance : ITauxBdAmelioreSupplementAssurance
    {

        #region Attributs

        /// <summary>
        /// Chaine de connexion SQL
        /// </summary>
        public virtual string ConnexionString
        {
            get
            {
                return ConfigurationManager.ConnectionStrings["Calcul"].ConnectionString;
            }
        }

        #endregion

        /// <summary>
        /// Fonction qui effectue la connexion à la base de données SQL,
        /// obtient le taux de l'amélioration au supplément assurance de 
        /// la base de données et le retourne selon la couverture en paramètre
        /// </summary>
        /// <param name="donneesCouverture">Les données de la couverture</param>
        /// <returns>Le taux à utiliser pour la couverture</returns>
        public decimal ObtenirTauxBdAmelioreSupplementAssurance(DonneesCouverture donneesCouverture)
        { 
            decimal tauxAmelioreSupplementAssurance = default;
            using (var connexion = CreerConnexion())
            {
                OuvrirConnexion(connexion);
                using (var commande = new SqlCommand(CreerRequeteObtenirTauxAmelioreSupplementAssurance(donneesCouverture), connexion))
                {
                    AjouterParametresObtenirTauxAmelioreSupplementAssurance(commande, donneesCouverture);
                    // ExecuteScalar yields only the first column of the first row, so the ORDER BY
                    // in the query decides which rate wins.
                    tauxAmelioreSupplementAssurance = ExecuterRequete(commande);
                }
                // The using block would also close the connection; this explicit call goes through
                // the overridable method.
                FermerConnexion(connexion);
            }
            return tauxAmelioreSupplementAssurance;
        }

        /// <summary>
        /// Returns the insurance unit value of the product for the coverage's product code and
        /// scale version.
        /// </summary>
        public decimal ObtenirValeurUnitaireBdAmelioreSupplementAssurance(DonneesCouverture donneesCouverture)
        {
            decimal valeurUnitaire = default;
            using (var connexion = CreerConnexion())
            {
                OuvrirConnexion(connexion);
                using (var commande = new SqlCommand(CreerRequeteObtenirValeurUnitaireAmelioreSupplementAssurance(), connexion))
                {
                    AjouterParametresObtenirValeurUnitaire(commande, donneesCouverture);
                    valeurUnitaire = ExecuterRequete(commande);
                }
                FermerConnexion(connexion);
            }
            return valeurUnitaire;
        }

        /// <summary>
        /// Creation de la requete obtenir le taux de l'amélioration au supplément assurance
        /// </summary>
        /// <param name="donneesCouverture">Les données de la couverture</param>
        /// <returns>La requete SQL pour obtenir le taux</returns>
        public string CreerRequeteObtenirTauxAmelioreSupplementAssurance(DonneesCouverture donneesCouverture)
        {
            // The age is written into the column name, so each age needs its own TA_DUREE_ column;
            // an age of 45 reads TA_DUREE_45. A null coverage or insured gives an empty age and
            // the name TA_DUREE_. Sorting by the most recent effective dates first makes the first
            // row the latest applicable rate.
            return string.Format(@"SELECT IPAT1007.TA_DUREE_{0}
                    FROM IPAT1007_DETL_TA_PRODT IPAT1007 INNER JOIN
                    IPAT1006_TA_PRODT IPAT1006 ON IPAT1006.ID_TA_PRODT = IPAT1007.ID_TA_PRODT INNER JOIN
                    IPAT1005_PALIER IPAT1005 ON IPAT1005.ID_TA_PRODT = IPAT1006.ID_TA_PRODT INNER JOIN
                    IPAT1002_DETL_VARTN_TA IPAT1002 ON IPAT1002.ID_DETL_VARTN_TA = IPAT1005.ID_DETL_VARTN_TA INNER JOIN
                    IPAT1003_DETL_VARTN_PRODT IPAT1003 ON IPAT1003.ID_DETL_VARTN_TA = IPAT1002.ID_DETL_VARTN_TA INNER JOIN
                    IPAT1001_PRODT IPAT1001 ON IPAT1001.ID_PRODT = IPAT1003.ID_PRODT
                    WHERE IPAT1007.CO_TYP_TA_PRODT = @typeTaux AND IPAT1006.VA_ELMNT_VARTN_2 = @statutFumeur AND
                    IPAT1006.VA_ELMNT_VARTN_1 = @sexe AND IPAT1006.DA_DEBUT_EFCTI <= @dateTarificationEffective AND
                    IPAT1002.DA_DEBUT_EFCTI <= @dateEffective AND IPAT1003.CO_DETL_VARTN_PRODT = 'ENH' AND
                    IPAT1001.CO_PRODT = @codeProduit AND IPAT1001.VERSN = @version
                    ORDER BY IPAT1002.DA_DEBUT_EFCTI DESC, IPAT1006.DA_DEBUT_EFCTI DESC", donneesCouverture?.Assure?.Age);
        }

        public string CreerRequeteObtenirValeurUnitaireAmelioreSupplementAssurance()
        {
            return @"SELECT IPAT1001.VA_UNITE_ASURN
                    FROM IPAT1001_PRODT IPAT1001
                    WHERE IPAT1001.CO_PRODT = @codeProduit and IPAT1001.VERSN = @version";
        }

        /// <summary>
        /// Ajouter les parametres de la requete obtenir taux
        /// </summary>
        /// <param name="commande">La commande SQL a executer</param>
        /// <param name="donneesCouverture">Les données de la couverture</param>
        public virtual void AjouterParametresObtenirTauxAmelioreSupplementAssurance(
            SqlCommand commande, DonneesCouverture donneesCouverture)
        {
            // The rate type is fixed to 'ENH', matching the product variation code filtered in the
            // query.
            commande.Parameters.Add(new SqlParameter("@typeTaux", "ENH"));
            // A null value here leaves the parameter without a value, so the query can fail rather
            // than match nothing.
            commande.Parameters.Add(new SqlParameter("@codeProduit", donneesCouverture?.CodeProduit));
            commande.Parameters.Add(new SqlParameter("@version", donneesCouverture?.Bareme));
            commande.Parameters.Add(new SqlParameter("@dateEffective", donneesCouverture?.DateEffectiveCouverture));
            commande.Parameters.Add(new SqlParameter("@dateTarificationEffective", donneesCouverture?.DateTarificationCouverture));
            commande.Parameters.Add(new SqlParameter("@statutFumeur", donneesCouverture?.Assure?.StatutFumeur));
            commande.Parameters.Add(new SqlParameter("@sexe", donneesCouverture?.Assure?.Sexe));
        }

        public virtual void AjouterParametresObtenirValeurUnitaire(SqlCommand commande, DonneesCouverture donneesCouverture)
        {
            commande.Parameters.Add(new SqlParameter("@codeProduit", donneesCouverture?.CodeProduit));
            commande.Parameters.Add(new SqlParameter("@version", donneesCouverture?.Bareme));
        }

        /// <summary>
        /// Cree la connexion vers SQL et la retourne
        /// </summary>
        /// <returns>La connexion SQL</returns>
        public virtual SqlConnection CreerConnexion()
        {
            return new SqlConnection(ConnexionString);
        }

        /// <summary>
        /// Ouvre la connexion a SQL
        /// </summary>
        /// <param name="connexion">Connexion SQL a utiliser</param>
        public virtual void OuvrirConnexion(SqlConnection connexion)
        {
            connexion.Open();
        }

        /// <summary>
        /// Fermer la connexion a SQL
        /// </summary>
        /// <param name="connexion">Connexion SQL a utiliser</param>
        public virtual void FermerConnexion(SqlConnection connexion)
        {
            connexion.Close();
        }

        /// <summary>
        /// Execute la requete et retourne la valeur
        /// </summary>
        /// <param name="commande">La commande SQL a executer</param>
        /// <returns>La valeur de la base de donnee</returns>
        public virtual decimal ExecuterRequete(SqlCommand commande)
        {
            // Convert.ToDecimal turns a null result into 0, so a missing rate or unit value comes
            // back as 0 instead of an error.
            return Convert.ToDecimal(commande.ExecuteScalar());
        }
    }
}
