/*
 * Stateless helpers for export text: joining values into separated lines with or without double
 * quotes, and splitting such lines back. They also format dates into digit patterns, double
 * apostrophes, and truncate or pad fields to a set width.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun.Formattage
{
    public class Formatteur
    {
        /// <summary>
        /// A single double-quote character, wrapped around each value on output and stripped on
        /// input.
        /// </summary>
        private const string guillements = "\"";

        /// <summary>
        /// Permet de formatter des objets pour export CSV.
        /// </summary>
        public static string FormatterPourCSVAvecGuillemets(string separateur, params object[] elems)
        {
            StringBuilder sb = new StringBuilder();

            if (elems.Length > 0)
            {
                foreach (var item in elems)
                {
                    object ligne = item;
                    sb.Append(guillements);
                    sb.Append(ligne);
                    sb.Append(guillements);
                    sb.Append(separateur);
                }
                // Drops the trailing separator by removing one character, which presumes a
                // one-character separateur; for ";" and values a, b the result is "a";"b". A null
                // item yields an empty quoted pair, and an empty array gives an empty string.
                sb.Remove(sb.Length - 1, 1);
            }

            return sb.ToString();

        }

        /// <summary>
        /// Permet de formatter des objets pour export CSV.
        /// </summary>
        public static string FormatterPourCSV(string separateur, params object[] elems)
        {
            StringBuilder sb = new StringBuilder();

            if (elems.Length > 0)
            {
                foreach (Object item in elems)
                {
                    object ligne = item;
                    // Values are not escaped, so one containing the separator becomes extra fields
                    // when read back with DeCSVVersArray.
                    sb.Append(ligne);
                    sb.Append(separateur);
                }
                sb.Remove(sb.Length - 1, 1);
            }

            return sb.ToString();

        }

        /// <summary>
        /// Permet de séparer un ligne de CSV non guillemetée en array de string
        /// </summary>
        public static string[] DeCSVVersArray(char separateur, string ligne)
        {
            return ligne.Split(separateur);
        }

        /// <summary>
        /// Permet de séparer un ligne de CSV guillemetée en array de string
        /// </summary>
        public static string[] DeCSVAvecGuillemetsVersArray(char separateur, string ligne)
        {
            // Every quote is removed, including any inside a value, and separators inside quoted
            // values still split.
            return ligne.Replace(guillements, "").Split(separateur);
        }

        public static string DeDateVersyyyyMMdd(DateTime dateAFormatter, string separateur = "")
        {
            // With "-" the pattern is yyyy-MM-dd; with the default empty string it is yyyyMMdd.
            return dateAFormatter.ToString("yyyy" + separateur + "MM" + separateur + "dd");
        }

        public static string DeDateVersyyyyMMddhhmmss(DateTime dateAFormatter, string separateur = "")
        {
            // HH gives 24-hour time; with no separator the result is fourteen digits.
            return dateAFormatter.ToString("yyyy" + separateur + "MM" + separateur + "dd" + separateur + "HH" + separateur + "mm" + separateur + "ss");
        }

        public static string DeDateVersyyyyMM(DateTime dateAFormatter, string separateur = "")
        {
            return dateAFormatter.ToString("yyyy" + separateur + "MM");
        }

        public static DateTime DeyyyyMMddVersDate(string chaineDate)
        {
            // Only a string of exactly eight digits takes the invariant yyyyMMdd path; an
            // impossible month or day there throws FormatException.
            if (chaineDate != null && chaineDate.Length == 8 && chaineDate.All(char.IsDigit))
                return DateTime.ParseExact(chaineDate, "yyyyMMdd", CultureInfo.InvariantCulture);
            // Other strings are parsed with the current thread culture, which
            // Culture.ModificationCultureInfo may have set.
            return Convert.ToDateTime(chaineDate);
        }

        public static string DoublerApostrophes(string chaine)
        {
            // Doubles each apostrophe, so l'eau becomes l''eau, the escaping SQL uses inside
            // quoted literals.
            return chaine.Replace("'", "''");
        }

        public static string DeChaineDateVersyyyyMMdd(string dateAFormatter, string separateur = "")
        {
            // Null or empty gives an empty string; anything else is parsed with the thread culture
            // before formatting.
            return (!string.IsNullOrEmpty(dateAFormatter)) ? Formatteur.DeDateVersyyyyMMdd(Convert.ToDateTime(dateAFormatter), separateur) : "";
        }

        public static string TronquerChamp(string champATronquer, int longueur)
        {
            if (champATronquer.Length > longueur)
                return champATronquer.Substring(0, longueur);
            else
                return champATronquer;

        }

        public static string FormatterPourLongueurExacte(string champ, int longueur, TexteAlignement alignement)
        {
            // Truncates first, so padding through Utilitaires.RemplirEspace only has to fill a
            // field no longer than longueur.
            champ = TronquerChamp(champ, longueur);
            return Utilitaires.RemplirEspace(champ, longueur, alignement, " ");
        }
    }
}
