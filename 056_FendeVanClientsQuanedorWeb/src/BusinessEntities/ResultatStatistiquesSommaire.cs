/*
 * Holds one network's counts of authenticated and invited agents, one of the row shapes sharing
 * IResultatStatistiqueSommaire.
 */
namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    /// <summary>
    /// Utilisée par la requête ProduireStatistiquesSommaire.
    /// Permet l'intégration du résultat de la portion stats sommaire de
    /// la requête ProduireStatistiques.
    /// </summary>
    public class ResultatStatistiquesSommaire : IResultatStatistiqueSommaire
    {
        public int IdReseau { get; set; }
        public int NombreAgentsAuthentifies { get; set; }
        public int NombreAgentsInvites { get; set; }
    }
}
