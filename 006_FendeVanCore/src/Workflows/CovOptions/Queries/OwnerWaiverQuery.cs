/*
 * Builds the owner waiver picture for a policy. If the policy does not exist, it returns an empty
 * response. Otherwise it asks the coverage product manager for the available waiver specified
 * premium products; when one exists, it marks the waiver applicable and records the product's
 * option codes as the offered types. If the policy already has a waiver coverage, that coverage's
 * first insured and its child option coverage supply the coverage id, insured details, smoker flag
 * and selected type. An optionally bound post-query helper may then adjust the result before it is
 * returned.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.CovOptions.Common;
using FendeVan.Core.Workflows.CovOptions.Helpers;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    public class OwnerWaiverQuery: IAsyncRequest<OwnerWaiverQueryResponse>
    {
        public int PolicyId { get; set; }
    }

    [Bind]
    public class OwnerWaiverQueryHandler : IAsyncRequestHandler<OwnerWaiverQuery, OwnerWaiverQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Used at call time to look up the optional post-query helper, so that helper need not be
        /// bound for this handler to resolve.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly ICoverageProductManager _coverageProductManager;

        public OwnerWaiverQueryHandler(IFendeVanDbContextFactory dbContextFactory,
             IFendeVanKernel fendeVanKernel,
             ICurrentInformationService currentInformationService,
             ICoverageProductManager coverageProductManager)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
            _currentInformationService = currentInformationService;
            _coverageProductManager = coverageProductManager;
        }

        public async Task<OwnerWaiverQueryResponse> HandleAsync(OwnerWaiverQuery query)
        {
            // One context from the factory serves every database read in this call.
            var dbContext = _dbContextFactory.Get();
            // A missing policy yields a response whose OwnerWaiver is null rather than an error,
            // and the post-query helper is not run.
            if (!await dbContext.Policies.AnyAsync(x => x.PolicyId == query.PolicyId))
            {
                return new OwnerWaiverQueryResponse();
            }

            // Only the first available product is used. If the manager returns none, IsApplicable
            // stays false and OwnerWaiverTypes stays empty.
            var ownerWaiverCoverageProducts = await _coverageProductManager.AllAvailableCoverageProductsFilteredByConflictingObjectAsync(query.PolicyId,  CoverageProductCode.WaiverSpecifiedPremium);
            var ownerWaiverCoverageProduct = ownerWaiverCoverageProducts.FirstOrDefault();

            // OwnerWaiverTypes starts as an empty list, so it is never null in the response, even
            // when no waiver applies.
            var ownerWaiver = new OwnerWaiverInformation
            {
                OwnerWaiverTypes = new List<CoverageProductCode>(),
            };

            if (ownerWaiverCoverageProduct != null)
            {
                ownerWaiver.IsApplicable = true;
                // The identifier is set only when a product is available, so a non-applicable
                // waiver leaves CoverageUniqueIdentifier null.
                ownerWaiver.CoverageUniqueIdentifier = ownerWaiverCoverageProduct.CoverageProductIdentifier();

                // Looks up a waiver coverage already on the policy. When none exists, only the
                // offered types are filled, and CoverageId, InsuredInformation and IsSmoker keep
                // their defaults (0, null, null).
                var ownerWaiverCoverageEntity = await dbContext.Coverages.FirstOrDefaultAsync(x => x.PolicyId == query.PolicyId && x.CoverageType == CoverageType.Coverage && x.ProductCode == CoverageProductCode.WaiverSpecifiedPremium);
                if (ownerWaiverCoverageEntity != null)
                {
                    // The insured comes from the coverage's first insured link. First throws if
                    // the coverage has no insured link.
                    var ownerWaiverInsured = ownerWaiverCoverageEntity.InsuredCoverages.First().Insured;
                    // The selected waiver type is read from the child coverage. FirstAsync throws
                    // if the waiver coverage has no child coverage.
                    var coverageOwnerWaiverOptionCoverageEntity = await dbContext.Coverages.FirstAsync(c => c.ParentCoverageId == ownerWaiverCoverageEntity.CoverageId);

                    ownerWaiver.CoverageId = ownerWaiverCoverageEntity.CoverageId;
                    // Age uses the age calculation method from the current information service, so
                    // the value follows that setting rather than a fixed rule.
                    ownerWaiver.InsuredInformation = new InsuredInformation
                    {
                        InsuredId = ownerWaiverInsured.InsuredId,
                        FirstName = ownerWaiverInsured.Participant.FirstName,
                        LastName = ownerWaiverInsured.Participant.LastName,
                        Age = ownerWaiverInsured.RetainedAge(_currentInformationService.GetAgeCalculationMethod()),
                        BirthDate = ownerWaiverInsured.Participant.DateOfBirth,
                        Gender = ownerWaiverInsured.Participant.Gender
                    };
                    ownerWaiver.IsSmoker = ownerWaiverInsured.TobaccoUse;
                    ownerWaiver.OwnerWaiverType = coverageOwnerWaiverOptionCoverageEntity.ProductCode;
                }

                // The offered types come from the available product's cov option list and are
                // filled whether or not a waiver coverage exists yet.
                ownerWaiver.OwnerWaiverTypes.AddRange(ownerWaiverCoverageProduct.CovOptionProductList.Select(x => x.ProductCode).ToList());
            }

            // TryGet returns null when no helper is bound, so this post step is optional. It runs
            // after every field is set, including for a policy where no waiver applies.
            var helper = _fendeVanKernel.TryGet<IPostOwnerWaiverQueryHelper>();
            if (helper != null)
            {
                await helper.Execute(ownerWaiver);
            }

            return new OwnerWaiverQueryResponse
            {
                OwnerWaiver = ownerWaiver
            };
        }
    }
}
