/*
 * Once the server returns an agent's claims, this code mirrors them into the local database and
 * then lets the desktop UI continue. The asynchronous handler runs the steps in sequence, awaiting
 * each one. First it replaces the local roles, then it upserts the agent and its business card,
 * then it replaces the claim-derived permissions, and finally it stores the desktop token. Each
 * step saves its own changes, so a failure partway through leaves the earlier steps committed. The
 * agent's generated id links the agent step to the business card step.
 */
using CefSharp;
using VALVIVIO.IPA.Desktop.Helpers;
using VALVIVIO.IPA.Desktop.Notifications;
using VALVIVIO.IPA.Desktop.Providers.Tabs;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Permissions.Common;
using FendeVan.Core.Workflows.Roles.Common;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using ProvinceAcordCode = FendeVan.Clients.Quanedor.Core.Types.Enums.ProvinceAcordCode;
using FendeVan.Core.Models;
using FendeVan.Desktop.CoreNew.Providers.Application;
using FendeVan.Desktop.CoreNew.Providers.WebServer;
using System.Linq;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Data.Entity;
using System.Reflection;

namespace VALVIVIO.IPA.Desktop.Providers.DesktopClaims
{
    public class DesktopClaimsProvider : IDesktopClaimsProvider, ShortBus.INotificationHandler<ClaimsReturnedNotification>, ShortBus.IAsyncNotificationHandler<ClaimsReturnedNotification>
    {
        private readonly IApplicationProvider _applicationProvider;
        private readonly INotificationHelper _notificationHelper;
        private readonly IWebServerProvider _webServerProvider;
        private readonly ITabsProvider _tabsProvider;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly Common.Logging.ILog _log = Common.Logging.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public DesktopClaimsProvider(IApplicationProvider applicationProvider, INotificationHelper notificationHelper, ITabsProvider tabsProvider, IWebServerProvider webServerProvider, IFendeVanDbContextFactory dbContextFactory)
        {
            _applicationProvider = applicationProvider;
            _notificationHelper = notificationHelper;
            _tabsProvider = tabsProvider;
            _webServerProvider = webServerProvider;
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// Only the asynchronous handler does the work; the synchronous notification path is
        /// refused with an exception.
        /// </summary>
        public void Handle(ClaimsReturnedNotification notification)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Order matters: role, then agent and its business card, then permissions, then token, and
        /// only then the UI goes to the default page; an exception at any step stops the steps after it.
        /// </summary>
        public async Task HandleAsync(ClaimsReturnedNotification notification)
        {
            // The cast uses `as`, so a factory result of any other context type gives null here
            // rather than an exception.
            var dbContext = _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.FendeVan) as IPAFendeVanDbContext;
            var agentClaims = notification.AgentClaims;
            await ExtraireRole(agentClaims);

            // Maps the claims' network code to the local network id; a matching network row must
            // exist, otherwise dereferencing the missing row throws and no later step runs.
            var IdReseau = dbContext.IPAReseau
                .FirstOrDefault(r => r.IPA_CodeReseau == agentClaims.CodeReseau).IPA_ReseauId;
            // The agent must be saved before the card, because the card is keyed by the id this
            // returns.
            var idAgent = await CreerModifierAgent(agentClaims, dbContext, IdReseau);
            await CreerModifierBusinessCard(agentClaims, dbContext, idAgent, IdReseau);

            await ExtrairePermission(agentClaims);
            // The token is stored first, and only then are its soft/hard limit values written to
            // the registry.
            await _applicationProvider.SetDesktopTokenAsync(agentClaims.DesktopToken);
            _applicationProvider.EnregistrerInformationSoftHardLimiteRegistre(agentClaims.DesktopToken);
            _notificationHelper.SetCancelButtonVisibility(false);
            _notificationHelper.GoToDefaultPage(true);
        }


        /// <summary>
        /// Permissions in category 1 are treated as the ones derived from claims; other categories
        /// are left untouched.
        /// </summary>
        private async Task ExtrairePermission(IPAAgentClaims agentClaims)
        {
            var dbContext = _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.FendeVan) as IPAFendeVanDbContext;
            var dbPermissions = dbContext.Permissions;
            foreach (var permission in dbPermissions.Where(p => p.PermissionCategoryId == 1))
            {
                dbPermissions.Remove(permission);
            }

