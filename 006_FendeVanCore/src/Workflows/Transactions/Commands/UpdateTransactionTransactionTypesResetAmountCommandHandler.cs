/*
 * Changes a transaction's type fields the same way as the plain type-update handler, but also
 * resets its Amount to fit the new type. When the command asks for a specified face amount, the
 * amount becomes the coverage's solved amount, raised if needed to the smallest minimum issue
 * amount among the matching coverage products. The matching products are the policy product's
 * coverage products linked to the coverage's insured coverages. For every other type the amount
 * becomes 0. The amount is worked out from the command's new type values before those values are
 * written, and all changes go out in one save.
 */
using System;
using System.Data.Entity;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using CommandResponse = FendeVan.Core.Workflows.Common.Responses.CommandResponse;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    [Bind]
    public class UpdateTransactionTransactionTypesResetAmountCommandHandler 
        : IAsyncRequestHandler<UpdateTransactionTransactionTypesResetAmountCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        /// <summary>
        /// Used to resolve an ICoverageTransactionAmountHelper inside HandleAsync, at the time of
        /// the call, rather than through the constructor.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;

        public UpdateTransactionTransactionTypesResetAmountCommandHandler(IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(UpdateTransactionTransactionTypesResetAmountCommand command)
        {
            var dbContext = _dbContextFactory.Get(Core.Models.Constants.SchemaName.Dbo);

            // Get Transaction
            var dbTransaction = await dbContext.Transactions
                .FirstOrDefaultAsync(t => t.CaseTransactionId == command.CaseTransactionId);

            if (dbTransaction == null)
            {
                return new CommandResponse
                {
                    Messages = new[] { new Message("Unable to retrieve Case Transaction entity", MessageSeverity.Error) }.ToList()
                };
            }

            // The test uses the command's requested types, not the row's current ones, because the
            // row is only given its new types further down.
            if (command.TransactionType == TransactionType.FaceAmount && command.SubType == TransactionSubType.FaceAmountSpecified)
            {
                var coverage = dbTransaction.Coverage;

                var policyProduct = _currentInformationService.GetPolicyProduct();
                // Keeps only the coverage products whose ShortName appears among the ShortNames of
                // the coverages reached through this coverage's InsuredCoverages.
                var coverageProducts = policyProduct.LifeProduct.CoverageProductList
                    .Where(cp => coverage.InsuredCoverages.Select(ic => ic.Coverage.ShortName).Contains(cp.ShortName));

               // One entry per kept product: the lowest MinIssueAmt across its underwriting
               // classes, so classes at 50000 and 25000 give 25000.
               var minAmounts = coverageProducts
                   .Select(coverageProduct => coverageProduct.UnderwritingClassProductList
                       .Min(uwc => uwc.MinIssueAmt)).ToList();

                // Need to retrieve most up to date db information, not what is cached in _dbContext
                var coverageTransactionAmountHelper = _fendeVanKernel.Get<ICoverageTransactionAmountHelper>(null);
                // The solved amount for the transaction's coverage replaces whatever Amount the
                // row held.
                dbTransaction.Amount = await coverageTransactionAmountHelper.RetrieveSolved(dbTransaction.Coverage.CoverageId, null);

                // Floors the solved amount at the smallest product minimum: with minimums [25000,
                // 100000], a solved 20000 becomes 25000 and a solved 30000 stays; with no matching
                // products the solved amount is kept.
                if (minAmounts.Any() && dbTransaction.Amount < minAmounts.Min())
                    dbTransaction.Amount = minAmounts.Min();
            }
            else
                dbTransaction.Amount = 0;

            // Update
            dbTransaction.TransactionType = command.TransactionType;
            if (command.SubType != null)
            {
                dbTransaction.SubType = command.SubType;
            }

            if (command.TertiaryType != null)
            {
                dbTransaction.TertiaryType = command.TertiaryType;
            }

            // The Amount and type changes go out in the same SaveChangesAsync call.
            await dbContext.SaveChangesAsync(false);

            return new CommandResponse();
        }
    }
}
