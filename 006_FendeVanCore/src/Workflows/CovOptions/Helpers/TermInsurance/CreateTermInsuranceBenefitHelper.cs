/*
 * Adds a term insurance optional benefit to an existing policy and returns the stored coverage, or
 * null when no policy has the given id. The coverage takes its short name, term periods and
 * duration from the current product's default values and is saved first. It is then linked to the
 * client as an insured and given a transaction carrying the default term benefit amount, both
 * saved through the same context.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.CovOptions.Helpers.TermInsurance
{
    [Bind]
    public class CreateTermInsuranceBenefitHelper : ICreateTermInsuranceBenefitHelper
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public CreateTermInsuranceBenefitHelper(ICurrentInformationService currentInformationService, IFendeVanDbContextFactory dbContextFactory)
        {
            _currentInformationService = currentInformationService;
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// Returns null without writing anything when the policy is missing; otherwise performs two
        /// saves and returns the coverage entity from the first one.
        /// </summary>
        public async Task<Coverage> CreateTermInsuranceBenefit(int policyId, int clientId, int? parentInsuredId, IFendeVanDbContext dbContext = null)
        {
            // When no context is passed, a new one is built for the FendeVan schema, so its changes
            // are separate from any unit of work the caller has open.
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.FendeVan);

            // Read before the policy check, so the product configuration is consulted even when
            // the method then returns null.
            var defaultValues = _currentInformationService.GetPolicyProductConfiguration().DefaultValuesConfiguration;
            const CoverageLivesType coverageLivesType = CoverageLivesType.Single;

            // Checked before anything is added to the context, so a missing policy leaves nothing
            // pending for a later save.
            if (!await dbContext.Policies.AnyAsync(p => p.PolicyId == policyId))
            {
                return null;
            }

            var newCovOptionEntity = new Coverage
            {
                PolicyId = policyId,
                CoverageType = CoverageType.CovOption,
                CoverageLivesType = coverageLivesType,
                ProductCode = CoverageProductCode.Term,
                ShortName = defaultValues.ShortNameTermOption,
                LevelTermPeriod = defaultValues.GuarInitRenewYrs,
                InitialGuaranteedPremiumPeriod = defaultValues.InitialPremRenewYrs,
                CoverageDuration = defaultValues.GuarInitRenewYrs
            };

            dbContext.Coverages.Add(newCovOptionEntity);

            // Saving here populates the new coverage's CoverageId, which the insured link and the
            // transaction below copy; before this save it would still hold its unsaved value.
            await dbContext.SaveChangesAsync();

            // Links the coverage to clientId as its only insured, with the insured type fixed to
            // Other.
            var insuredCoverage = new InsuredCoverage
            {
                CoverageId = newCovOptionEntity.CoverageId,
                InsuredId = clientId,
                InsuredType = InsuredType.Other
            };

            // The default term benefit amount from the product defaults becomes the coverage's
            // transaction amount.
            var transaction = new Transaction
            {
                CoverageId = newCovOptionEntity.CoverageId,
                TransactionType = TransactionType.CovOption,
                Amount = defaultValues.DefaultTermBenefit
            };

            dbContext.InsuredCoverages.Add(insuredCoverage);
            dbContext.Transactions.Add(transaction);

            await dbContext.SaveChangesAsync();

            return newCovOptionEntity;
        }
    }
}