            // Only the first role's permissions are copied, matching the single role kept by
            // ExtraireRole; claims with no roles make First throw.
            foreach (var permission in agentClaims.Roles.First().Permissions)
            {
                var nouvellePermission = new Permission() { Name = permission.Name, PermissionCategoryId = 1 };
                dbPermissions.Add(nouvellePermission);
            }
            await dbContext.SaveChangesAsync();
        }

        /// <summary>
        /// Upsert keyed by agent code: an existing agent keeps its row and gets its names and
        /// network overwritten, e.g. code A1 present with name Roy becomes whatever name the claims
        /// carry.
        /// </summary>
        private async Task<int> CreerModifierAgent(IPAAgentClaims agentClaims, IPAFendeVanDbContext dbContext,int idReseau )
        {
            IPAAgentEx agent;
            if (!dbContext.IPAAgentEx.Any(b => b.Code == agentClaims.AgentCode))
            {
                agent = new IPAAgentEx()
                {
                    Code = agentClaims.AgentCode,
                };
                dbContext.IPAAgentEx.Add(agent);
            }
            else
            {
                agent = dbContext.IPAAgentEx.First(b => b.Code == agentClaims.AgentCode);
            }

            agent.FirstName = agentClaims.FirstName;
            agent.LastName = agentClaims.LastName;
            agent.IPA_ReseauId = idReseau;

            // The id is read after the save because, for a newly added agent, a store-generated
            // key is only filled in by the save.
            await dbContext.SaveChangesAsync();

            return agent.AgentId;
        }

        /// <summary>
        /// Creates a card only when the agent has none; otherwise it refreshes the first card found
        /// for that agent.
        /// </summary>
        private async Task CreerModifierBusinessCard(IPAAgentClaims agentClaims, IPAFendeVanDbContext dbContext, int agentId,int idReseau)
        {
            if (!dbContext.IPABusinessCardsEx.Any(b => b.AgentId == agentId))
            {
                // A new card is marked as the default card, gets Quebec as its province and gets
                // the network's default professional designation.
                var card = new IPABusinessCardEx
                {
                    AgentId = agentId,
                    FirstName = agentClaims.FirstName,
                    LastName = agentClaims.LastName,
                    DefaultCard = true,
                    IPA_CodeProvince = (int)ProvinceAcordCode.Quebec,
                    IPA_ReseauId = idReseau,
                    IPA_DesignationProId = dbContext.IPADesignationPro
                        .FirstOrDefault(r => r.IPA_ReseauId == idReseau && r.IPA_EstDefaut).IPA_DesignationProId
                };
                // The card is added through BusinessCards even though the existence check above
                // reads IPABusinessCardsEx.
                dbContext.BusinessCards.Add(card);
            }
            else
            {
                // Province and the default-card flag are set only on creation, so an existing card
                // keeps its own values; the names, network and designation are overwritten.
                var card = dbContext.IPABusinessCardsEx.First(b => b.AgentId == agentId);
                card.FirstName = agentClaims.FirstName;
                card.LastName = agentClaims.LastName;
                card.IPA_ReseauId = idReseau;
                card.IPA_DesignationProId = dbContext.IPADesignationPro
                    .FirstOrDefault(r => r.IPA_ReseauId == idReseau && r.IPA_EstDefaut).IPA_DesignationProId;
            }

            await dbContext.SaveChangesAsync();
        }

        /// <summary>
        /// Deletes every local role, with the agents' links to it (the guest's role, which the seed
        /// gives it: the foreign key does not cascade), and stores only the name of the first role
        /// in the claims.
        /// </summary>
        private async Task ExtraireRole(IPAAgentClaims agentClaims)
        {
            var dbContext = _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.FendeVan) as IPAFendeVanDbContext;
            var dbRoles = dbContext.Roles;
            // ToList materializes the roles and their links before anything is removed, so the
            // collections being iterated are not changed during enumeration.
            foreach (var role in dbRoles.Include(r => r.AgentRoles).ToList())
            {
                foreach (var agentRole in role.AgentRoles.ToList())
                {
                    dbContext.AgentRoles.Remove(agentRole);
                }
                dbRoles.Remove(role);
            }
            dbRoles.Add(new Role() { Name = agentClaims.Roles.First().Name });

            await dbContext.SaveChangesAsync();
        }
    }
}
