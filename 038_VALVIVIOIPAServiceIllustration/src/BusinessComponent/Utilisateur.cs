/*
 * Searches for non-guest agents' business cards and returns them as user entities, filtered by
 * name and by the caller's network rights. The injected context factory opens a database context
 * for each call. The user context supplies the caller's network code when a network right applies.
 * The assembler turns the loaded cards and two name lookups into the entities in the response. A
 * result set that reaches the requested maximum is returned as a failed response with a warning
 * instead of data.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Tools.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Securite;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    /// <summary>
    /// The one search method builds a single deferred query, narrows it step by step and runs it
    /// once, then loads the lookups.
    /// </summary>
    public class Utilisateur : Interface.BusinessComponent.IUtilisateur
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly Interface.Assembleur.IUtilisateur assembleurUtilisateur;
        private readonly IContexteUtilisateur contexteUtilisateur;

        /// <summary>
        /// Initialisation du composant Utilisateur
        /// </summary>
        public Utilisateur(IFendeVanDbContextFactory dbContextFactory,
            Interface.Assembleur.IUtilisateur assembleurUtilisateur, IContexteUtilisateur contexteUtilisateur)
        {
            this.dbContextFactory = dbContextFactory;
            this.assembleurUtilisateur = assembleurUtilisateur;
            this.contexteUtilisateur = contexteUtilisateur;
        }

        /// <inheritdoc />
        public async Task<ReponseService<IEnumerable<Interface.BusinessEntity.IUtilisateur>>> RechercherUtilisateurs(IRechercheUtilisateursRequete requete)
        {
            // The context is disposed at the end of the block, so every query below must be
            // awaited inside it.
            using (var dbContext = (IPAFendeVanDbContext)dbContextFactory.Get(SchemaName.IPA_Quanedor))
            {
                // With proxies and lazy loading off, the agent is loaded only through the Include
                // below; other navigation properties stay unloaded.
                dbContext.Configuration.ProxyCreationEnabled = false;
                dbContext.Configuration.LazyLoadingEnabled = false;

                // Agents whose guest flag is null or true are excluded, so only agents explicitly
                // marked as non-guest remain.
                var queryableBusinessCards = dbContext.IPABusinessCardsEx
                    .Include(x => x.Agent)
                    .AsNoTracking()
                    .Where(x => x.Agent.IsGuest != null && !x.Agent.IsGuest.Value);

                if (!string.IsNullOrWhiteSpace(requete.NomUtilisateur))
                {
                    // The search text is cleaned the same way before a substring match against the
                    // agent's search column; for example "Dupont" matches any stored value that
                    // contains it.
                    var nomRecherche = requete.NomUtilisateur.RetirerCaracteresSpeciaux();
                    queryableBusinessCards = queryableBusinessCards.Where(x => (x.Agent as IPAAgentEx).IPANomRecherche.Contains(nomRecherche));
                }

                if (!string.IsNullOrWhiteSpace(requete.PrenomUtilisateur))
                {
                    var prenomRecherche = requete.PrenomUtilisateur.RetirerCaracteresSpeciaux();
                    queryableBusinessCards = queryableBusinessCards.Where(x => (x.Agent as IPAAgentEx).IPAPrenomRecherche.Contains(prenomRecherche));
                }
            
                // Holding both rights widens the filter to the caller's own network plus the
                // network whose code is 0; holding neither right adds no network filter at all.
                if (Autorisation.AAcces("DSIGN_IREATRIBILLUSTR")
                    && Autorisation.AAcces("DSIGN_IREATRIBILLUSTRSS"))
                {
                    // The profile's network code is converted to an integer, and FirstAsync throws
                    // if no network row has that code.
                    var codeReseau = Convert.ToInt32(contexteUtilisateur.ObtenirProfilUtilisateur().CodeReseau);
                    var reseauIdAgent = 
                        await
                            dbContext.IPAReseau.AsNoTracking()
                                .Where(x => x.IPA_CodeReseau == codeReseau)
                                .Select(x => x.IPA_ReseauId)
                                .FirstAsync();

                    // The network with code 0 is looked up by code, and FirstAsync throws if it is
                    // absent.
                    var reseauIdSiegeSocial =
                        await
                            dbContext.IPAReseau.AsNoTracking()
                                .Where(x => x.IPA_CodeReseau == 0)
                                .Select(x => x.IPA_ReseauId)
                                .FirstAsync();

                    queryableBusinessCards = queryableBusinessCards
                        .Where(x => (x.Agent as IPAAgentEx).IPA_ReseauId == reseauIdAgent || (x.Agent as IPAAgentEx).IPA_ReseauId == reseauIdSiegeSocial);
                }
                else if (Autorisation.AAcces("DSIGN_IREATRIBILLUSTR"))
                {
                    // With only this right, results are limited to the caller's own network.
                    var codeReseau = Convert.ToInt32(contexteUtilisateur.ObtenirProfilUtilisateur().CodeReseau);
                    var reseauIdAgent =
                        await
                            dbContext.IPAReseau.AsNoTracking()
                                .Where(x => x.IPA_CodeReseau == codeReseau)
                                .Select(x => x.IPA_ReseauId)
                                .FirstAsync();

                    queryableBusinessCards = queryableBusinessCards
                        .Where(x => (x.Agent as IPAAgentEx).IPA_ReseauId == reseauIdAgent);
                }
                else if (Autorisation.AAcces("DSIGN_IREATRIBILLUSTRSS"))
                {
                    // With only this right, results are limited to the network with code 0.
                    var reseauIdSiegeSocial =
                        await
                            dbContext.IPAReseau.AsNoTracking()
                                .Where(x => x.IPA_CodeReseau == 0)
                                .Select(x => x.IPA_ReseauId)
                                .FirstAsync();

                    queryableBusinessCards = queryableBusinessCards
                        .Where(x => (x.Agent as IPAAgentEx).IPA_ReseauId == reseauIdSiegeSocial);
                }

                // The ordering is last name, then first name, then network id, which keeps agents
                // with the same name in a stable order.
                queryableBusinessCards = queryableBusinessCards
                    .OrderBy(x => (x.Agent as IPAAgentEx).LastName)
                    .ThenBy(x => (x.Agent as IPAAgentEx).FirstName)
                    .ThenBy(x => (x.Agent as IPAAgentEx).IPA_ReseauId);

                // All matching rows are loaded before the size check, so the check runs on the
                // full result.
                var utilisateurs = await queryableBusinessCards.ToArrayAsync();

                // Success needs strictly fewer rows than the maximum; with a maximum of 50,
                // exactly 50 rows already gives the warning response with no data.
                if (utilisateurs.Count() >= requete.MaxResultats)
                {
                    return new ReponseService<IEnumerable<Interface.BusinessEntity.IUtilisateur>>
                    {
                        EstSucces = false,
                        Messages = new List<Message>
                        {
                            new Message { Severite = Message.SeveriteEnum.Avertissement }
                        }
                    };
                }

                // The network and financial-centre names are loaded only in the request's
                // language; ToDictionaryAsync throws if a key repeats.
                var reseaux = await dbContext.IPAReseauNom.AsNoTracking()
                    .Where(x => x.IPA_CodeLangue == requete.Langue)
                    .ToDictionaryAsync(x => x.IdReseau, x => x.IPA_Nom);

                var centresFinanciers = await dbContext.IPACentreFinancierNom.AsNoTracking()
                    .Where(x => x.IPA_CodeLangue == requete.Langue)
                    .ToDictionaryAsync(x => x.IPA_CentreFinancierId, x => x.IPA_Nom);

                // The assembler pairs each card with the network and financial-centre names keyed
                // by id.
                return new ReponseService<IEnumerable<Interface.BusinessEntity.IUtilisateur>>
                {
                    EstSucces = true,
                    Donnees = assembleurUtilisateur.Assembler(utilisateurs, reseaux, centresFinanciers)
                };
            }
                
        }
    }
}
