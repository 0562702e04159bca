/*
 * Copies one portfolio and the rows that hang off it from a source schema into a destination
 * schema. PersistPortfolio loads the source portfolio without change tracking. It may rename that
 * portfolio in the source, then decides whether dates are kept. It passes the portfolio, its
 * metadata, reports, policies and participants to per-type copiers from the factory, along with
 * the destination portfolio's matching collection, or an empty list when the destination has no
 * such portfolio. Each policy is then persisted by a handler picked from the kernel, and these
 * calls overlap and are awaited together before participants and generic metadata are copied.
 */
namespace FendeVan.Core.Engines.Persistence
{
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;
    using Factory;
    using Infrastructure.Helpers;
    using FendeVan.Core.Infrastructure.Helpers;
    using FendeVan.Shared.Infrastructure.Ninject;
    using FendeVan.Core.Models.Constants;
    using log4net;
    using Models;
    using Models.Constants;
    using Models.DatabaseContexts;
    using Requests;
    using Responses;
    using Helpers;

    public class PortfolioPersistence : IPortfolioPersistence
    {
        private readonly IPersistenceHelper _persistenceHelper;
        private readonly IFendeVanKernel _fendeVanKernel;
        /// <summary>
        /// Hands out a copier for each entity type, reached through
        /// TryGetEntityPersistence&lt;T&gt;.
        /// </summary>
        private readonly IPersistenceFactory _persistenceFactory;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IGenericMetadataHelper _genericMetadataHelper;

        private readonly ILog _log = LogManager.GetLogger("PortfolioPersistence");

        public PortfolioPersistence(IPersistenceHelper persistenceHelper, IFendeVanKernel fendeVanKernel, IPersistenceFactory persistenceFactory, IDateTimeHelper dateTimeHelper, IGenericMetadataHelper genericMetadataHelper)
        {
            _persistenceHelper = persistenceHelper;
            _fendeVanKernel = fendeVanKernel;
            _persistenceFactory = persistenceFactory;
            _dateTimeHelper = dateTimeHelper;
            _genericMetadataHelper = genericMetadataHelper;
        }

        /// <summary>
        /// Expects PortfolioId to exist in the source schema, because the loaded portfolio is used
        /// with no null check.
        /// </summary>
        public async Task<PersistPortfolioResponse> PersistPortfolio(PersistPortfolioRequest persistPortfolioRequest)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            // The response starts out invalid, and IsValid is set to true only at the end, so any
            // step that throws leaves the caller with the exception and no response.
            var response = new PersistPortfolioResponse
                                {
                                    PortfolioId = persistPortfolioRequest.PortfolioId,
                                    IsValid = false,
                                    ValidationMessages = new System.Collections.Generic.List<Workflows.Validation.Common.ValidationMessage>()
                                };

            // The two contexts are chosen only by schema name, so each one reads or writes only
            // its own schema.
            var sourceDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(persistPortfolioRequest.SourceSchema);
            var destinationDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(persistPortfolioRequest.DestinationSchema);

            // With proxies off, and the query below set to AsNoTracking, Entity Framework returns
            // plain detached objects that cannot lazy-load, so each navigation holds only what the
            // Include calls load.
            sourceDbContext.Configuration.ProxyCreationEnabled = false;

            // Get the portfolio.
            var sourcePortfolio = await sourceDbContext.Portfolios.AsNoTracking()
                                                    .Where(p => p.PortfolioId == persistPortfolioRequest.PortfolioId)
                                                    .Include(p => p.Policies)
                                                    .Include(p => p.Participants)
                                                    .Include(x => x.Policies.Select(p => p.Reports))
                                                    .Include(p => p.Metadata)
                                                    .Include(p => p.Reports)
                                                    .FirstOrDefaultAsync();

            // This is the same instance that is changed below, so the rename and the new
            // ModifiedDate also show in the response.
            response.SourcePortfolio = sourcePortfolio;

