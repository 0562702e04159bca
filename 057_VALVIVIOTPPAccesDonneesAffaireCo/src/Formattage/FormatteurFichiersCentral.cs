/*
 * Appends fixed-width fields to a StringBuilder: dates as yyyyMMdd, integers and decimals
 * right-aligned with zero fill, and text left-aligned with spaces. Padding or truncation is done
 * by Utilitaires.RemplirEspaceOuTrunc, and each type's MinValue stands for no value.
 */
using System;
using System.Linq;
using System.Text;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun.Formattage
{
    public class FormatteurFichiersCentral
    {
        public static void AjouterDateEnTexte(StringBuilder sb, DateTime dateAAjouter)
        {
            if (DateTime.Compare(dateAAjouter, DateTime.MinValue) == 0)
            {
                // Eight spaces, the width of a yyyyMMdd date.
                sb.Append("        ");
                return;
            }

            sb.Append(Formatteur.DeDateVersyyyyMMdd(dateAAjouter));
        }

        public static void AjouterEntierEnTexte(StringBuilder sb, int entierAAjouter, int longueurChamp)
        {
            if (entierAAjouter == Int32.MinValue)
            {
                // Int32.MinValue is written as a zero-filled 0 of the field width.
                sb.Append(Utilitaires.RemplirEspaceOuTrunc("0", longueurChamp, TexteAlignement.Right, TexteAlignement.Right, "0"));
                return;
            }

            sb.Append(Utilitaires.RemplirEspaceOuTrunc(entierAAjouter.ToString(), longueurChamp, TexteAlignement.Right, TexteAlignement.Right, "0"));
        }

        public static void AjouterTexteLongueurFixe(StringBuilder sb, string chaine, int longueurChamp)
        {
            sb.Append(Utilitaires.RemplirEspaceOuTrunc(chaine, longueurChamp, TexteAlignement.Left, TexteAlignement.Right, " "));
        }

        public static void AjouterDecimalEnTexte(StringBuilder sb, decimal decimalAAjouter)
        {
            if (decimal.Compare(decimalAAjouter, decimal.MinValue) == 0)
            {
                sb.Append(Utilitaires.RemplirEspaceOuTrunc("0", 10, TexteAlignement.Right, TexteAlignement.Right, "0"));
                return;
            }

            // Multiplying by 100 keeps two implied decimals in a ten-digit field: 12.34 becomes
            // 0000001234, and further decimals are rounded, so 12.3456 becomes 0000001235.
            sb.Append(Utilitaires.RemplirEspaceOuTrunc(String.Format("{0:0000000000}", decimalAAjouter * 100), 10, TexteAlignement.Right, TexteAlignement.Right, "0"));
        }
    }
}
