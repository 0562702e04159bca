/*
 * Copies one portfolio with its policies, placements and participants from a source schema into a
 * destination schema. PersistPortfolio loads the source graph untracked, may rename it in the
 * source when the destination is Snapshot, stamps its modified date on re-copies, and passes the
 * entity to a factory-supplied copier. Each policy is then copied by a handler picked from its
 * product codes, placements by a handler picked from the first policy, and participants against
 * those the destination already holds. The response carries the request's id, the loaded source
 * portfolio and its agent id.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Engines.Persistence.Factory;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Engines.Persistence.Requests;
using FendeVan.Core.Engines.Persistence.Responses;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Workflows.Validation.Common;
using VALVIVIO.IPA.Service.Core.Models.Tools;

namespace FendeVan.Clients.Quanedor.Core.Engines.Persistence
{
    public class PortfolioPersistence : IPortfolioPersistence
    {
        private readonly IPersistenceHelper _persistenceHelper;
        private readonly IPersistenceFactory _persistenceFactory;

        public PortfolioPersistence(IPersistenceHelper persistenceHelper, IPersistenceFactory persistenceFactory)
        {
            _persistenceHelper = persistenceHelper;
            _persistenceFactory = persistenceFactory;
        }

        /// <summary>
        /// The request's PortfolioId must exist in the source schema: when it does not, the load
        /// returns null and reading its AgentId throws.
        /// </summary>
        public async Task<PersistPortfolioResponse> PersistPortfolio(PersistPortfolioRequest persistPortfolioRequest)
        {
            var sourcePortfolio = default(FendeVan.Core.Models.Portfolio);
            var sw = new Stopwatch();
            sw.Start();

            var persistPortfolioResponse = new PersistPortfolioResponse
            {
                PortfolioId = persistPortfolioRequest.PortfolioId,
                IsValid = false,
                ValidationMessages = new List<ValidationMessage>()
            };

            var sourceDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(persistPortfolioRequest.SourceSchema);
            var destinationDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(persistPortfolioRequest.DestinationSchema);

            // Without proxies the loaded entities are plain model instances with no lazy loading,
            // so only the navigations named in the Include calls below are filled.
            sourceDbContext.Configuration.ProxyCreationEnabled = false;

            // AsNoTracking leaves the graph detached from the source context, which is why the
            // rename below goes through AddOrUpdate, matching the row by key.
            sourcePortfolio = await sourceDbContext.Portfolios
                .AsNoTracking().Where(p => p.PortfolioId == persistPortfolioRequest.PortfolioId)
                .Include(p => p.Policies)
                .Include(x => x.Participants)
                .Include(x => x.Policies.Select(p => p.Reports))
                .FirstOrDefaultAsync();

            persistPortfolioResponse.SourcePortfolio = sourcePortfolio;
            // The portfolio's owner, whom the save's notification names.
            persistPortfolioResponse.AgentId = sourcePortfolio.AgentId;

            // The rename applies only when copying into the saved copy (Snapshot), and it is saved
            // in the source schema before the copy, so both schemas end up with the new description.
            if (persistPortfolioRequest.DestinationSchema == SchemaName.Snapshot)
            {
                // A request with ForceSameCaseName set keeps the stored name even when CaseName
                // differs.
                if (persistPortfolioRequest.CaseName != sourcePortfolio.Name && !persistPortfolioRequest.ForceSameCaseName)
                {
                    sourcePortfolio.Name = persistPortfolioRequest.CaseName;

                    sourceDbContext.Portfolios.AddOrUpdate(sourcePortfolio);

                    await sourceDbContext.SaveChangesAsync();
                }
            }

            // Only a re-copy outside a sync gets a fresh ModifiedDate, set on the in-memory
            // entity; a first copy keeps the source's date.
            if (!persistPortfolioRequest.IsSyncCase && (destinationDbContext.Portfolios.Any(c => c.PortfolioId == sourcePortfolio.PortfolioId)))
            {
                sourcePortfolio.ModifiedDate = DateTimeIPA.UtcNow;
            }

            // The destination's current participants are the existing set for the participant copy
            // at the end; this is null on a first copy.
            var clientFolio = await destinationDbContext.Portfolios
                .Where(p => p.PortfolioId == persistPortfolioRequest.PortfolioId)
                .Include(x => x.Policies)
                .Include(p => p.Participants)
                .FirstOrDefaultAsync();

            // The copier receives the in-memory entity, so any rename and modified-date stamp made
            // above reach the destination.
            await _persistenceFactory.GetInstance<IEntityPersistence<Portfolio>>()
                .CopyEntity(destinationDbContext, persistPortfolioRequest.DestinationSchema, sourcePortfolio);

            var sw2 = new Stopwatch();

            foreach (var policy in sourcePortfolio.Policies)
            {

                sw2.Start();
                // Each policy is copied on its own by the handler matching its product and product
                // group codes, between the same two schemas.
                await _persistenceFactory.GetInstance<IPolicyPersistence>(policy.PolicyProductCode, policy.PolicyProductGroupCode)
                    .PersistPolicy(new PersistPolicyRequest
                    {
                        PolicyId = policy.PolicyId,
                        SourceSchema = persistPortfolioRequest.SourceSchema,
                        DestinationSchema = persistPortfolioRequest.DestinationSchema
                    });
                sw2.Stop();
                sw2.Reset();
            }

            // Both placement queries are only built here; they run when CopyEntities enumerates
            // them, after the policies above have been copied.
            var destinationIPAPlacements =
               destinationDbContext.DbSet<IPAPlacement>()
                    .AsNoTracking().Where(p => p.IPAPolicyEx.PortfolioId == persistPortfolioRequest.PortfolioId);

            var sourceIPAPlacements = sourceDbContext.DbSet<IPAPlacement>()
                    .AsNoTracking().Where(p => p.IPAPolicyEx.PortfolioId == persistPortfolioRequest.PortfolioId);

            // Skipped when the portfolio has no policies; the placement handler is chosen
            // from the first policy.
            if (sourcePortfolio.Policies.Any())
            {
                await _persistenceFactory.GetInstance<IEntityPersistence<IPAPlacement>>(sourcePortfolio.Policies.First()).CopyEntities(destinationDbContext, sourceIPAPlacements, destinationIPAPlacements);
            }


            //Copie des parcipants
            await _persistenceFactory.GetInstance<IEntityPersistence<Participant>>()
                .CopyEntities(destinationDbContext, sourcePortfolio.Participants, clientFolio == null ? new List<Participant>() : clientFolio.Participants);

            sw.Stop();
            return persistPortfolioResponse;
        }
    }
}
