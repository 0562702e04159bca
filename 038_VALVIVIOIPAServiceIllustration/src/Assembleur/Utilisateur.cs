/*
 * Turns each agent business card into a user entity, reading names and email from the agent and
 * resolving network and financial centre descriptions through the two dictionaries the caller
 * passes in.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.Assembleur;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Illustration.Assembleur
{
    /// <summary>
    /// Assembleur d'utilisateur
    /// </summary>
    public class Utilisateur : Interface.Assembleur.IUtilisateur
    {
        #region Méthodes
        /// <summary>
        /// Assemble une liste de données représentant les utilisateurs Iwes vers une liste de BusinessCard
        /// </summary>
        /// <param name="utilisateurs">Les données dur les utilisateurs</param>
        /// <returns>Les BusinessCards assemblés</returns>
        public IEnumerable<Interface.BusinessEntity.IUtilisateur> Assembler(IEnumerable<IPABusinessCardEx> utilisateurs, Dictionary<int, string> nomsReseau, Dictionary<int, string> nomsCentreFinancier)
        {
            // Select is deferred, so the mapping and its dictionary lookups run only when the
            // caller enumerates the result, and again on each enumeration.
            return utilisateurs.Select(x => 
            {
                var utilisateur = new BusinessEntity.Utilisateur();
                utilisateur.Id = x.AgentId;
                utilisateur.Nom = (x.Agent as IPAAgentEx).LastName;
                utilisateur.Prenom = (x.Agent as IPAAgentEx).FirstName;
                // nomsReseau must contain every agent's network id; a missing key throws
                // KeyNotFoundException.
                utilisateur.DescriptionReseau = nomsReseau[(x.Agent as IPAAgentEx).IPA_ReseauId];
                // A card without a financial centre gets an empty description.
                utilisateur.DescriptionCentreFinancier = x.IPA_CentreFinancierId.HasValue ? nomsCentreFinancier[x.IPA_CentreFinancierId.Value] : string.Empty;
                // The agent's email wins; if it is null, empty or whitespace, the card's own email
                // is used.
                utilisateur.Courriel = string.IsNullOrWhiteSpace((x.Agent as IPAAgentEx).Email) ? x.Email : (x.Agent as IPAAgentEx).Email;
                return utilisateur;
            });
        }
        #endregion
    }
}
