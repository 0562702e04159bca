/*
 * Supplies a fixed development profile instead of one read from claims, then swaps in the user
 * code of the current agent found in the database. ObtenirProfilUtilisateur first fills fixed
 * values through AssignerInfosUtilisateur. When the DevMode setting is true, that method also
 * picks a permission set from the RoleUtilisateur setting. ObtenirProfilUtilisateur then
 * overwrites CodeUtilisateur. ObtenirRole returns a constant and reads neither the settings nor
 * the database.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;

namespace FendeVan.Clients.Quanedor.Web.Repositories.Services
{
    public class ContexteUtilisateurDev : IContexteUtilisateur
    {
        /// <summary>
        /// Gives the id of the current agent, which is used to find that agent's row.
        /// </summary>
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public ContexteUtilisateurDev(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
        }

        public IPAProfilUtilisateur ObtenirProfilUtilisateur()
        {
            var profil = new IPAProfilUtilisateur();
            AssignerInfosUtilisateur(profil);

            // The cast gives null when the factory's context for the schema is not an
            // IPAFendeVanDbContext; the agent id is still requested in that case.
            var claimsDAO = _dbContextFactory.Get(SchemaName.IPA) as IPAFendeVanDbContext;
            var agentId = _currentInformationService.GetCurrentAgentSync().AgentId;

            // With a context, First throws when no agent row has this id; without one, the agent
            // stays null and CodeUtilisateur becomes null, replacing the fixed value set earlier.
            IPAAgentEx agent = (claimsDAO != null) ? claimsDAO.IPAAgentEx.First(a => a.AgentId == agentId) : null;

            profil.CodeUtilisateur = agent?.Code;

            return profil;
        }

        public string ObtenirRole()
        {
            // Its casing differs from the RoleJeton value set by AssignerInfosUtilisateur, so the
            // two do not match in case-sensitive comparisons.
            return "RoleLocal";
        }

        private static void AssignerInfosUtilisateur(IPAProfilUtilisateur profil)
        {
            profil.Nom = "Nouvel";
            profil.Prenom = "Utilisateur";
            profil.CodeUtilisateur = "utilisateur";
            profil.CodeReseau = "9";
            profil.Courriel = "nouvel@utilisateur.ca";
            profil.RoleJeton = "rolelocal";

            profil.EstInvite = false;

            // A missing or empty DevMode setting counts as false; any other value is compared to
            // "true" ignoring case. When the test fails, this method leaves Fonctionnalites unset.
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["DevMode"])
                    ? ConfigurationManager.AppSettings["DevMode"].Equals("true", StringComparison.InvariantCultureIgnoreCase)
                    : false)
            {


                // The setting's value is matched exactly and case-sensitively; an empty or missing
                // value goes to the else branch, which grants the ProfilActuraire set.
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["RoleUtilisateur"]))
                {
                    switch (ConfigurationManager.AppSettings["RoleUtilisateur"])
                    {
                        case "REP":
                            profil.Fonctionnalites = ProfilRep;
                            break;

                        case "REPDEMO":
                            profil.Fonctionnalites = ProfilRepDemo;
                            // REPDEMO is the only case that also changes the network code, from
                            // "9" to "1".
                            profil.CodeReseau = "1";
                            break;

                        case "INIVTE":
                            profil.Fonctionnalites = ProfilInvite;
                            break;

                        case "ACTUAIRE":
                            profil.Fonctionnalites = ProfilActuraire;
                            break;

                        default:
                            // Any other non-empty value stops profile creation with a
                            // configuration error.
                            throw new ConfigurationErrorsException("Le RoleUtilisateur n'est pas correct, choisir REP, INIVTE ou ACTUAIRE ");
                    }
                }
                else
                {
                    profil.Fonctionnalites = ProfilActuraire;
                }
            }
        }

        /// <summary>
        /// The sets below are shared static instances, so every profile given one of them refers to
        /// the same set object.
        /// </summary>
        private static readonly HashSet<string> ProfilRep = new HashSet<string>()
        {
            ApplicationAdirect.DSIGN_IACCCOORD.ToString(),
            ApplicationAdirect.DSIGN_IACCESSITE.ToString(),
            ApplicationAdirect.DSIGN_ISAUVILLUSTR.ToString(),
            ApplicationAdirect.DSIGN_IREATRIBILLUSTR.ToString(),
            ApplicationAdirect.DSIGN_IACCILLUSTRRESEAU.ToString(),
            ApplicationAdirect.DSIGN_IRECHILLUSTR.ToString(),
            ApplicationAdirect.DSIGN_IRENOMMILLUSTR.ToString(),
            ApplicationAdirect.DSIGN_ISAUVPROP.ToString(),
            ApplicationAdirect.DSIGN_ISUPPRILLUSTR.ToString(),
            ApplicationAdirect.DSIGN_ISUPPTI.ToString()

        };
        /// <summary>
        /// ProfilRepDemo and ProfilInvite hold the same two permissions, and both are subsets of
        /// ProfilRep and ProfilActuraire.
        /// </summary>
        private static readonly HashSet<string> ProfilRepDemo = new HashSet<string>()
        {
            ApplicationAdirect.DSIGN_IACCCOORD.ToString(),
            ApplicationAdirect.DSIGN_IACCESSITE.ToString()
        };

        private static readonly HashSet<string> ProfilActuraire = new HashSet<string>()
        {
            ApplicationAdirect.DSIGN_IACCCOORD.ToString(),
            ApplicationAdirect.DSIGN_IACCILLUSTRTOUSRES.ToString(),
            ApplicationAdirect.DSIGN_IACCILLUSTRRESEAU.ToString(),
            ApplicationAdirect.DSIGN_IACCMODELOCAL.ToString(),
            ApplicationAdirect.DSIGN_IACCESSITE.ToString(),
            ApplicationAdirect.DSIGN_IAJOUTILLUSTR.ToString(),
            ApplicationAdirect.DSIGN_ICHANGRESEAU.ToString(),
            ApplicationAdirect.DSIGN_IGERERENVIG.ToString(),
            ApplicationAdirect.DSIGN_IMODIFILLUSTR.ToString(),
            ApplicationAdirect.DSIGN_IOUTREGLANTIDAT.ToString(),
            ApplicationAdirect.DSIGN_IStartEApp.ToString(),
            ApplicationAdirect.DSIGN_IPERMCOTSPEC.ToString(),
            ApplicationAdirect.DSIGN_IREATRIBILLUSTR.ToString(),
            ApplicationAdirect.DSIGN_IREATRIBILLUSTRSS.ToString(),
            ApplicationAdirect.DSIGN_IREATRIBILLUSTRRES.ToString(),
            ApplicationAdirect.DSIGN_IRECHILLUSTR.ToString(),
            ApplicationAdirect.DSIGN_IRENOMMILLUSTR.ToString(),
            ApplicationAdirect.DSIGN_ISAUVILLUSTR.ToString(),
            ApplicationAdirect.DSIGN_ISUPPRILLUSTR.ToString(),
            ApplicationAdirect.DSIGN_ISUPPTI.ToString(),
            ApplicationAdirect.DSIGN_ISTATISTIQUES.ToString()
        };

        private static readonly HashSet<string> ProfilInvite = new HashSet<string>()
        {
            ApplicationAdirect.DSIGN_IACCCOORD.ToString(),
            ApplicationAdirect.DSIGN_IACCESSITE.ToString()
        };

    }
}
