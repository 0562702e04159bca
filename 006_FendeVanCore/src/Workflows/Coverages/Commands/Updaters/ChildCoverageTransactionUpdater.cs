/*
 * Toggles a child coverage under the coverage named by the command: if children exist they are
 * deleted, otherwise one is created through a CreateCoverageCommand sent on the mediator. The new
 * child copies the parent's product code, short name and lives type, and takes the face amount of
 * the coverage being updated. Its cost-of-insurance type and start year come from the policy
 * product's default values. Both outcomes return an empty result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System.Data.Entity;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    [Bind("ChangeCostOfInsurance")]
    [Bind("ReducedPaidUp")]
    public class ChildCoverageTransactionUpdater : ICoverageFieldUpdater
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IMediator _mediator;

        public ChildCoverageTransactionUpdater(IFendeVanKernel fendeVanKernel, ICurrentInformationService currentInformationService, IMediator mediator)
        {
            _fendeVanKernel = fendeVanKernel;
            _currentInformationService = currentInformationService;
            _mediator = mediator;
        }

        public async Task<CoverageUpdaterInformation> Update(
            UpdateCoverageCommand command,
            Coverage coverageToUpdate, 
            IFendeVanDbContext dbContext)
        {
            // TryGet gives null when no helper is bound, and the updater then does nothing.
            var childCoverageHelper = _fendeVanKernel.TryGet<IChildCoverageHelper>();
            if (childCoverageHelper == null)
                return new CoverageUpdaterInformation();

            var childCoverages = await childCoverageHelper.GetChildCoverages(command.EntityId);
            // Two calls in a row with the same field undo each other: the first creates a child
            // and the second deletes it.
            if (childCoverages.Any())
            {
                await childCoverageHelper.DeleteChildCoverages(command.EntityId);
                return new CoverageUpdaterInformation();
            }

            var parentCoverage = await dbContext.Coverages.FirstOrDefaultAsync(c => c.CoverageId == command.EntityId);
            // Product configuration is read only after HasCurrentInformation is confirmed. Without
            // current information, no child is created.
            if (parentCoverage == null || _currentInformationService.HasCurrentInformation() == false)
                return new CoverageUpdaterInformation();

            var policyProductConfiguration = _currentInformationService.GetPolicyProductConfiguration();

            // The create command carries the policy and connection ids of the update command, and
            // ParentCoverageId links the new coverage to the entity being updated.
            await _mediator.RequestAsync<CreateCoverageCommandResponse>(new CreateCoverageCommand
            {
                PolicyId = command.PolicyId,
                ConnectionId = command.ConnectionId,
                CoverageInformation = new CoverageInformation
                {
                    ParentCoverageId = command.EntityId,
                    CoverageProductCode = parentCoverage.ProductCode,
                    CostOfInsuranceType = policyProductConfiguration.DefaultValuesConfiguration.ChangeCOIRate,
                    ShortName = parentCoverage.ShortName,
                    CoverageLivesType = parentCoverage.CoverageLivesType,
                    CaseTransactions = new List<TransactionInformation>
                    {
                        new TransactionInformation
                        {
                            // First requires the coverage being updated to have at least one
                            // transaction and throws InvalidOperationException otherwise.
                            Amount = coverageToUpdate.Transactions.First().Amount,
                            TransactionType = TransactionType.FaceAmount,
                            SubType = TransactionSubType.FaceAmountSpecified,
                            StartYear = policyProductConfiguration.DefaultValuesConfiguration.ChangeCOIRateYear,
                            Unit = TransactionUnit.Year
                        }
                    }
                }
            });

            return new CoverageUpdaterInformation();
        }
    }
}
