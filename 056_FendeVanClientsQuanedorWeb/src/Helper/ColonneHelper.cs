namespace FendeVan.Clients.Quanedor.Web.Helper
{
    using FendeVan.Clients.Quanedor.Web.Properties;

    public static class ColonneHelper
    {
        /// <summary>
        /// Obtient le nom de la colonne dans le tableau des résultats.
        /// </summary>
        /// <param name="colonne">Nom de la colonne.</param>
        /// <param name="plateforme">Plateforme associé au résultat, inutile si ce n'est pas la CPP.</param>
        /// <param name="estCPP">Si la projection est pour la CPP.</param>
        /// <returns>Retourne un nom de colonne.</returns>
        public static string ObtenirNomColonne(string colonne, int plateforme, bool estCPP)
        {
            // Only the part before the first underscore is kept, so "montant_2" becomes "montant".
            if (colonne.Contains("_"))
            {
                colonne = colonne.Split('_')[0];
            }

            // Lookup falls back from the ".cpp" or platform-specific label to the generic label,
            // then to the raw key itself, so a missing resource never yields null.
            if (estCPP)
            {
                return Labels.ResourceManager.GetString("resultats.colonne_" + colonne + ".cpp") ?? Labels.ResourceManager.GetString("resultats.colonne_" + colonne) ?? "resultats.colonne_" + colonne;
            }

            return Labels.ResourceManager.GetString("resultats.colonne_" + colonne + "." + plateforme) ?? Labels.ResourceManager.GetString("resultats.colonne_" + colonne) ?? "resultats.colonne_" + colonne;
        }
    }
}
