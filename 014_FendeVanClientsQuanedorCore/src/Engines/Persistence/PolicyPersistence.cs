/*
 * Copies one policy, identified by its id, from a source portfolio schema to a destination schema.
 * PersistPolicy runs three stages in order: first the parent records linked to the policy, then
 * the Policy row itself, then the policy's child collections. Each stage opens its own source and
 * destination contexts through the portfolio helper and reads both sides without change tracking.
 * For every entity type it passes the source set and the destination set to an
 * IEntityPersistence<T> taken from the persistence factory, along with the destination context.
 * Child records are matched to their destination counterparts by id before their own nested
 * collections are copied.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Engines.Persistence.Extensions;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Engines.Persistence.Factory;
using FendeVan.Core.Engines.Persistence.Requests;
using FendeVan.Core.Engines.Persistence.Responses;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Persistence.Extensions;
using FendeVan.Core.Workflows.Portfolios.Helpers;

namespace FendeVan.Clients.Quanedor.Core.Engines.Persistence
{
    public class PolicyPersistence : IPolicyPersistence
    {
        /// <summary>
        /// Resolves a database context for a schema name; every stage asks it for a fresh source
        /// and destination context.
        /// </summary>
        private readonly IPortfolioHelper _portfolioHelper;
        /// <summary>
        /// Supplies the per-entity-type copiers; some calls pass the loaded policy, while the
        /// parent and Policy stages pass nothing.
        /// </summary>
        private readonly IPersistenceFactory _persistenceFactory;

        public PolicyPersistence(IPortfolioHelper portfolioHelper, IPersistenceFactory persistenceFactory)
        {
            _portfolioHelper = portfolioHelper;
            _persistenceFactory = persistenceFactory;
        }

        /// <summary>
        /// The order matters because the children stage returns early, with IsValid false, when the
        /// policy is not found in the destination. The Policy row must therefore be copied before
        /// it. The booleans from the first two stages are not checked, so only the children stage
        /// shapes the response.
        /// </summary>
        public async Task<PersistPolicyResponse> PersistPolicy(PersistPolicyRequest persistPolicyRequest)
        {
            await PersistPolicyParents(persistPolicyRequest);
            await PersistPolicyEntity(persistPolicyRequest);
            return await PersistPolicyChildren(persistPolicyRequest);
        }


        public async Task<PersistPolicyResponse> PersistPolicyChildren(PersistPolicyRequest persistPolicyRequest)
        {
            var response = new PersistPolicyResponse();
            // Starts invalid so that the early return below reports failure without further work.
            response.IsValid = false;

            var sourceDbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(persistPolicyRequest.SourceSchema);
            var destinationDbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(persistPolicyRequest.DestinationSchema);

            // With proxy creation off, EF6 returns plain entity instances rather than lazy-loading
            // proxies. The navigation collections used below are filled only by the Include
            // extensions chained into the query.
            sourceDbContext.Configuration.ProxyCreationEnabled = false;
            var sourceCorePolicy = await sourceDbContext.DbSet<IPAPolicyEx>().AsNoTracking()
                .Where(p => p.PolicyId == persistPolicyRequest.PolicyId).IPAPolicyExIncludes()
                .LifeProductPolicyIncludes().PolicyIncludeDocuments().PolicyIncludePortfolio().FirstOrDefaultAsync();

            destinationDbContext.Configuration.ProxyCreationEnabled = false;
            // Uses the same include chain as the source, so both graphs have the same shape for
            // matching children by id.
            var destCorePolicy = await destinationDbContext.DbSet<IPAPolicyEx>().AsNoTracking()
                .Where(p => p.PolicyId == persistPolicyRequest.PolicyId).IPAPolicyExIncludes()
                .LifeProductPolicyIncludes().PolicyIncludeDocuments().PolicyIncludePortfolio().FirstOrDefaultAsync();

            var sourcePolicy = sourceCorePolicy as IPAPolicyEx;
            var destPolicy = destCorePolicy as IPAPolicyEx;

            // If the policy is missing on either side, nothing is copied and the response stays
            // invalid.
            if (sourcePolicy == null ||
                destPolicy == null)
            {
                return response;
            }

            // Each of these copiers is created with the loaded source policy, unlike the parent
            // stage, which asks the factory without one.
            var insuredEntityPersistence = _persistenceFactory.GetInstance<IEntityPersistence<Insured>>(sourcePolicy);
            await insuredEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.Insureds,
                destPolicy.Insureds);

            var coverageEntityPersistence = _persistenceFactory.GetInstance<IEntityPersistence<Coverage>>(sourcePolicy);
            await coverageEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.Coverages,
                destPolicy.Coverages);

            var reportEntityPersistence = _persistenceFactory.GetInstance<IEntityPersistence<Report>>(sourcePolicy);
            await reportEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.Reports,
                destPolicy.Reports);

            var graphEntityPersistence = _persistenceFactory.GetInstance<IEntityPersistence<Graph>>(sourcePolicy);
            await graphEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.Graphs, destPolicy.Graphs);
            // This second pass covers graphs attached to coverages rather than to the policy,
            // flattened across all coverages on each side.
            await graphEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.Coverages.SelectMany(co => co.Graphs),
                destPolicy.Coverages.SelectMany(co => co.Graphs));

            var binaryDocumentDefEntityPersistence = _persistenceFactory.GetInstance<IEntityPersistence<BinaryDocumentDef>>(sourcePolicy);
            await binaryDocumentDefEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.BinaryDocumentDefs, destPolicy.BinaryDocumentDefs);

            var xmlDocumentDefEntityPersistence = _persistenceFactory.GetInstance<IEntityPersistence<XmlDocumentDef>>(sourcePolicy);
            await xmlDocumentDefEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.XmlDocumentDefs, destPolicy.XmlDocumentDefs);

            var insuredCoverageEntityPersistence = _persistenceFactory.GetInstance<IEntityPersistence<InsuredCoverage>>(sourcePolicy);
            var caseTransactionEntityPersistence = _persistenceFactory.GetInstance<IEntityPersistence<CaseTransaction>>(sourcePolicy);
            var graphGraphOptionEntityPersistence = _persistenceFactory.GetInstance<IEntityPersistence<GraphGraphOption>>(sourcePolicy);


            // Policy-level case transactions are copied here, and coverage-level ones are copied
            // in the loop below with the same copier instance.
            await caseTransactionEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.CaseTransactions,
                destPolicy.CaseTransactions);
            foreach (var coverage in sourcePolicy.Coverages)
            {
                // Coverages are matched by CoverageId. When the destination lacks a match, an
                // empty list stands in for the destination side. For example, if source coverage
                // 12 has no counterpart, its InsuredCoverages and CaseTransactions are copied
                // against an empty set.
                var snapShotCoverage = destPolicy.Coverages.FirstOrDefault(c => c.CoverageId == coverage.CoverageId);
                await insuredCoverageEntityPersistence.CopyEntities(destinationDbContext, coverage.InsuredCoverages, snapShotCoverage?.InsuredCoverages ?? new List<InsuredCoverage>());
                await caseTransactionEntityPersistence.CopyEntities(destinationDbContext, coverage.CaseTransactions, snapShotCoverage?.CaseTransactions ?? new List<CaseTransaction>());
                foreach (var graph in coverage.Graphs)
                {
                    // Graph options are skipped for every graph of an unmatched coverage, unlike
                    // the insured coverages and transactions above, which still run against empty
                    // lists.
                    if (snapShotCoverage == null)
                    {
                        continue;
                    }
                    // Matches by GraphId only within the matched destination coverage; a missing
                    // graph gets an empty option list.
                    var snapShotGraph = snapShotCoverage.Graphs.FirstOrDefault(r => r.GraphId == graph.GraphId);
                    await graphGraphOptionEntityPersistence.CopyEntities(destinationDbContext, graph.GraphGraphOptions,
                        snapShotGraph?.GraphGraphOptions ?? new List<GraphGraphOption>());
                }
            }
            // Covers the graphs attached directly to the policy, each matched by GraphId against
            // the destination policy's own graphs.
            foreach (var graph in sourcePolicy.Graphs)
            {
                var snapShotGraph = destPolicy.Graphs.FirstOrDefault(r => r.GraphId == graph.GraphId);
                await graphGraphOptionEntityPersistence.CopyEntities(destinationDbContext, graph.GraphGraphOptions,
                    snapShotGraph?.GraphGraphOptions ?? new List<GraphGraphOption>());
            }
            var reportReportOptionEntityPersistence = _persistenceFactory.GetInstance<IEntityPersistence<ReportReportOption>>(sourcePolicy);
            var reportFileEntityPersistence = _persistenceFactory.GetInstance<IEntityPersistence<ReportFile>>(sourcePolicy);
            foreach (var report in sourcePolicy.Reports)
            {
                // Reports are matched by ReportId; options and attached files of an unmatched
                // report are copied against empty lists.
                var snapShotReport = destPolicy.Reports.FirstOrDefault(r => r.ReportId == report.ReportId);
                await reportReportOptionEntityPersistence.CopyEntities(destinationDbContext, report.ReportOptions,
                    snapShotReport?.ReportOptions ?? new List<ReportReportOption>());
                await reportFileEntityPersistence.CopyEntities(destinationDbContext, report.AttachedFiles,
                    snapShotReport?.AttachedFiles ?? new List<ReportFile>());
            }


            var ipaEntrepriseEntityPersistence = _persistenceFactory.GetInstance<IEntityPersistence<IPAEntreprise>>(sourcePolicy);
            await ipaEntrepriseEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.IPA_PersonnesMorales,
                destPolicy.IPA_PersonnesMorales);

            var ipaProjectionPersoPersistence = _persistenceFactory.GetInstance<IEntityPersistence<IPAProjectionPerso>>(sourcePolicy);
            await ipaProjectionPersoPersistence.CopyEntities(destinationDbContext, sourcePolicy.ProjectionsPersonnalisees, destPolicy.ProjectionsPersonnalisees);

            var iPADocumentPropositionEntityPersistence = _persistenceFactory.GetInstance<IEntityPersistence<IPADocumentProposition>>(sourcePolicy);
            await iPADocumentPropositionEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.IPA_DocumentProposition, destPolicy.IPA_DocumentProposition);
      

            // Valid only when no message was recorded on the response.
            response.IsValid = !response.Messages.Any();

            return response;
        }

        public async Task<bool> PersistPolicyParents(PersistPolicyRequest persistPolicyRequest)
        {
            var sourceDbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(persistPolicyRequest.SourceSchema);
            var destinationDbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(persistPolicyRequest.DestinationSchema);

            // Each parent type is selected by a predicate that follows its navigation to
            // IPAPolicyEx with the requested PolicyId. The same predicate filters both the source
            // and the destination.
            await CopyEntitiesGenerique<IPAEpargne>(persistPolicyRequest.PolicyId, sourceDbContext, destinationDbContext,
                x => x.IPAPolicyEx.Any(p => p.PolicyId == persistPolicyRequest.PolicyId));

                // Payments are reached through their savings record; those with no savings record
                // are excluded by the null test.
                await CopyEntitiesGenerique<IPAVersementRetrait>(persistPolicyRequest.PolicyId, sourceDbContext, destinationDbContext,
                    versement => versement.IPA_Epargne != null && versement.IPA_Epargne.IPAPolicyEx.Any(x => x.PolicyId == persistPolicyRequest.PolicyId));

                await CopyEntitiesGenerique<IPAParticipation>(persistPolicyRequest.PolicyId, sourceDbContext, destinationDbContext,
                x => x.IPAPolicyEx.Any(p => p.PolicyId == persistPolicyRequest.PolicyId));

                await CopyEntitiesGenerique<RenseignementProfessionnel>(persistPolicyRequest.PolicyId, sourceDbContext, destinationDbContext,
                x => x.IPAPolicyEx.Any(p => p.PolicyId == persistPolicyRequest.PolicyId));

                await CopyEntitiesGenerique<IPAReferenceAppariement>(persistPolicyRequest.PolicyId, sourceDbContext, destinationDbContext,
                x => x.IPAPolicyEx.Any(p => p.PolicyId == persistPolicyRequest.PolicyId));
  

            // Returns true whenever it completes; a missing copier raises an exception from
            // CopyEntitiesGenerique instead of returning false.
            return true;
        }

        /// <summary>
        /// Builds two queries from the same predicate and hands them to the copier without calling
        /// ToList, so the copier receives them as queries. The policyId parameter itself is not
        /// read here; the predicate carries the filter.
        /// </summary>
        private async Task<bool> CopyEntitiesGenerique<T>(int policyId, IFendeVanDbContext sourceDbContext, IFendeVanDbContext destinationDbContext, System.Linq.Expressions.Expression<System.Func<T, bool>> predicate) where T : class
        {
            var itemsSrc = sourceDbContext.DbSet<T>().AsNoTracking().Where(predicate);
            var itemsDest = destinationDbContext.DbSet<T>().AsNoTracking().Where(predicate);

            var persistenceEntity = _persistenceFactory.GetInstance<IEntityPersistence<T>>();
            // A null from the factory means no copier is registered for T. This throws, and the
            // exception names the type.
            if(persistenceEntity == null)
            {
                throw new System.NotImplementedException($"Aucune injection d'une classe supportant IEntityPersistence<{typeof(T).ToString()}> ");
            }
            await persistenceEntity.CopyEntities(destinationDbContext, itemsSrc, itemsDest);
            return true;
        }     

        private async Task<bool> PersistPolicyEntity(PersistPolicyRequest persistPolicyRequest)
        {
            var sourceDbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(persistPolicyRequest.SourceSchema);
            var destinationDbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(persistPolicyRequest.DestinationSchema);

            // Selects the base Policy row by id on each side. ToList below runs both queries
            // before the copier is called, so it receives in-memory lists.
            var itemsSrc = sourceDbContext.DbSet<Policy>().AsNoTracking().Where(x => x.PolicyId == persistPolicyRequest.PolicyId);
            var itemsDest = destinationDbContext.DbSet<Policy>().AsNoTracking().Where(x => x.PolicyId == persistPolicyRequest.PolicyId);

            // Asks the factory without passing a policy, as the generic parent helper does.
            var persistenceEntity = _persistenceFactory.GetInstance<IEntityPersistence<Policy>>();

            await persistenceEntity.CopyEntities(destinationDbContext, itemsSrc.ToList(), itemsDest.ToList());
            return true;
        }
    }
}
