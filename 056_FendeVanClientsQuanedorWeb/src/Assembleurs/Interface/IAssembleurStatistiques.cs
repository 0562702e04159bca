using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;
using System;
using System.Collections.Generic;
using System.Data;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs.Interface
{
    /// <summary>
    /// Interface de l'Assembleur des statistiques
    /// </summary>
    public interface IAssembleurStatistiques
    {
        /// <summary>
        /// Assemblers the ligne sommaire.
        /// </summary>
        /// <param name="resultats">The resultats.</param>
        /// <param name="titre">The titre.</param>
        /// <param name="selecteur">The selecteur.</param>
        /// <returns></returns>
        StatistiquesLigneSommaire AssemblerLigneSommaire<T>(IEnumerable<T> resultats, string titre, Func<T, int> selecteur)
            where T : IResultatStatistiqueSommaire;

        /// <summary>
        /// Assemblers the ligne sommaire cotation speciale.
        /// </summary>
        /// <param name="resultats">The resultats.</param>
        /// <param name="titre">The titre.</param>
        /// <returns></returns>
        StatistiquesLigneSommaire AssemblerLigneSommaireCotationSpeciale(IEnumerable<ResultatStatistiquesSommairePlateforme> resultats, string titre);

        /// <summary>
        /// Assemblers the ligne sommaire synchronisees.
        /// </summary>
        /// <param name="resultats">The resultats.</param>
        /// <param name="titre">The titre.</param>
        /// <returns></returns>
        StatistiquesLigneSommaire AssemblerLigneSommaireSynchronisees(IEnumerable<ResultatStatistiquesSommairePlateforme> resultats, string titre);

        /// <summary>
        /// Assemblers the ligne sommaire.
        /// </summary>
        /// <param name="resultats">The resultats.</param>
        /// <param name="titre">The titre.</param>
        /// <param name="plateforme">The plateforme.</param>
        /// <param name="selecteur">The selecteur.</param>
        /// <returns></returns>
        StatistiquesLigneSommaire AssemblerLigneSommairePlateforme(IEnumerable<ResultatStatistiquesSommairePlateforme> resultats, string titre, string plateforme, Func<ResultatStatistiquesSommairePlateforme, int> selecteur);

        /// <summary>
        /// Assemblers the resultat sommaire.
        /// </summary>
        /// <param name="donnee">The donnee.</param>
        /// <returns></returns>
        ResultatStatistiquesSommaire AssemblerResultatSommaire(IDataRecord donnee);

        /// <summary>
        /// Assemblers the resultat sommaire agents mode local.
        /// </summary>
        /// <param name="donnee">The donnee.</param>
        /// <returns></returns>
        ResultatStatistiquesSommaireAgentsModeLocal AssemblerResultatSommaireAgentsModeLocal(IDataRecord donnee);

        /// <summary>
        /// Assemblers the resultat sommaire plateforme.
        /// </summary>
        /// <param name="donnee">The donnee.</param>
        /// <returns></returns>
        ResultatStatistiquesSommairePlateforme AssemblerResultatSommairePlateforme(IDataRecord donnee);

        /// <summary>
        /// Assemblers the ligne protection.
        /// </summary>
        /// <param name="donnee">The donnee.</param>
        /// <returns></returns>
        StatistiquesLigneProtection AssemblerLigneProtection(IDataRecord donnee);

        /// <summary>
        /// Assemblers the ligne agent.
        /// </summary>
        /// <param name="donnee">The donnee.</param>
        /// <returns></returns>
        StatistiquesLigneAgent AssemblerLigneAgent(IDataRecord donnee);

        /// <summary>
        /// Obtenir la liste des reseaux.
        /// </summary>
        /// <returns>La liste des reseaux</returns>
        Dictionary<string, string> ObtenirListeReseaux();
    }
}
