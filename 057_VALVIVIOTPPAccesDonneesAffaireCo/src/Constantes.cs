/*
 * Canadian French and English culture names that Culture applies to the thread.
 */
namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    public class Constantes
    {
        public static readonly string CultureFrancais = "fr-CA";
        public static readonly string CultureAnglais = "en-CA";

    }
}
