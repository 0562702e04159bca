/*
 * One summary row per network and platform, counting saved illustrations and those marked DSignP,
 * special quotation or synchronized. Unlike its sibling results it does not implement
 * IResultatStatistiqueSommaire.
 */
namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    /// <summary>
    /// Utilisée par la requête ProduireStatistiquesSommairePlateforme.
    /// Permet l'intégration du résultat de la portion stats sommaire de plateforme de
    /// la requête ProduireStatistiques.
    /// </summary>
    public class ResultatStatistiquesSommairePlateforme
    {
        public int IdReseau { get; set; }
        public string Plateforme { get; set; }
        public int IllustrationsSauvegardees { get; set; }
        public int IllustrationsDSignP { get; set; }
        public int IllustrationsCotationSpeciale { get; set; }
        public int IllustrationsSynchronisees { get; set; }
    }
}
