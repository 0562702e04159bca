/*
 * Removes a policy and every row tied to it from a portfolio database, then refreshes the owning
 * portfolio's modified date. The schema overload gets a context from the persistence helper and
 * hands it to the context overload, which does the work. The policy's portfolio id is read first,
 * because the policy row is gone by the end. Each step is a set-based DeleteAsync from
 * Z.EntityFramework.Plus that runs straight against the database without loading entities. The
 * steps run in sequence so that rows pointing at a table are removed before that table's own rows,
 * for example InsuredCoverages before Insureds and Coverages.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Engines.Persistence.Helpers;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    [Bind]
    public class DeletePolicyHelper : IDeletePolicyHelper
    {
        /// <summary>
        /// Called last, after all deletes, with the same context and the portfolio id that was read
        /// before the policy was removed.
        /// </summary>
        private readonly IPortfolioModifiedDateUpdateHelper _portfolioModifiedDateUpdateHelper;
        private readonly IPersistenceHelper _persistenceHelper;

        public DeletePolicyHelper(IPortfolioModifiedDateUpdateHelper portfolioModifiedDateUpdateHelper, IPersistenceHelper persistenceHelper)
        {
            _portfolioModifiedDateUpdateHelper = portfolioModifiedDateUpdateHelper;
            _persistenceHelper = persistenceHelper;
        }

        /// <summary>
        /// Entry point when the caller only knows the schema; the context comes from the
        /// persistence helper and is not disposed here.
        /// </summary>
        public async Task<bool> Delete(Core.Models.Constants.SchemaName sourceSchema, int policyId)
        {
            var fendeVanPortfolioDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(sourceSchema);
            return await Delete(fendeVanPortfolioDbContext, policyId);
        }

        public async Task<bool> Delete(IFendeVanDbContext sourceDbContext, int policyId)
        {
            //Get Portfolio ID
            var portfolioId = await sourceDbContext.Policies.Where(x => x.PolicyId == policyId).Select(x => x.PortfolioId).FirstAsync();

            //delete InsuredCoverages
            await sourceDbContext.InsuredCoverages.Where(x => x.Insured.PolicyId == policyId).DeleteAsync();
            // Matching through the Coverage side as well catches link rows whose Insured is not on
            // this policy but whose Coverage is; a row already removed by the first statement is
            // simply not matched again.
            await sourceDbContext.InsuredCoverages.Where(x => x.Coverage.PolicyId == policyId).DeleteAsync();

            //delete InsuredRelations
            await sourceDbContext.InsuredRelations.Where(x => x.ChildInsured.PolicyId == policyId).DeleteAsync();
            // The same two-sided match applies to relations: a relation is removed when either its
            // child or its parent insured is on this policy.
            await sourceDbContext.InsuredRelations.Where(x => x.ParentInsured.PolicyId == policyId).DeleteAsync();

            //delete Transactions
            await sourceDbContext.Transactions.Where(x => x.Coverage.PolicyId == policyId || x.PolicyId == policyId || x.Annuity.PolicyId == policyId).DeleteAsync();

            //delete GraphGraphOptions
            await sourceDbContext.GraphGraphOptions.Where(x => x.Graph.Coverage.PolicyId == policyId || x.Graph.PolicyId == policyId || x.Graph.Annuity.PolicyId == policyId).DeleteAsync();

            //delete Graphs
            await sourceDbContext.Graphs.Where(x => x.Coverage.PolicyId == policyId || x.PolicyId == policyId || x.Annuity.PolicyId == policyId).DeleteAsync();

            //delete ReportFiles
            await sourceDbContext.ReportFiles.Where(x => x.Report.PolicyId == policyId).DeleteAsync();

            //delete ReportReportOptions
            await sourceDbContext.ReportReportOptions.Where(x => x.Report.PolicyId == policyId).DeleteAsync();

            //delete ReportMetadata
            await sourceDbContext.ReportMetadata.Where(x => x.Report.PolicyId == policyId).DeleteAsync();

            //Delete XmlDocumentDatas
            await sourceDbContext.XmlDocumentDatas.Where(x => x.XmlDocumentDef.PolicyId == policyId).DeleteAsync();

            //Delete BinaryDocumentDatas
            await sourceDbContext.BinaryDocumentDatas.Where(x => x.BinaryDocumentDef.PolicyId == policyId).DeleteAsync();

            //delete InsuredAnnuities
            await sourceDbContext.InsuredAnnuities.Where(x => x.Annuity.PolicyId == policyId).DeleteAsync();

            //Delete FundClassAssetAllocations
            await sourceDbContext.FundClassAssetAllocations.Where(x => x.FundClass.Annuity.PolicyId == policyId).DeleteAsync();

            //delete FundClasses
            await sourceDbContext.FundClasses.Where(x => x.Annuity.PolicyId == policyId).DeleteAsync();

            //delete Transactions
            await sourceDbContext.Transactions.Where(x => x.Annuity.PolicyId == policyId).DeleteAsync();

            // Annuity ids are loaded into memory so that riders can be cleared one annuity at a
            // time; an empty list skips the loop.
            var annuityIds = await sourceDbContext.Annuities.Where(x => x.PolicyId == policyId).Select(x => x.AnnuityId).ToListAsync();

            foreach (var annuityId in annuityIds)
            {
                //delete Riders
                var riderIds = await sourceDbContext.Riders.Where(x => x.AnnuityId == annuityId).Select(x => x.RiderId).ToListAsync();
                // One Transactions delete runs per rider, so an annuity with 3 riders issues 3
                // statements before its riders are removed.
                foreach (var riderId in riderIds)
                {
                    await sourceDbContext.Transactions.Where(x => x.RiderId == riderId).DeleteAsync();
                }
                await sourceDbContext.Riders.Where(x => x.AnnuityId == annuityId).DeleteAsync();
            }

            //delete Annuities
            await sourceDbContext.Annuities.Where(x => x.PolicyId == policyId).DeleteAsync();

            //delete Reports
            await sourceDbContext.Reports.Where(x => x.PolicyId == policyId).DeleteAsync();

            //Delete Insureds
            await sourceDbContext.Insureds.Where(x => x.PolicyId == policyId).DeleteAsync();

            //delete DividendOptions
            var coverages = await sourceDbContext.Coverages.Where(x => x.PolicyId == policyId).ToListAsync();
            // Whole coverage entities are loaded, but only CoverageId is used; each coverage
            // issues its own DividendOptions delete before the coverages themselves are removed.
            foreach (var coverage in coverages)
            {
                await sourceDbContext.DividendOptions.Where(x => x.CoverageId == coverage.CoverageId).DeleteAsync();
            }

            //delete Coverages
            await sourceDbContext.Coverages.Where(x => x.PolicyId == policyId).DeleteAsync();

            //Delete XmlDocumentDefs
            await sourceDbContext.XmlDocumentDefs.Where(x => x.PolicyId == policyId).DeleteAsync();

            //Delete BinaryDocumentDefs
            await sourceDbContext.BinaryDocumentDefs.Where(x => x.PolicyId == policyId).DeleteAsync();

            //delete Rates
            await sourceDbContext.Rates.Where(x => x.PolicyId == policyId).DeleteAsync();

            //delete PolicyMetaDatas
            await sourceDbContext.PolicyMetadata.Where(x => x.PolicyId == policyId).DeleteAsync();

            //delete Policies
            await sourceDbContext.Policies.Where(x => x.PolicyId == policyId).DeleteAsync();

            // Runs only after every delete has succeeded; any earlier failure throws out of the
            // method before this point.
            await _portfolioModifiedDateUpdateHelper.UpdateModifiedDateAsync(portfolioId, sourceDbContext);

            // Always true; a missing policy or a failed statement surfaces as an exception rather
            // than as false, since FirstAsync throws when no policy matches.
            return true;
        }
    }
}