            if (persistPortfolioRequest.DestinationSchema == SchemaName.FinalCalcsAndPricebooks
                || persistPortfolioRequest.DestinationSchema == SchemaName.CalcsAndPricebooksHistory)
            {
                // For example, CaseName "B" with source name "A" and ForceSameCaseName false
                // renames the portfolio to "B". Equal names, or ForceSameCaseName true, leave the
                // name unchanged.
                if (persistPortfolioRequest.CaseName != sourcePortfolio.Name && !persistPortfolioRequest.ForceSameCaseName)
                {
                    sourcePortfolio.Name = persistPortfolioRequest.CaseName;
                    // The portfolio was loaded untracked, so AddOrUpdate is needed to attach it by
                    // key and mark it for update. The save then writes the new name back to the
                    // source schema, not the destination.
                    sourceDbContext.Portfolios.AddOrUpdate(new[] { sourcePortfolio });

                    await sourceDbContext.SaveChangesAsync();
                }
            }

            // This single flag is passed to every copier below and to every policy request.
            var preserveDate = (persistPortfolioRequest.DestinationSchema == SchemaName.EnvironmentDb
                               || persistPortfolioRequest.IsSyncCase);

            if (!preserveDate)
            {
                // ModifiedDate is refreshed only when the portfolio already exists in the
                // destination, so a first-time copy keeps the source's ModifiedDate.
                if (destinationDbContext.Portfolios.Any(c => c.PortfolioId == sourcePortfolio.PortfolioId))
                {
                    sourcePortfolio.ModifiedDate = _dateTimeHelper.GetUtcNow();
                }
            }

            // Get the portfolio from destination schema
            var destinationPortfolio = await destinationDbContext.Portfolios
                                                        .Where(p => p.PortfolioId == persistPortfolioRequest.PortfolioId)
                                                        .Include(x => x.Policies)
                                                        .Include(p => p.Participants)
                                                        .FirstOrDefaultAsync();

            // Portfolio persistence. 
            await
                _persistenceFactory.TryGetEntityPersistence<Portfolio>()
                    .CopyEntity(destinationDbContext, persistPortfolioRequest.DestinationSchema, sourcePortfolio, preserveDate);

            // Portfolio Metadata Persistence.
            await
                _persistenceFactory.TryGetEntityPersistence<PortfolioMetadata>()
                    .CopyEntities(destinationDbContext, sourcePortfolio.Metadata, destinationPortfolio != null ? destinationPortfolio.Metadata : new System.Collections.Generic.List<PortfolioMetadata>(), preserveDate);

            // Reports Persistence.
            await
                _persistenceFactory.TryGetEntityPersistence<Report>()
                    .CopyEntities(destinationDbContext, sourcePortfolio.Reports, destinationPortfolio != null ? destinationPortfolio.Reports : new System.Collections.Generic.List<Report>(), preserveDate);

            // Policies Persistence.
            await
                _persistenceFactory.TryGetEntityPersistence<Policy>()
                    .CopyEntities(destinationDbContext, sourcePortfolio.Policies, destinationPortfolio != null ? destinationPortfolio.Policies : new System.Collections.Generic.List<Policy>(), preserveDate);
            // The Policy copier above has already written the policy rows. Each handler call then
            // persists one policy by its id.
            var policyTasks = new System.Collections.Generic.List<Task>();

            foreach (var policy in sourcePortfolio.Policies)
            {
                // The handler is resolved by product group code cast to int, product code and the
                // name "PolicyPersistence". The request carries only the policy id, both schemas
                // and the date flag.
                policyTasks.Add(_fendeVanKernel.TryGet<IPolicyPersistence>((int)policy.PolicyProductGroupCode, policy.PolicyProductCode, "PolicyPersistence")
                   .PersistPolicy(new PersistPolicyRequest
                   {
                       PolicyId = policy.PolicyId,
                       SourceSchema = persistPortfolioRequest.SourceSchema,
                       DestinationSchema = persistPortfolioRequest.DestinationSchema,
                       PreserveDates = preserveDate
                   }));
            }

            // Each PersistPolicy call was started in the loop and not awaited there, so the calls
            // overlap. If any of them fails, this await throws, and participants and generic
            // metadata are not copied.
            await Task.WhenAll(policyTasks);

            // Participants persistence
            await
                _persistenceFactory.TryGetEntityPersistence<Participant>()
                    .CopyEntities(destinationDbContext, sourcePortfolio.Participants, destinationPortfolio != null ? destinationPortfolio.Participants : new System.Collections.Generic.List<Participant>(), preserveDate);

            // Copy Generic metadata
            await _genericMetadataHelper.CopyGenericMetadataFromPortfolio(sourceDbContext, destinationDbContext, sourcePortfolio.PortfolioId);

            // IsValid is set to true once every copy step above has completed.
            response.IsValid = true;
            return response;
        }
    }
}
