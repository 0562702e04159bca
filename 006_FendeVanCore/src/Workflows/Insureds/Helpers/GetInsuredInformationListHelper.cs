/*
 * Builds InsuredInformation records for a list of insured entities. Each entity is mapped by the
 * insureds mapper, then given a juvenile flag, underwriting class products, base-coverage
 * permanent ratings and metadata, and is finally passed to an optional post-processing helper. The
 * policy product code, the issue state and the juvenile maximum age are worked out once per call
 * and applied to every insured in the list. Results keep the input order, with one entry per
 * insured.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Limitation;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Mappers;
using FendeVan.Core.Workflows.Insureds.Queries.Helpers;
using FendeVan.Core.Workflows.Metadata.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Insureds.Helpers
{
    [Bind]
    public class GetInsuredInformationListHelper : IGetInsuredInformationListHelper
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IGetUnderwritingClassProductsHelper _getUnderwritingClassProductsHelper;
        private readonly ILimitatorFactory _limitatorFactory;
        private readonly IInsuredsMapper _insuredsMapper;

        public GetInsuredInformationListHelper(IFendeVanKernel fendeVanKernel,
                                               ICurrentInformationService currentInformationService,
                                               IGetUnderwritingClassProductsHelper getUnderwritingClassProductsHelper,
                                               ILimitatorFactory limitatorFactory,
                                               IInsuredsMapper insuredsMapper)
        {
            _fendeVanKernel = fendeVanKernel;
            _currentInformationService = currentInformationService;
            _getUnderwritingClassProductsHelper = getUnderwritingClassProductsHelper;
            _limitatorFactory = limitatorFactory;
            _insuredsMapper = insuredsMapper;
        }

        [Logging]
        public async Task<List<InsuredInformation>> GetInsuredInformationList(List<Insured> insureds,
                                                                              IFendeVanDbContext dbContext)
        {
            // An empty input returns this empty list, never null.
            var insuredInformationList = new List<InsuredInformation>();

            // This guard must stay ahead of First() below, which would throw on an empty list; a
            // null list throws here from Any().
            if (!insureds.Any())
            {
                return insuredInformationList;
            }

            // Both helpers are resolved from the kernel on each call; the post-processing helper
            // comes from TryGet and may be null, and the null-conditional call in the loop then
            // skips it.
            var retrievePermanentRatingsIfApplicable = _fendeVanKernel.Get<IGetPermanentRatingsHelper>();
            var postInsuredInformationFromInsuredEntityQueryHelper =
                _fendeVanKernel.TryGet<IPostInsuredInformationFromInsuredEntityQueryHelper>();

            // Only the first insured's policy is read, so every insured in the list is handled
            // under that product code and issue state.
            var policyProductCode = insureds.First().Policy.PolicyProductCode;
            var stateCode = insureds.First().Policy.IssueStateCode;

            // The limitator is chosen from the service's current policy product, not from
            // policyProductCode above. The juvenile age limit is fetched once for the issue state.
            var limitator = _limitatorFactory.GetLimitator(_currentInformationService.GetPolicyProduct());
            var juvenileMaxAge = limitator.GetJuvenileMaxAge(stateCode);

            foreach (var insured in insureds)
            {
                // The mapper ignores IsJuvenile, UnderwritingClassProducts, PermanentRatings and
                // Metadata, so the next steps fill them in.
                var insuredInformation = await _insuredsMapper.Map<InsuredInformation>(insured);
                // A missing age becomes 0 through GetValueOrDefault, which counts as juvenile
                // whenever juvenileMaxAge is 0 or more.
                insuredInformation.IsJuvenile = IsJuvenile(insuredInformation.Age.GetValueOrDefault(), juvenileMaxAge);
                insuredInformation.UnderwritingClassProducts =
                    await _getUnderwritingClassProductsHelper.GetUnderwritingClassProducts(policyProductCode,
                            insured.TobaccoUse);
                // Ratings are looked up by insured id alone, always for the base coverage product
                // code.
                insuredInformation.PermanentRatings =
                    await
                        retrievePermanentRatingsIfApplicable.GetPermanentRatingsAsync(new PermanentRatingsInformation
                        {
                            InsuredId = insured.InsuredId
                        }, CoverageProductCode.Base);

                // The caller's context is passed through, so metadata is read in the same unit of
                // work as the insured.
                insuredInformation.Metadata = insured.GetMetadata(insured.InsuredId, dbContext);

                // This runs after every other field is set, so the helper sees the fully built
                // record and may change it before it is added.
                postInsuredInformationFromInsuredEntityQueryHelper?.Execute(insured, insuredInformation);

                insuredInformationList.Add(insuredInformation);
            }

            return insuredInformationList;
        }

        /// <summary>
        /// The bound is inclusive: with juvenileMaxAge 17, age 17 is juvenile and age 18 is not.
        /// </summary>
        private bool IsJuvenile(int age, int juvenileMaxAge)
        {
            return age <= juvenileMaxAge;
        }
    }
}
