/*
 * Copies one policy's dependent records from a source portfolio schema into the same policy in a
 * destination schema. Both versions of the policy are loaded by the same id with the same
 * includes, untracked and without proxies, and the method returns early if either is missing. For
 * each entity type it asks the persistence factory for a persistence, chosen by the source
 * policy's product code and product group code, and passes it the destination context, the source
 * collection and the matching destination collection. Top-level collections are copied first, then
 * the child collections of insureds, coverages, graphs and reports, each paired with its
 * destination counterpart by id.
 */
namespace FendeVan.Core.Engines.Persistence
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data.Entity;
    using System.Linq;
    using System.Threading.Tasks;

    using Factory;
    using Models;
    using Models.DatabaseContexts;
    using Requests;
    using Responses;
    using Workflows.Persistence.Extensions;
    using Workflows.Portfolios.Helpers;

    /// <summary>
    /// No field is written after construction; each PersistPolicy call gets its own pair of
    /// contexts from the portfolio helper.
    /// </summary>
    public class PolicyPersistence : IPolicyPersistence
    {
        /// <summary>
        /// Turns a schema name from the request into a portfolio database context; it serves both
        /// the source and the destination side.
        /// </summary>
        private readonly IPortfolioHelper _portfolioHelper;
        /// <summary>
        /// Supplies the entity persistence for each entity type, selected by product code and
        /// product group code.
        /// </summary>
        private readonly IPersistenceFactory _persistenceFactory;

        public PolicyPersistence(IPortfolioHelper portfolioHelper, IPersistenceFactory persistenceFactory)
        {
            _portfolioHelper = portfolioHelper;
            _persistenceFactory = persistenceFactory;
        }

        /// <summary>
        /// The response stays invalid on early exit; otherwise IsValid is set from the response's
        /// messages at the end.
        /// </summary>
        public async Task<PersistPolicyResponse> PersistPolicy(PersistPolicyRequest persistPolicyRequest)
        {
            // Starting from false means the early return below reports failure without further
            // work.
            var response = new PersistPolicyResponse
            {
                IsValid = false
            };

            // The two contexts differ only by the schema name passed in, so the same policy id can
            // be looked up in each.
            var sourceDbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(persistPolicyRequest.SourceSchema);
            var destinationDbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(persistPolicyRequest.DestinationSchema);

            // With Entity Framework proxy creation off, loaded entities are plain instances of the
            // model types rather than dynamic proxies; together with AsNoTracking, the loaded
            // graph is not tracked by the context.
            sourceDbContext.Configuration.ProxyCreationEnabled = false;

            // FirstOrDefaultAsync yields null when no policy in the source schema has this
            // PolicyId.
            var sourcePolicy = await sourceDbContext.Policies
                .AsNoTracking()
                .Where(p => p.PolicyId == persistPolicyRequest.PolicyId)
                .LifeProductPolicyIncludes()
                .PolicyIncludeDocuments()
                .PolicyIncludePortfolio()
                .FirstOrDefaultAsync();

            // The setting belongs to each context, so it is turned off again for the destination
            // context.
            destinationDbContext.Configuration.ProxyCreationEnabled = false;

            // The destination query mirrors the source query so both graphs have the same shape
            // and their collections can be paired below.
            var destPolicy = await destinationDbContext.Policies
                .AsNoTracking()
                .Where(p => p.PolicyId == persistPolicyRequest.PolicyId)
                .LifeProductPolicyIncludes()
                .PolicyIncludeDocuments()
                .PolicyIncludePortfolio()
                .FirstOrDefaultAsync();

            // The copy is skipped when the destination or the source policy is missing, leaving
            // IsValid at false.
            if (destPolicy == null || sourcePolicy == null)
            {
                return response;
            }

            // Each copy is awaited before the next starts, so all copies run one after another
            // against the single destination context; the persistence is chosen from the source
            // policy's codes, not the destination's.
            await
                _persistenceFactory.TryGetEntityPersistence<Insured>(
                    sourcePolicy.PolicyProductCode,
                    sourcePolicy.PolicyProductGroupCode)
                    .CopyEntities(
                        destinationDbContext,
                        sourcePolicy.Insureds,
                        destPolicy.Insureds,
                        persistPolicyRequest.PreserveDates);

            await
                _persistenceFactory.TryGetEntityPersistence<Coverage>(
                    sourcePolicy.PolicyProductCode,
                    sourcePolicy.PolicyProductGroupCode)
                    .CopyEntities(
                        destinationDbContext,
                        sourcePolicy.Coverages,
                        destPolicy.Coverages,
                        persistPolicyRequest.PreserveDates);

            // Dividend options are flattened across all coverages on both sides, so they are
            // paired as one collection rather than per coverage.
            await
                _persistenceFactory.TryGetEntityPersistence<DividendOption>(
                sourcePolicy.PolicyProductCode,
                sourcePolicy.PolicyProductGroupCode)
                .CopyEntities(
                    destinationDbContext,
                    sourcePolicy.Coverages.SelectMany(c => c.DividendOptions),
                    destPolicy.Coverages.SelectMany(c => c.DividendOptions),
                    persistPolicyRequest.PreserveDates);

            await
                _persistenceFactory.TryGetEntityPersistence<Report>(
                    sourcePolicy.PolicyProductCode,
                    sourcePolicy.PolicyProductGroupCode)
                    .CopyEntities(
                        destinationDbContext,
                        sourcePolicy.Reports,
                        destPolicy.Reports,
                        persistPolicyRequest.PreserveDates);

            await
                _persistenceFactory.TryGetEntityPersistence<PolicyMetadata>(
                    sourcePolicy.PolicyProductCode,
                    sourcePolicy.PolicyProductGroupCode)
                    .CopyEntities(
                        destinationDbContext,
                        sourcePolicy.Metadata,
                        destPolicy.Metadata,
                        persistPolicyRequest.PreserveDates);

            // This one graph persistence is used for the policy's own graphs and again for the
            // coverages' graphs.
            var graphEntityPersistence = _persistenceFactory.TryGetEntityPersistence<Graph>(
                sourcePolicy.PolicyProductCode,
                sourcePolicy.PolicyProductGroupCode);

            await
                graphEntityPersistence.CopyEntities(
                    destinationDbContext,
                    sourcePolicy.Graphs,
                    destPolicy.Graphs,
                    persistPolicyRequest.PreserveDates);

            // Coverage graphs are flattened across all coverages, like the dividend options above.
            await
                graphEntityPersistence.CopyEntities(
                    destinationDbContext,
                    sourcePolicy.Coverages.SelectMany(co => co.Graphs),
                    destPolicy.Coverages.SelectMany(co => co.Graphs),
                    persistPolicyRequest.PreserveDates);

            await
                _persistenceFactory.TryGetEntityPersistence<BinaryDocumentDef>(
                    sourcePolicy.PolicyProductCode,
                    sourcePolicy.PolicyProductGroupCode)
                    .CopyEntities(
                        destinationDbContext,
                        sourcePolicy.BinaryDocumentDefs,
                        destPolicy.BinaryDocumentDefs,
                        persistPolicyRequest.PreserveDates);

            // A missing setting falls back to "false"; the comparison ignores case, so "True"
            // enables the XML copy, while "yes" or "1" leave it off.
            var xmlDocumentsEnabled = ConfigurationManager.AppSettings["PersistToSnapshot:XmlDocumentsEnabled"] ?? "false";
            if (xmlDocumentsEnabled.Equals("true", StringComparison.InvariantCultureIgnoreCase))
            {
                await
                _persistenceFactory.TryGetEntityPersistence<XmlDocumentDef>(
                    sourcePolicy.PolicyProductCode,
                    sourcePolicy.PolicyProductGroupCode)
                    .CopyEntities(
                        destinationDbContext,
                        sourcePolicy.XmlDocumentDefs,
                        destPolicy.XmlDocumentDefs,
                        persistPolicyRequest.PreserveDates);
            }

            // These persistences are fetched once before the loops and reused for every parent
            // entity inside them.
            var insuredCoverageEntityPersistence = _persistenceFactory.TryGetEntityPersistence<InsuredCoverage>(
                sourcePolicy.PolicyProductCode,
                sourcePolicy.PolicyProductGroupCode);

            var insuredRelationEntityPersistence = _persistenceFactory.TryGetEntityPersistence<InsuredRelation>(
                sourcePolicy.PolicyProductCode,
                sourcePolicy.PolicyProductGroupCode);

            var transactionEntityPersistence = _persistenceFactory.TryGetEntityPersistence<Transaction>(
                sourcePolicy.PolicyProductCode,
                sourcePolicy.PolicyProductGroupCode);

            var graphGraphOptionEntityPersistence = _persistenceFactory.TryGetEntityPersistence<GraphGraphOption>(
                sourcePolicy.PolicyProductCode,
                sourcePolicy.PolicyProductGroupCode);

            var rateEntityPersistence = _persistenceFactory.TryGetEntityPersistence<Rate>(
                sourcePolicy.PolicyProductCode,
                sourcePolicy.PolicyProductGroupCode);

            // Policy-level transactions are copied here; the same persistence is used again for
            // each coverage's transactions.
            await transactionEntityPersistence.CopyEntities(
                destinationDbContext,
                sourcePolicy.Transactions,
                destPolicy.Transactions,
                persistPolicyRequest.PreserveDates);
            // Each source insured is paired with the destination insured of the same InsuredId;
            // when none matches, an empty list stands in as the destination collection.
            foreach (var insured in sourcePolicy.Insureds)
            {
                var snapShotInsured = destPolicy.Insureds.FirstOrDefault(i => i.InsuredId == insured.InsuredId);
                await insuredRelationEntityPersistence.CopyEntities(
                    destinationDbContext,
                    insured.InsuredParentRelations,
                    snapShotInsured?.InsuredParentRelations ?? new List<InsuredRelation>(),
                    persistPolicyRequest.PreserveDates);
            }

            // Rates pass false as the last argument, whatever PreserveDates the request carries.
            await rateEntityPersistence.CopyEntities(
                destinationDbContext,
                sourcePolicy.Rates,
                destPolicy.Rates,
                false);

            // If the source has coverages A and B but the destination only has A, then A's insured
            // coverages, transactions and graph options are all copied against A's lists. B's
            // insured coverages and transactions are copied against empty lists, and B's graph
            // options are skipped.
            foreach (var coverage in sourcePolicy.Coverages)
            {
                var snapShotCoverage = destPolicy.Coverages.FirstOrDefault(c => c.CoverageId == coverage.CoverageId);
                await insuredCoverageEntityPersistence.CopyEntities(
                    destinationDbContext,
                    coverage.InsuredCoverages,
                    snapShotCoverage?.InsuredCoverages ?? new List<InsuredCoverage>(),
                    persistPolicyRequest.PreserveDates);
                await transactionEntityPersistence.CopyEntities(
                    destinationDbContext,
                    coverage.Transactions,
                    snapShotCoverage?.Transactions ?? new List<Transaction>(),
                    persistPolicyRequest.PreserveDates);

                // Graph options are copied here only when the coverage has a destination match; a
                // graph without a match inside a matched coverage is copied against an empty list.
                foreach (var graph in coverage.Graphs)
                {
                    if (snapShotCoverage != null)
                    {
                        var snapShotGraph = snapShotCoverage.Graphs.FirstOrDefault(r => r.GraphId == graph.GraphId);
                        await graphGraphOptionEntityPersistence.CopyEntities(
                            destinationDbContext,
                            graph.GraphGraphOptions,
                            snapShotGraph?.GraphGraphOptions ?? new List<GraphGraphOption>(),
                            persistPolicyRequest.PreserveDates);
                    }
                }
            }

            // Policy-level graphs are paired by GraphId, separately from the coverage graphs
            // handled above.
            foreach (var graph in sourcePolicy.Graphs)
            {
                var snapShotGraph = destPolicy.Graphs.FirstOrDefault(r => r.GraphId == graph.GraphId);
                await graphGraphOptionEntityPersistence.CopyEntities(
                    destinationDbContext,
                    graph.GraphGraphOptions,
                    snapShotGraph?.GraphGraphOptions ?? new List<GraphGraphOption>(),
                    persistPolicyRequest.PreserveDates);
            }

            var reportReportOptionEntityPersistence = _persistenceFactory.TryGetEntityPersistence<ReportReportOption>(
                sourcePolicy.PolicyProductCode,
                sourcePolicy.PolicyProductGroupCode);

            var reportFileEntityPersistence = _persistenceFactory.TryGetEntityPersistence<ReportFile>(
                sourcePolicy.PolicyProductCode,
                sourcePolicy.PolicyProductGroupCode);

            var reportMetadataEntityPersistence = _persistenceFactory.TryGetEntityPersistence<ReportMetadata>(
                sourcePolicy.PolicyProductCode,
                sourcePolicy.PolicyProductGroupCode);

            // Each report is paired by ReportId, and its options, attached files and metadata are
            // copied against that report's collections or empty lists.
            foreach (var report in sourcePolicy.Reports)
            {
                var snapShotReport = destPolicy.Reports.FirstOrDefault(r => r.ReportId == report.ReportId);
                await reportReportOptionEntityPersistence.CopyEntities(
                    destinationDbContext,
                    report.ReportOptions,
                    snapShotReport?.ReportOptions ?? new List<ReportReportOption>(),
                    persistPolicyRequest.PreserveDates);
                await reportFileEntityPersistence.CopyEntities(
                    destinationDbContext,
                    report.AttachedFiles,
                    snapShotReport?.AttachedFiles ?? new List<ReportFile>(),
                    persistPolicyRequest.PreserveDates);
                // Report metadata is the only source collection here that is guarded against null
                // before being passed on.
                await reportMetadataEntityPersistence.CopyEntities(
                    destinationDbContext,
                    report.Metadata ?? new List<ReportMetadata>(),
                    snapShotReport?.Metadata ?? new List<ReportMetadata>(),
                    persistPolicyRequest.PreserveDates);
            }

            // IsValid ends true only when the response holds no messages.
            response.IsValid = !response.Messages.Any();

            return response;
        }
    }
}
