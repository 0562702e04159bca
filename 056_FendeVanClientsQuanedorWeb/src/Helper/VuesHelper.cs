namespace FendeVan.Clients.Quanedor.Web.Helper
{
    using FendeVan.Clients.Quanedor.Web.Properties;
    using System.Web;

    /// <summary>
    /// Classe d'aide pour les vues
    /// </summary>
    public static class VuesHelper
    {
        /// <summary>
        /// Obtient la longueur du champ monétaire à afficher
        /// </summary>
        /// <param name="lang">La langue de l'utilisateur</param>
        /// <returns>Retourne la longueur du champ en fonction de la langue</returns>
        public static int ObtenirLongueurChampsMonetaire(string lang)
        {
            var longueur = 11;
            // Any language other than "fr", including null, gets 12 instead of 11.
            if (lang != "fr")
            {
                longueur = 12;
            }
            return longueur;
        }
    }
}
