using System.Collections.Generic;
using System.Data;
using System.Linq;
using VALVIVIO.LORREVEX.Fwk.Injection;
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using VALVIVIO.TPP.AccesDonneesAffaire.Commun.AccesDonnees;
using VALVIVIO.TPP.AccesDonneesAffaire.Commun;
using VALVIVIO.TPP.Exigences.Commun.AccesDonnees.SDR;
using Unity;

namespace VALVIVIO.TPP.Exigences.Commun
{
    public class AccesDonneesExigencesXPert : AccesDonneesBase, IAccesDonneesExigencesXPert
    {
        /// <summary>
        /// Stands in for an empty code list so the IN clause stays valid SQL; it matches only rows
        /// whose code is an empty string.
        /// </summary>
        private const string ListeSQLVide = "('')";
        /// <summary>
        /// The IN list is appended directly to this text, so it must end right after "in ".
        /// </summary>
        private const string SELECT_RULE_EXPRESSIONS = "SELECT valvivio_reqt_code,acord_code,rule_expr FROM RULEBASE_CONDITION_VIEW WHERE valvivio_reqt_code in ";
        private const string SELECT_AGE_AND_AMOUNT_VIEW = "SELECT " +
        "chart_nm," +
        "case_typ_cd," +
        "prod_cd," +
        "min_amt," +
        "min_age," +
        "valvivio_reqt_code," +
        "acord_code " +
        "FROM AGE_AND_AMOUNT_VIEW " +
        "WHERE chart_nm in ";
        /// <summary>
        /// Added after the chart list, so the reader returns rows by ascending amount, then by
        /// ascending age within equal amounts.
        /// </summary>
        private const string ORDER_BY_AGE_AND_AMOUNT_VIEW = " ORDER BY min_amt,min_age";

        /// Initialiser les paramètres de connexion de l'accès aux données.
        public AccesDonneesExigencesXPert(string uniteTraitement) : base(uniteTraitement, VALVIVIO.TPP.AccesDonneesAffaire.Commun.ConnexionBD.TPP)
        {
        }

        public AccesDonneesExigencesXPert()
        {

        }

        /// Surcharge : 
        /// Éxécute une requête, retourne des données en suivant le mode d'accès forward only.
        /// Nécesite:
        /// 1 paramètre
        /// La connexion.
        /// Le programme lance une exception si:
        /// La requête est invalide.
        /// Le contenu du reader est fermé lors de l'appel.
        /// Le contenu du reader a déjà été lu lors d'un appel antérieur.
        public IDataReader ObtenirReaderAgeAndAmountView(ISQLWrapper sqlWrapper)
        {
            var readerRequete = Injection.Container.Resolve<IReaderRequete>();
            // The chart list goes between the WHERE clause and the ORDER BY; any other order
            // produces invalid SQL.
            var requeteSql = SELECT_AGE_AND_AMOUNT_VIEW + ObtenirListeSQLChartNm() + ORDER_BY_AGE_AND_AMOUNT_VIEW;
            return readerRequete.ObtenirReader(sqlWrapper, ChaineConnexion, requeteSql);
        }

        /// Surcharge : 
        /// Éxécute une requête, retourne des données en suivant le mode d'accès forward only.
        /// Nécesite:
        /// 1 paramètre
        /// La connexion.
        /// Le programme lance une exception si:
        /// La requête est invalide.
        /// Le contenu du reader est fermé lors de l'appel.
        /// Le contenu du reader a déjà été lu lors d'un appel antérieur.
        public IDataReader ObtenirReaderRuleExpressions(ISQLWrapper sqlWrapper)
        {
            var readerRequete = Injection.Container.Resolve<IReaderRequete>();
            var requeteSql = SELECT_RULE_EXPRESSIONS + ObtenirListeSQLRequirement();
            return readerRequete.ObtenirReader(sqlWrapper, ChaineConnexion, requeteSql);
        }

        /// <summary>
        /// Builds the IN list from the chart names held in the reference data lists.
        /// </summary>
        private string ObtenirListeSQLChartNm()
        {
            var listesDonneesSDR = Injection.Container.Resolve<IListesDonneesSDR>();
            return ConstruireListeSQL(listesDonneesSDR.ObtenirListeChartNameValeursExign());
        }

        /// <summary>
        /// Builds the IN list from the requirement codes held in the reference data lists.
        /// </summary>
        private string ObtenirListeSQLRequirement()
        {
            var listesDonneesSDR = Injection.Container.Resolve<IListesDonneesSDR>();
            return ConstruireListeSQL(listesDonneesSDR.ObtenirListeRequirementValeursExign());
        }

        /// <summary>
        /// An empty list yields "('')" rather than "()", which SQL rejects.
        /// </summary>
        private string ConstruireListeSQL(List<string> liste)
        {
            return liste.Any() ? ConstruireListeSQLNonVide(liste) : ListeSQLVide;
        }

        /// <summary>
        /// Precondition: the list has at least one item, since Last() throws on an empty list.
        /// </summary>
        private string ConstruireListeSQLNonVide(List<string> liste)
        {
            var requeteSQL = "('";
            // Every item but the last is followed by a separator, so ["A","B","C"] gives
            // ('A','B','C').
            foreach (var item in liste.Take(liste.Count() - 1))
            {
                requeteSQL += EchapperValeurSQL(item) + "','";
            }
            return requeteSQL + EchapperValeurSQL(liste.Last()) + "')";
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its literal, e.g. O'Neil becomes
        /// O''Neil. A null value comes back as null.
        /// </summary>
        private static string EchapperValeurSQL(string valeur)
        {
            return valeur == null ? valeur : valeur.Replace("'", "''");
        }
    }
}
