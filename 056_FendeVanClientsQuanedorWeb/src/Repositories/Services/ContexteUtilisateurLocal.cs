/*
 * Builds the profile of the agent behind the most recent desktop token, reading the agent, its
 * network, the permissions and the roles from the database context of the schema.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using System.Data.Entity;

namespace FendeVan.Clients.Quanedor.Web.Repositories.Services
{
    public class ContexteUtilisateurLocal : IContexteUtilisateur
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public ContexteUtilisateurLocal(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
        }

        public IPAProfilUtilisateur ObtenirProfilUtilisateur()
        {
            var claimsDAO = _dbContextFactory.Get(SchemaName.IPA) as IPAFendeVanDbContext;

            var profil = new IPAProfilUtilisateur();

            string code = string.Empty;

            // Picks the token with the latest ExpirationDateHardLimit and uses its agent code;
            // with no tokens the code is "Guest", which the lookup below then requires to exist as
            // an agent.
            code = claimsDAO.DesktopTokens.Any()
                ? claimsDAO.DesktopTokens.OrderByDescending(d => d.ExpirationDateHardLimit).First().AgentCode
                : "Guest";

            // Loads the agent's network along with it, without change tracking; First throws when
            // no agent has the code.
            IPAAgentEx agent = claimsDAO.IPAAgentEx.Include(x => x.IPAReseau).AsNoTracking().First(a => a.Code == code);

            profil.Nom = agent.LastName;
            profil.Prenom = agent.FirstName;
            profil.CodeUtilisateur = agent.Code;
            profil.CodeReseau = agent.IPAReseau.IPA_CodeReseau.ToString();
            profil.Courriel = "";
            // Every permission name in the context is granted, with no filter by agent, and the
            // role is taken from the first role row.
            profil.Fonctionnalites = new HashSet<string>(claimsDAO.Permissions.Select(p => p.Name));
            profil.RoleJeton = claimsDAO.Roles.First().Name;
            return profil;
        }

        public string ObtenirRole()
        {
            var claimsDAO = _dbContextFactory.Get(SchemaName.IPA) as IPAFendeVanDbContext;
            // Returns null when the cast fails; otherwise First throws on an empty role table.
            return claimsDAO?.Roles.First().Name;
        }
   }
}
