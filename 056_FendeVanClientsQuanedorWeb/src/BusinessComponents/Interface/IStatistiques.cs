/*
 * Contract that turns raw statistics results into StatistiquesLigneSommaire rows and supplies
 * network names keyed by int. The two row builders differ by the extra local-mode agent input.
 */
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface
{
    public interface IStatistiques
    {
        IEnumerable<StatistiquesLigneSommaire> ObtenirLignesSommaireWeb(IEnumerable<ResultatStatistiquesSommaire> entitesSommaire, IEnumerable<ResultatStatistiquesSommairePlateforme> entitesPlateforme);
        /// <summary>
        /// Takes an extra ResultatStatistiquesSommaireAgentsModeLocal sequence between the summary
        /// and platform inputs.
        /// </summary>
        IEnumerable<StatistiquesLigneSommaire> ObtenirLignesSommaireModelLocal(IEnumerable<ResultatStatistiquesSommaire> entitesSommaire, IEnumerable<ResultatStatistiquesSommaireAgentsModeLocal> entitesSommaireAgentsModeLocal, IEnumerable<ResultatStatistiquesSommairePlateforme> entitesPlateforme);
        Dictionary<int, string> ObtenirReseaux();
    }
}
