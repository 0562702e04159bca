/*
 * Defines a request for one insured's full details, plus a response type that adds owner and
 * participant data to the shared insured information. The handler loads the insured together with
 * its policy and participant. It sends that entity through the mediator to build the
 * product-specific insured information, then copies the result into the extended type. When no
 * insured matches or the mediator reports an error, the handler returns a response whose Insured
 * is left unset.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Queries;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Queries
{
    public class InsuredQuery : IAsyncRequest<InsuredQueryResponse>
    {
        public int InsuredId { get; set; }
    }

    /// <summary>
    /// Adds IsOwner and ParticipantId, which the mapper reads from the entity rather than from the
    /// mediator's result.
    /// </summary>
    public class InsuredQueryInfo : InsuredInformation
    {
        public bool? IsOwner { get; set; }
        public int ParticipantId { get; set; }
    }

    public class InsuredQueryHandler : IAsyncRequestHandler<InsuredQuery, InsuredQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;

        public InsuredQueryHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<InsuredQueryResponse> HandleAsync(InsuredQuery query)
        {
            var insuredQueryResponse = new InsuredQueryResponse();

            var dbContext = _dbContextFactory.Get(SchemaName.SimulationSqs);
            // Policy is included because its PolicyProductCode is passed to the mediator.
            // Participant is included along with it.
            Insured insuredEntity = await dbContext.Insureds
                .Where(i => i.InsuredId == query.InsuredId)
                .Include(i => i.Policy)
                .Include(i => i.Participant)
                .FirstOrDefaultAsync();

            // A missing insured is not an error here: the caller receives a response with no
            // Insured set.
            if (insuredEntity == null)
            {
                return insuredQueryResponse;
            }

            // Sends a one-element list, so the reply's InsuredQueryInfoList is expected to hold
            // this single insured.
            var insuredQueryInfoFromInsuredEntityQueryResponse = await _mediator.RequestAsync(
                 new FendeVan.Core.Workflows.Insureds.Queries.InsuredQueryInfoFromInsuredEntityQuery
                 {
                     PolicyProductCode = insuredEntity.Policy.PolicyProductCode,
                     Insureds = new System.Collections.Generic.List<Insured> { insuredEntity },
                 });

            // On a query error, any error detail from the mediator's reply is not copied into the
            // response, so the caller gets the same empty response as for a missing insured.
            if (insuredQueryInfoFromInsuredEntityQueryResponse.HasQueryError())
            {
                return insuredQueryResponse;
            }

            // First throws if the mediator returns an empty list without flagging an error.
            insuredQueryResponse.Insured = MapInsuredQueryInfoToInsuredQueryResponse(insuredQueryInfoFromInsuredEntityQueryResponse.Data.InsuredQueryInfoList.First(), insuredEntity);

            return insuredQueryResponse;
        }

        /// <summary>
        /// When source is null, the method returns an object with default values and leaves IsOwner
        /// and ParticipantId unset as well.
        /// </summary>
        private InsuredQueryInfo MapInsuredQueryInfoToInsuredQueryResponse(FendeVan.Core.Workflows.Insureds.Queries.InsuredQueryInfo source, Insured sourceEntity)
        {
            var destination = new InsuredQueryInfo();

            if(source != null)
            {
                destination.Age = source.Age;
                destination.BasedOnSpouseAge = source.BasedOnSpouseAge;
                destination.BirthDate = source.BirthDate;
                destination.FirstName = source.FirstName;
                destination.Gender = source.Gender;
                destination.InsuredId = source.InsuredId;
                destination.InsuredType = source.InsuredType;
                destination.IsJuvenile = source.IsJuvenile;
                destination.IsOwner = sourceEntity.IsOwner;
                destination.LastName = source.LastName;
                destination.ParticipantId = sourceEntity.ParticipantId;
                destination.Smoker = source.Smoker;
                destination.UnderwritingClassProductInfo = source.UnderwritingClassProductInfo;
                destination.UnderwritingRiskClass = source.UnderwritingRiskClass;
            }

            return destination;
        }
    }
}
