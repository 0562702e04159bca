/*
 * Holds one network's count of agents in local mode, sharing the IResultatStatistiqueSommaire
 * contract with the other summary results.
 */
namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    /// <summary>
    /// Utilisée par la requête ProduireStatistiquesSommaireAgentModeLocal.
    /// Permet l'intégration du résultat de la portion stats sommaire agents mode local de
    /// la requête ProduireStatistiques.
    /// </summary>
    public class ResultatStatistiquesSommaireAgentsModeLocal : IResultatStatistiqueSommaire
    {
        public int IdReseau { get; set; }
        public int NombreAgentsModeLocal { get; set; }
    }
}
