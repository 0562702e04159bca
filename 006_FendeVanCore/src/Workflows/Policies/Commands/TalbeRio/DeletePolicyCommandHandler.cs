/*
 * Deletes one policy and every row that depends on it from a portfolio database, then updates the
 * portfolio's modified date. Each step is a set-based delete, run directly in the database through
 * Entity Framework Plus, so no entities are loaded or tracked. The order goes from the most
 * dependent rows up to the policy row itself. This matters because many filters reach the policy
 * id through a related row, and that row must still exist when its dependent delete runs.
 */
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using Newtonsoft.Json;
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading.Tasks;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Policies.Commands.TalbeRio
{
    public class DeletePolicyCommandHandler : ShortBus.IAsyncRequestHandler<DeletePolicyCommand, DeletePolicyCommandResponse>
    {
        private readonly IPortfolioModifiedDateUpdateHelper _portfolioModifiedDateUpdateHelper;
        private readonly IPersistenceHelper _persistenceHelper;

        public DeletePolicyCommandHandler(
            IPortfolioModifiedDateUpdateHelper portfolioModifiedDateUpdateHelper,
            IPersistenceHelper persistenceHelper)
        {
            _portfolioModifiedDateUpdateHelper = portfolioModifiedDateUpdateHelper;
            _persistenceHelper = persistenceHelper;
        }

        public async Task<DeletePolicyCommandResponse> HandleAsync(DeletePolicyCommand command)
        {
            var commandResponse = new DeletePolicyCommandResponse();
            var policyId = command.PolicyId;
            // A context passed in on the command is reused, so the caller can run this delete
            // inside its own unit of work; otherwise a context is opened for the command's schema.
            var dbContext = command.SourceDbContext ?? _persistenceHelper.GetFendeVanPortfolioDbContext(command.SourceSchema);

            // This is read before anything is deleted. FirstAsync throws when the policy does not
            // exist, so a bad id fails with nothing removed. The portfolio id is also still needed
            // after the policy row is gone.
            int portfolioId = await dbContext.Policies
                .Where(x => x.PolicyId == command.PolicyId)
                .Select(x => x.PortfolioId)
                .FirstAsync();

            // Join rows are matched once through the insured and once through the annuity. Both
            // passes must run while Insureds and Annuities still exist, or their filters would
            // match nothing.
            await dbContext.InsuredAnnuities.Where(x => x.Insured.PolicyId == policyId).DeleteAsync();
            await dbContext.InsuredAnnuities.Where(x => x.Annuity.PolicyId == policyId).DeleteAsync();
            await dbContext.FundClassAssetAllocations.Where(x => x.FundClass.Annuity.PolicyId == policyId).DeleteAsync();
            await dbContext.FundClasses.Where(x => x.Annuity.PolicyId == policyId).DeleteAsync();
            // Transactions and graphs can belong to the policy either directly or through one of
            // its annuities, hence the two-sided filters.
            await dbContext.Transactions.Where(x => x.Annuity.PolicyId == policyId || x.PolicyId == policyId).DeleteAsync();
            await dbContext.GraphGraphOptions.Where(x => x.Graph.Annuity.PolicyId == policyId || x.Graph.PolicyId == policyId).DeleteAsync();
            await dbContext.Graphs.Where(x => x.Annuity.PolicyId == policyId || x.PolicyId == policyId).DeleteAsync();

            await dbContext.ReportFiles.Where(x => x.Report.PolicyId == policyId).DeleteAsync();
            await dbContext.ReportReportOptions.Where(x => x.Report.PolicyId == policyId).DeleteAsync();
            await dbContext.XmlDocumentDatas.Where(x => x.XmlDocumentDef.PolicyId == policyId).DeleteAsync();
            await dbContext.BinaryDocumentDatas.Where(x => x.BinaryDocumentDef.PolicyId == policyId).DeleteAsync();

            // Parent rows come last. Deleting Annuities before FundClasses, for example, would
            // leave the FundClasses filter, which goes through Annuity, matching nothing.
            await dbContext.Reports.Where(x => x.PolicyId == policyId).DeleteAsync();
            await dbContext.Insureds.Where(x => x.PolicyId == policyId).DeleteAsync();
            await dbContext.Annuities.Where(x => x.PolicyId == policyId).DeleteAsync();
            await dbContext.XmlDocumentDefs.Where(x => x.PolicyId == policyId).DeleteAsync();
            await dbContext.BinaryDocumentDefs.Where(x => x.PolicyId == policyId).DeleteAsync();
            await dbContext.PolicyMetadata.Where(x => x.PolicyId == policyId).DeleteAsync();
            await dbContext.Policies.Where(x => x.PolicyId == policyId).DeleteAsync();

            // Uses the portfolio id captured at the start, because the policy row no longer exists
            // at this point.
            await _portfolioModifiedDateUpdateHelper.UpdateModifiedDateAsync(portfolioId, dbContext);

            // Success is set unconditionally; any failure above comes out as an exception rather
            // than as a message.
            commandResponse.Success = true;

            return commandResponse;
        }
    }
}
