/*
 * Adds a coverage to a policy and saves it. The coverage is built from the caller's coverage
 * information, with its transactions and a link to its parent coverage. Without that information
 * it comes from the current policy product configuration, falling back to an empty coverage when
 * the configuration is missing or fails. The new coverage is then linked to the policy's first
 * insured as primary, the coverages counter is raised and the policy's calculation results are
 * marked out of date, all before a single save.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.CovOptions.Helpers;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Transactions.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;

namespace FendeVan.Core.Workflows.Coverages.Commands.Helpers
{
    [Bind]
    public class CreateCoverageHelper : ICreateCoverageHelper
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IPolicyCountersHelper _policyCountersHelper;

        public CreateCoverageHelper(ICurrentInformationService currentInformationService,
                                    IFendeVanKernel fendeVanKernel, IPolicyCountersHelper policyCountersHelper)
        {
            _currentInformationService = currentInformationService;
            _fendeVanKernel = fendeVanKernel;
            _policyCountersHelper = policyCountersHelper;
        }

        public async Task<Coverage> Create(Policy policy, IFendeVanDbContext dbContext, CoverageInformation coverageInformation)
        {
            // A missing policy is reported as a warning-level HelperException rather than as a
            // null result.
            if (policy == null)
            {
                throw new HelperException(new Message("ErrorCreatingCoverage", MessageSeverity.Warning, "PolicyNotFound"));
            }

            var portfolio = policy.Portfolio;

            Coverage newCoverage;

            if (coverageInformation != null)
            {
                newCoverage = await CreateCoverage(policy.PolicyId, coverageInformation, dbContext).ConfigureAwait(false);
            }
            else
            {
                newCoverage = await CreateCoverageWithDefaultValues(policy).ConfigureAwait(false);
            }

            // If the policy has no insured, the link below is created with a null Insured.
            var insured = await dbContext.Insureds.FirstOrDefaultAsync(i => i.PolicyId == policy.PolicyId).ConfigureAwait(false);

            var insuredCoverage = new InsuredCoverage {Coverage = newCoverage, Insured = insured, InsuredType = InsuredType.Primary};

            dbContext.Coverages.Add(newCoverage);
            dbContext.InsuredCoverages.Add(insuredCoverage);
            await _policyCountersHelper.IncrementCoveragesCounter(policy.PolicyId, dbContext).ConfigureAwait(false);

            // Marks the policy's calculation results as not up to date before the save below; the
            // returned policy replaces the local reference.
            policy = await SetCalcResultsAreUpToDateAsync(policy, false, dbContext).ConfigureAwait(false);

            await dbContext.SaveChangesAsync(false).ConfigureAwait(false);
            return newCoverage;
        }

        /// <summary>
        /// Returns a blank Coverage in three cases: there is no current information, there is no
        /// policy configuration or it has no coverage configuration, or the configuration helper
        /// throws a HelperException. Other exceptions propagate.
        /// </summary>
        private async Task<Coverage> CreateCoverageWithDefaultValues(Policy policy)
        {
            if (!_currentInformationService.HasCurrentInformation())
            {
                return new Coverage();
            }

            var policyConfiguration = _currentInformationService.GetPolicyProductConfiguration();
            if (policyConfiguration == null || policyConfiguration.HasCoverageConfiguration == false)
            {
                return new Coverage();
            }

            var helper = _fendeVanKernel.Get<ICreateCoverageFromConfigurationHelper>();

            try
            {
                return await helper.Create(policy.PolicyId, policyConfiguration.CoverageConfiguration).ConfigureAwait(false);
            }
            catch (HelperException)
            {
            }

            return new Coverage();
        }

        /// <summary>
        /// Builds the coverage from the caller's information, then lets the transaction helper
        /// attach the supplied case transactions and return the coverage to use.
        /// </summary>
        private async Task<Coverage> CreateCoverage(int policyId, CoverageInformation coverageInformation, IFendeVanDbContext dbContext)
        {
            var coverage = new Coverage
            {
                PolicyId = policyId,
                ParentCoverageId = coverageInformation.ParentCoverageId,
                ProductCode = coverageInformation.CoverageProductCode,
                CoverageType = coverageInformation.CoverageType,
                ShortName = coverageInformation.ShortName,
                CoverageLivesType = coverageInformation.CoverageLivesType,
                CostOfInsuranceType = coverageInformation.CostOfInsuranceType
            };
            Coverage newCoverage;
            try
            {
                newCoverage = await _fendeVanKernel.Get<ICreateTransactionsAddToCoverageHelper>().Create(coverageInformation.CaseTransactions, coverage)
                                                            .ConfigureAwait(false);
                // When a coverage with the given parent id exists, the new coverage is added to
                // its children so the relationship is saved with it.
                var parentCoverage = await dbContext.Coverages.FirstOrDefaultAsync(p => p.CoverageId == coverageInformation.ParentCoverageId).ConfigureAwait(false);
                if (parentCoverage != null)
                {
                    parentCoverage.ChildCoverages.Add(newCoverage);
                }
            }
            catch (HelperException)
            {
                // On a HelperException from either step above, the coverage built from the
                // information is returned instead of the helper's result.
                newCoverage = coverage;
            }

            return newCoverage;
        }

        /// <summary>
        /// Delegates to the calculation results helper, resolved from the kernel on each call.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return
                await
                    _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext)
                                            .ConfigureAwait(false);
        }
    }
}
