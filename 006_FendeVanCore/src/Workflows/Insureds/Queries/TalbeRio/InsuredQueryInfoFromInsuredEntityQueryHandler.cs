/*
 * Builds one InsuredQueryInfo per insured entity, in the handler bound under "TalbeRio". Shared
 * lookups are fetched once up front: permanent ratings, plus two product lists, one for smokers
 * and one for non-smokers, both filtered only by the query's policy product code. Annuity details
 * come from the first insured's first annuity link and are copied onto every insured. If there are
 * no insureds or that link is missing, an empty list is returned. Each insured is then mapped,
 * including an age-based juvenile check against the policy's issue state, and given the product
 * list that matches its tobacco use.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Limitation;
using FendeVan.Core.Models;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Queries;
using FendeVan.Core.Workflows.Policies.Queries;
using ShortBus;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Insureds.Queries.TalbeRio
{
    [Bind("TalbeRio")]
    public class InsuredQueryInfoFromInsuredEntityQueryHandler : IAsyncRequestHandler<InsuredQueryInfoFromInsuredEntityQuery, InsuredQueryInfoFromInsuredEntityQueryResponse>
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IMediator _mediator;
        private readonly ILimitatorFactory _limitatorFactory;

        public InsuredQueryInfoFromInsuredEntityQueryHandler(ICurrentInformationService currentInformationService, ILimitatorFactory limitatorFactory, IMediator mediator)
        {
            _currentInformationService = currentInformationService;
            _mediator = mediator;
            _limitatorFactory = limitatorFactory;
        }

        public async Task<InsuredQueryInfoFromInsuredEntityQueryResponse> HandleAsync(InsuredQueryInfoFromInsuredEntityQuery query)
        {

            // The list starts empty, so the early return below still hands back a non-null
            // InsuredQueryInfoList.
            var result = new InsuredQueryInfoFromInsuredEntityQueryResponse
            {
                InsuredQueryInfoList = new List<InsuredQueryInfo>()
            };

            // These three requests run before the annuity check, so they are issued even when the
            // result ends up empty.
            var permanentRatingsQueryResponse = await _mediator.RequestAsync(new PermanentRatingsQuery { });

            var smokerUnderwritingClassProductsQueryResponse = await _mediator.RequestAsync(
                new AllUnderwritingClassProductsQuery
                {
                    PolicyProductCode = query.PolicyProductCode,
                    Smoker = true
                }
                );

             var noneSmokerUnderwritingClassProductsQueryResponse = await _mediator.RequestAsync(
                new AllUnderwritingClassProductsQuery
                {
                    PolicyProductCode = query.PolicyProductCode,
                    Smoker = false
                }
                );

             var annuityEntity = GetAnnuityEntity(query.Insureds); 
             if (annuityEntity == null)
             {
                 return result;
             }

             foreach (var insuredEntity in query.Insureds)
             {
                var insuredQueryInfo = await MapInsuredQueryInformation(insuredEntity, annuityEntity);

                // TobaccoUse picks the list: true takes the smoker products and false the
                // non-smoker ones. Every insured in the same group receives a reference to the
                // same list object.
                insuredQueryInfo.UnderwritingClassProducts = insuredEntity.TobaccoUse ? smokerUnderwritingClassProductsQueryResponse.Data.UnderwritingClassProducts : noneSmokerUnderwritingClassProductsQueryResponse.Data.UnderwritingClassProducts;
                insuredQueryInfo.PermanentRatings = permanentRatingsQueryResponse.Data.PermanentRatings;

                result.InsuredQueryInfoList.Add(insuredQueryInfo);
            }
            
            return result;
        }

         
        private async Task<InsuredQueryInfo> MapInsuredQueryInformation(Insured insuredEntity, Annuity annuityEntity)
        {
            // Age is computed with the current service's age calculation method. The same value
            // fills Age and drives the juvenile test.
            var age = insuredEntity.CalculatedAge(_currentInformationService.GetAgeCalculationMethod());                        

            var insuredQueryInfo = new InsuredQueryInfo
            {
                InsuredId = insuredEntity.InsuredId,
                FirstName = insuredEntity.Participant.FirstName,
                LastName = insuredEntity.Participant.LastName,                                                            
                Age = age,
                BasedOnSpouseAge = insuredEntity.BasedOnSpouseAge,
                BirthDate = insuredEntity.Participant.DateOfBirth,
                Smoker = insuredEntity.TobaccoUse,
                Gender = insuredEntity.Participant.Gender,
                UwClass = insuredEntity.UwClass,
                IncludeRiskRatings = insuredEntity.InsuredHasRating,
                TemporaryRatingYears = insuredEntity.TempFlatExtraDuration,
                TemporaryRatingAmount = insuredEntity.TempFlatExtra,
                PermanentRatingAmount = insuredEntity.PermFlatExtra,
                PermanentRatingPourc =  insuredEntity.PermTableRating,
                InsuredType = insuredEntity.InsuredType,
                UnderwritingRiskClass = insuredEntity.GetUnderwritingRiskClass(),
                IsJuvenile = await IsJuvenile(insuredEntity.PolicyId, age),
                PlanType = annuityEntity.PlanType,
                AnnuityLivesType = annuityEntity.AnnuityLivesType
            };

            return insuredQueryInfo;
        }

        /// <summary>
        /// Only the first insured's first annuity link is read; later insureds are not consulted.
        /// Null means either the list was empty or that insured has no annuity link.
        /// </summary>
        private Annuity GetAnnuityEntity(IList<Insured> insuredList)
        {
            if (!insuredList.Any())
            {
                return null;
            }
            var firstInsured = insuredList.First();
            var insuredAnnuity = firstInsured.InsuredAnnuities.FirstOrDefault();
            if (insuredAnnuity == null)
            {
                return null;
            }
            return insuredAnnuity.Annuity;
        }

        /// <summary>
        /// Gets the juvenile maximum age for the policy's issue state from the limitator for the
        /// current policy product. The bound is inclusive: with a maximum of 17, an age of 17 is
        /// juvenile and 18 is not.
        /// </summary>
        private async Task<bool> IsJuvenile(int policyId, int age)
        {
            var policyProductLimitator = _limitatorFactory.GetLimitator(_currentInformationService.GetPolicyProduct());
            var policyInformation = await _mediator.RequestThrowAsync(new PolicyQuery { PolicyId = policyId });
            var juvenileMaxAge = policyProductLimitator.GetJuvenileMaxAge(policyInformation.IssueStateCode);
            return age <= juvenileMaxAge;
        }
    }
}
