/*
 * Removes a joint insured's optional benefit coverages once that insured holds at most one base
 * coverage, then sends a notification asking for the optional benefits section of the case summary
 * to be refreshed. The insured comes from the caller or, when none is given, from the joint link
 * on the coverage being updated. Each option's transactions go through the mediator before its
 * insured links and its own row are deleted straight in the database.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Workflows.CovOptions.Notifications;
using FendeVan.Core.Workflows.Transactions.Commands;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Coverages.Commands.Helpers
{
    [Bind]
    public class CleanInsuredCovOptionsHelper : ICleanInsuredCovOptionsHelper
    {
        private readonly IMediator _mediator;

        public CleanInsuredCovOptionsHelper(IMediator mediator)
        {
            _mediator = mediator;
        }

        public async Task Clean(IFendeVanDbContext dbContext, UpdateCoverageCommand command, int? insuredFromWhichWeRemoveTheCovOptions = null)
        {
            if (!insuredFromWhichWeRemoveTheCovOptions.HasValue)
            {
                // Only the first joint insured of the updated coverage is used, and the Select
                // keeps the query to that single id.
                insuredFromWhichWeRemoveTheCovOptions = await dbContext.InsuredCoverages.Where(c => c.CoverageId == command.EntityId &&
                                                                                                   c.InsuredType == InsuredType.Joint)
                                                                       .Select(ic => ic.InsuredId)
                                                                       .FirstOrDefaultAsync().ConfigureAwait(false);
            }

            var coverageCount =
                await
                    dbContext.Coverages.CountAsync(
                            c => c.InsuredCoverages.Any(ic => ic.InsuredId == insuredFromWhichWeRemoveTheCovOptions) && c.CoverageType == CoverageType.Coverage).
                              ConfigureAwait(false);

            // An insured still holding two or more base coverages keeps its options: a count of 2
            // returns here with nothing deleted and no notification sent.
            if (coverageCount > 1)
            {
                return;
            }

            var covOptions = await dbContext.Coverages.Where(c => c.InsuredCoverages.Any(ic => ic.InsuredId == insuredFromWhichWeRemoveTheCovOptions) &&
                                                                  c.CoverageType == CoverageType.CovOption).ToListAsync().ConfigureAwait(false);
            foreach (var covOption in covOptions)
            {
                if (covOption.Transactions.Any())
                {
                    var transactionIdList = covOption.Transactions.Select(ct => ct.CaseTransactionId).ToList();
                    // All of an option's transaction ids go in one DeleteTransactionsCommand, sent
                    // before the coverage they belong to is deleted.
                    await _mediator.RequestAsync<CommandResponse>(new DeleteTransactionsCommand {TransactionIdList = transactionIdList}).ConfigureAwait(false);
                }

                // These batch deletes run directly in the database, not through the change
                // tracker, and the insured links go first because they reference the coverage row.
                await dbContext.InsuredCoverages.Where(ic => ic.Coverage.CoverageId == covOption.CoverageId).DeleteAsync().ConfigureAwait(false);
                await dbContext.Coverages.Where(c => c.CoverageId == covOption.CoverageId).DeleteAsync().ConfigureAwait(false);
            }

            // The notification goes out whenever the early return was not taken, even if no
            // options were found.
            await
                _mediator.NotifyAsync(new AddOrRemoveOptionalBenefitNotification
                {
                    ConnectionId = command.ConnectionId,
                    RefreshCaseSummaryOptionalBenefitsSection = true,
                    PolicyId = command.PolicyId
                })
                         .ConfigureAwait(false);
        }
    }
}
