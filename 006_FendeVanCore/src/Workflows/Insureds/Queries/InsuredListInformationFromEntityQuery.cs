/*
 * Turns a list of insured entities into InsuredQueryInfo records. The handler first requests the
 * permanent ratings and the smoker and non-smoker underwriting class product lists for the query's
 * policy product. It then maps each insured, attaching the product list that matches its tobacco
 * use and the shared ratings. Mapping computes the age with the current age calculation method.
 * Juvenile status comes from comparing that age with the limitator's juvenile maximum age for the
 * policy's issue state.
 */
using FendeVan.Core.Engines.Limitation;
using FendeVan.Core.Engines.Limitation.Limitators;
using FendeVan.Core.Models;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Queries;
using FendeVan.Core.Workflows.Policies.Queries;
using ShortBus;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class InsuredQueryInfoFromInsuredEntityQuery : IAsyncRequest<InsuredQueryInfoFromInsuredEntityQueryResponse>
    {
        public string PolicyProductCode { get; set; }
        public List<Insured> Insureds { get; set; }
    }

    [Bind]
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
            InsuredQueryInfoFromInsuredEntityQueryResponse response = new InsuredQueryInfoFromInsuredEntityQueryResponse {InsuredQueryInfoList = new List<InsuredQueryInfo>()};

            // These three requests run once per query, not once per insured, and every insured in
            // the loop below receives the data they return.
            var permanentRatingsQueryResponse = await _mediator.RequestAsync(new PermanentRatingsQuery());
            var smokerUnderwritingClassProductsQueryResponse = await _mediator.RequestAsync(new AllUnderwritingClassProductsQuery {PolicyProductCode = query.PolicyProductCode, Smoker = true});
            var noneSmokerUnderwritingClassProductsQueryResponse = await _mediator.RequestAsync(new AllUnderwritingClassProductsQuery{PolicyProductCode = query.PolicyProductCode, Smoker = false});

            // Insureds are mapped one at a time in input order, so the output keeps that order. An
            // empty list gives an empty InsuredQueryInfoList, and a null list throws here.
            foreach (var insuredEntity in query.Insureds)
            {
                InsuredQueryInfo insuredQueryInfo = await MapInsuredQueryInformation(insuredEntity);
                // TobaccoUse true selects the smoker list and false selects the non-smoker list,
                // so each insured gets exactly one of the two.
                insuredQueryInfo.UnderwritingClassProducts = insuredEntity.TobaccoUse ? smokerUnderwritingClassProductsQueryResponse.Data.UnderwritingClassProducts : noneSmokerUnderwritingClassProductsQueryResponse.Data.UnderwritingClassProducts;
                insuredQueryInfo.PermanentRatings = permanentRatingsQueryResponse.Data.PermanentRatings;
                response.InsuredQueryInfoList.Add(insuredQueryInfo);

            }

            return response;
        }


        /// <summary>
        /// Copies the entity's id, type, rating and flat-extra fields, and reads the name, birth
        /// date and gender from Participant, so Participant must be loaded. The age computed here
        /// is used both for Age and for the juvenile check.
        /// </summary>
        private async Task<InsuredQueryInfo> MapInsuredQueryInformation(Insured insuredEntity)
        {
            var age = insuredEntity.CalculatedAge(_currentInformationService.GetAgeCalculationMethod());

            InsuredQueryInfo insuredQueryInfo = new InsuredQueryInfo()
            {
                    InsuredId = insuredEntity.InsuredId,
                    FirstName = insuredEntity.Participant.FirstName,
                    LastName = insuredEntity.Participant.LastName,
                    Age = age,
                    BirthDate = insuredEntity.Participant.DateOfBirth,
                    Smoker = insuredEntity.TobaccoUse,
                    Gender = insuredEntity.Participant.Gender,
                    UwClass = insuredEntity.UwClass,
                    IncludeRiskRatings = insuredEntity.InsuredHasRating,
                    TemporaryRatingYears = insuredEntity.TempFlatExtraDuration,
                    TemporaryRatingAmount = insuredEntity.TempFlatExtra,
                    PermanentRatingAmount = insuredEntity.PermFlatExtra,
                    PermanentRatingPourc = insuredEntity.PermTableRating,
                    InsuredType = insuredEntity.InsuredType,
                    UnderwritingRiskClass = insuredEntity.GetUnderwritingRiskClass(),
                    IsJuvenile = await IsJuvenile(insuredEntity.PolicyId, age)
            };

            return insuredQueryInfo;
        }

        /// <summary>
        /// The limitator is chosen from the current information service's policy product, not from
        /// the query's PolicyProductCode. A PolicyQuery is sent once for every insured mapped.
        /// </summary>
        private async Task<bool> IsJuvenile(int policyId, int age)
        {
            ILimitator policyProductLimitator = _limitatorFactory.GetLimitator(_currentInformationService.GetPolicyProduct());
            var policyInformation = await _mediator.RequestThrowAsync(new PolicyQuery {PolicyId = policyId});

            var juvenileMaxAge = policyProductLimitator.GetJuvenileMaxAge(policyInformation.IssueStateCode);

            // The test is inclusive: with a juvenile maximum age of 17, an age of 17 is juvenile
            // and an age of 18 is not.
            return age <= juvenileMaxAge;
        }

    }

    public class InsuredQueryInfoFromInsuredEntityQueryResponse : QueryResponse
    {
        public List<InsuredQueryInfo> InsuredQueryInfoList { get; set; }
    }
}
