/*
 * Copies one policy's child data from a source schema to a destination schema. The same policy id
 * is read from both contexts as untracked, non-proxy graphs; if either side is missing, nothing is
 * copied and the response stays invalid. For each entity type, the persistence factory supplies an
 * entity persistence keyed by the source policy's product code and group code, and its
 * CopyEntities gets the destination context, the source items and the matching destination items.
 * Policy-level collections go first, then per-annuity children read again from the destination,
 * then rates, policy graph options, and report options and files.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence.Factory;
using FendeVan.Core.Engines.Persistence.Requests;
using FendeVan.Core.Engines.Persistence.Responses;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Persistence.Extensions;
using FendeVan.Core.Workflows.Portfolios.Helpers;

namespace FendeVan.Core.Engines.Persistence.TalbeRio
{
    public class PolicyPersistence : IPolicyPersistence
    {
        private readonly IPortfolioHelper _portfolioHelper;                                      
        /// <summary>
        /// Supplies one IEntityPersistence per entity type; every lookup below uses the source
        /// policy's product code and group code, so the destination policy's codes play no part.
        /// </summary>
        private readonly IPersistenceFactory _persistenceFactory;                                
        public PolicyPersistence(IPortfolioHelper portfolioHelper, IPersistenceFactory persistenceFactory)
        {
            _portfolioHelper = portfolioHelper;
            _persistenceFactory = persistenceFactory;
        }

        public async Task<PersistPolicyResponse> PersistPolicy(PersistPolicyRequest persistPolicyRequest)
        {
            // Starting at false lets the early return below report failure without any further
            // steps.
            var response = new PersistPolicyResponse { IsValid = false };

            // Both contexts come from the same helper and differ only by schema; every
            // CopyEntities call below writes through the destination context.
            var sourceDbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(persistPolicyRequest.SourceSchema);
            var destinationDbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(persistPolicyRequest.DestinationSchema);

            // With proxies off, the loaded entities are plain objects that cannot lazy-load, so
            // only the collections pulled in by the include extensions below are available to
            // walk.
            sourceDbContext.Configuration.ProxyCreationEnabled = false;

            // Untracked read of the source policy with its related data; FirstOrDefaultAsync
            // yields null when the id is absent in this schema.
            var sourcePolicy = await sourceDbContext.Policies.AsNoTracking()
                .Where(p => p.PolicyId == persistPolicyRequest.PolicyId)
                .AnnuityProductPolicyIncludes()
                .PolicyIncludeDocuments()
                .PolicyIncludePortfolio()
                .FirstOrDefaultAsync();

            destinationDbContext.Configuration.ProxyCreationEnabled = false;

            // The destination copy of the same policy, loaded with the same includes; its
            // collections serve as the existing side in each CopyEntities call.
            var destPolicy = await destinationDbContext.Policies.AsNoTracking()
                .Where(p => p.PolicyId == persistPolicyRequest.PolicyId)
                .AnnuityProductPolicyIncludes()
                .PolicyIncludeDocuments()
                .PolicyIncludePortfolio()
                .FirstOrDefaultAsync();

            // A missing destination or source policy skips the copy, leaving IsValid at false.
            if (destPolicy == null || sourcePolicy == null)
            {
                return response;
            }

            // Persist Insureds
            var insuredEntityPersistence = _persistenceFactory.TryGetEntityPersistence<Insured>(
                sourcePolicy.PolicyProductCode, sourcePolicy.PolicyProductGroupCode);

            // Argument order for every copy: destination context, then source items, then the
            // destination items they are matched against.
            await insuredEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.Insureds, destPolicy.Insureds);

            // Persist Annuities
            var annuityEntityPersistence = _persistenceFactory.TryGetEntityPersistence<Annuity>(
                sourcePolicy.PolicyProductCode, sourcePolicy.PolicyProductGroupCode);

            await annuityEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.Annuities, destPolicy.Annuities);

            // Persist Reports
            var reportEntityPersistence = _persistenceFactory.TryGetEntityPersistence<Report>(
                sourcePolicy.PolicyProductCode, sourcePolicy.PolicyProductGroupCode);

            await reportEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.Reports, destPolicy.Reports);

            // Persist Graphs
            var graphEntityPersistence = _persistenceFactory.TryGetEntityPersistence<Graph>(
                sourcePolicy.PolicyProductCode, sourcePolicy.PolicyProductGroupCode);

            await graphEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.Graphs, destPolicy.Graphs);
            // Annuity-level graphs are flattened across all annuities and handled in a second
            // call, after the policy-level graphs.
            await graphEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.Annuities.SelectMany(co => co.Graphs),
                destPolicy.Annuities.SelectMany(co => co.Graphs));

            // Persist Documents
            var binaryDocumentEntityPersistence = _persistenceFactory.TryGetEntityPersistence<BinaryDocumentDef>(
                sourcePolicy.PolicyProductCode, sourcePolicy.PolicyProductGroupCode);

            await binaryDocumentEntityPersistence.CopyEntities(destinationDbContext,
                sourcePolicy.BinaryDocumentDefs, destPolicy.BinaryDocumentDefs);

            // Binary and XML document definitions each get their own persistence and are copied
            // separately.
            var xmlDocumentEntityPersistence = _persistenceFactory.TryGetEntityPersistence<XmlDocumentDef>(
                sourcePolicy.PolicyProductCode, sourcePolicy.PolicyProductGroupCode);

            await xmlDocumentEntityPersistence.CopyEntities(destinationDbContext,
                sourcePolicy.XmlDocumentDefs, destPolicy.XmlDocumentDefs);

            // Persist InsuredAnnuities
            var insuredAnnuityEntityPersistence = _persistenceFactory.TryGetEntityPersistence<InsuredAnnuity>(
                sourcePolicy.PolicyProductCode, sourcePolicy.PolicyProductGroupCode);

            // Persist Transactions
            var transactionEntityPersistence = _persistenceFactory.TryGetEntityPersistence<Transaction>(
                sourcePolicy.PolicyProductCode, sourcePolicy.PolicyProductGroupCode);

            // Rates are resolved here but copied only after the annuity loop.
            var rateEntityPersistence = _persistenceFactory.TryGetEntityPersistence<Rate>(
                sourcePolicy.PolicyProductCode, sourcePolicy.PolicyProductGroupCode);

            // Persist FundClasses
            var fundClassEntityPersistence = _persistenceFactory.TryGetEntityPersistence<FundClass>(
                sourcePolicy.PolicyProductCode, sourcePolicy.PolicyProductGroupCode);

            // Persist FundClassAssetAllocations
            var fundClassAssetAllocationEntityPersistence = _persistenceFactory.TryGetEntityPersistence<FundClassAssetAllocation>(
                sourcePolicy.PolicyProductCode, sourcePolicy.PolicyProductGroupCode);

            // Persist GraphGraphOptions
            var graphGraphOptionEntityPersistence = _persistenceFactory.TryGetEntityPersistence<GraphGraphOption>(
                sourcePolicy.PolicyProductCode, sourcePolicy.PolicyProductGroupCode);

            // Policy-level transactions are copied first; each annuity's own transactions are
            // copied inside the loop below.
            await transactionEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.Transactions, destPolicy.Transactions);

            // Each source annuity is looked up again in the destination with a tracked,
            // synchronous query that also loads fund class allocations and graph options, which
            // the nested copies below need.
            foreach (var annuity in sourcePolicy.Annuities)
            {
                var snapShotAnnuity = destinationDbContext.Annuities
                    .Where(c => c.AnnuityId == annuity.AnnuityId)
                    .Include(a => a.Transactions)
                    .Include(a => a.InsuredAnnuities)
                    .Include(a => a.FundClasses.Select(co => co.FundClassAssetAllocations))
                    .Include(a => a.Graphs.Select(x => x.GraphGraphOptions))
                    .Include(a => a.InsuredAnnuities)
                    .FirstOrDefault();

                // A null snapshot means the annuity is not in the destination, so an empty list is
                // passed instead; for example, 2 source insured annuities are then compared
                // against 0 existing ones.
                await insuredAnnuityEntityPersistence.CopyEntities(destinationDbContext, annuity.InsuredAnnuities, snapShotAnnuity == null ? new List<InsuredAnnuity>() : snapShotAnnuity.InsuredAnnuities);
                await transactionEntityPersistence.CopyEntities(destinationDbContext, annuity.Transactions, snapShotAnnuity == null ? new List<Transaction>() : snapShotAnnuity.Transactions);

                if (snapShotAnnuity != null)
                {
                    await fundClassEntityPersistence.CopyEntities(destinationDbContext, annuity.FundClasses, snapShotAnnuity.FundClasses);

                    // Allocations are flattened across all fund classes of the annuity on both
                    // sides and copied in a single call after the fund classes.
                    await fundClassAssetAllocationEntityPersistence.CopyEntities(destinationDbContext,
                        annuity.FundClasses.SelectMany(x => x.FundClassAssetAllocations),
                        snapShotAnnuity.FundClasses.SelectMany(x => x.FundClassAssetAllocations));
                }
                else
                {
                    // With no matching destination annuity, fund classes and allocations are
                    // compared against empty lists.
                    await fundClassEntityPersistence.CopyEntities(destinationDbContext, annuity.FundClasses, new List<FundClass>());

                    await fundClassAssetAllocationEntityPersistence.CopyEntities(destinationDbContext,
                        annuity.FundClasses.SelectMany(x => x.FundClassAssetAllocations), new List<FundClassAssetAllocation>());
                }

                // handle graph graph options
                foreach (var graph in annuity.Graphs)
                {
                    // Graph options are copied only when the annuity already exists in the
                    // destination; for a new annuity this inner loop copies nothing.
                    if (snapShotAnnuity != null)
                    {
                        // The graph is matched by GraphId among the snapshot annuity's loaded
                        // graphs; if none matches, its options are compared against an empty list.
                        var snapShotGraph = snapShotAnnuity.Graphs.FirstOrDefault(r => r.GraphId == graph.GraphId);

                        await graphGraphOptionEntityPersistence.CopyEntities(
                            destinationDbContext, graph.GraphGraphOptions,
                            snapShotGraph == null ? new List<GraphGraphOption>() : snapShotGraph.GraphGraphOptions);
                    }
                }
            }

            // Rates are copied only after every annuity's children have been handled.
            await rateEntityPersistence.CopyEntities(destinationDbContext, sourcePolicy.Rates, destPolicy.Rates);

            // Handle GraphGraphOptions of the policy
            foreach (var graph in sourcePolicy.Graphs)
            {
                // Each policy-level graph is read from the destination with its options, so its
                // options can be compared one graph at a time.
                var snapShotGraph = destinationDbContext.Graphs
                    .Where(r => r.GraphId == graph.GraphId)
                    .Include(g => g.GraphGraphOptions)
                    .FirstOrDefault();

                await graphGraphOptionEntityPersistence.CopyEntities(
                    destinationDbContext, graph.GraphGraphOptions,
                    snapShotGraph == null ? new List<GraphGraphOption>() : snapShotGraph.GraphGraphOptions);
            }

            // Persist ReportOptions and as well as the ReportFiles if this is a snapshot (only snapshots use ReportFiles).
            var reportReportOptionEntityPersistence = _persistenceFactory.TryGetEntityPersistence<ReportReportOption>(
                sourcePolicy.PolicyProductCode, sourcePolicy.PolicyProductGroupCode);

            var reportFileEntityPersistence = _persistenceFactory.TryGetEntityPersistence<ReportFile>(
                sourcePolicy.PolicyProductCode, sourcePolicy.PolicyProductGroupCode);

            foreach (var report in sourcePolicy.Reports)
            {
                // Each report is read from the destination with its attached files and options; a
                // missing report yields null, and empty lists are passed instead.
                var snapShotReport = destinationDbContext.Reports.Where(r => r.ReportId == report.ReportId)
                    .Include(r => r.AttachedFiles)
                    .Include(r => r.ReportOptions)
                    .FirstOrDefault();

                await reportReportOptionEntityPersistence.CopyEntities(
                    destinationDbContext, report.ReportOptions, snapShotReport == null
                    ? new List<ReportReportOption>() : snapShotReport.ReportOptions);

                // The exact runtime type is compared, so a context derived from
                // FendeVanSnapshotDbContext does not take part in the report file copy.
                if (destinationDbContext.GetType() == typeof(FendeVanSnapshotDbContext))
                {
                    // Report files are copied only when the destination is a
                    // FendeVanSnapshotDbContext; other destinations still receive the report
                    // options.
                    await reportFileEntityPersistence.CopyEntities(destinationDbContext, report.AttachedFiles,
                        snapShotReport == null ? new List<ReportFile>() : snapShotReport.AttachedFiles);
                }
            }

            // IsValid becomes true exactly when Messages is empty at this point.
            response.IsValid = !response.Messages.Any();
            return response;
        }
    }
}
