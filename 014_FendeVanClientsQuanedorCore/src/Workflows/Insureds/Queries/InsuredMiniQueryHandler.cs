/*
 * Looks up one insured by id in the SimulationSqs schema and returns a short summary: name, age,
 * gender, birth date, smoker flag and underwriting risk class. The asynchronous and synchronous
 * handlers run the same query and projection. Neither method keeps state between calls beyond the
 * context factory.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Queries;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Queries
{
    public class InsuredMiniQueryHandler : IAsyncRequestHandler<FendeVan.Core.Workflows.Insureds.Queries.InsuredMiniQuery, InsuredMiniQueryResponse>, IRequestHandler<FendeVan.Core.Workflows.Insureds.Queries.InsuredMiniQuery, InsuredMiniQueryResponse>
    {
        /// <summary>
        /// Supplies the database context; each call asks it for the SimulationSqs schema.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public InsuredMiniQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }


        /// <summary>
        /// The projection sits inside the query, so the database builds InsuredMiniInformation
        /// directly and no full Insured entity is loaded. The name, age, gender and birth date come
        /// from the related Participant, and Smoker comes from TobaccoUse. FirstAsync throws
        /// InvalidOperationException when no insured has the id, so a missing id produces an
        /// exception, not an empty response.
        /// </summary>
        [Logging]
        public virtual async Task<InsuredMiniQueryResponse> HandleAsync(FendeVan.Core.Workflows.Insureds.Queries.InsuredMiniQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.SimulationSqs);

            return new InsuredMiniQueryResponse
            {
                Insured = await dbContext.Insureds
                    .Where(i => i.InsuredId == query.InsuredId)
                    .Select(insured => new InsuredMiniInformation
                    {
                        InsuredId = insured.InsuredId,
                        FirstName = insured.Participant.FirstName,
                        LastName = insured.Participant.LastName,
                        Smoker = insured.TobaccoUse,
                        Age = insured.Participant.Age,
                        Gender =  insured.Participant.Gender,
                        BirthDate = insured.Participant.DateOfBirth,
                        UnderwritingRiskClass = insured.UwClass.ToString()
                    })
                    .FirstAsync()
            };
        }

        /// <summary>
        /// Blocking twin of HandleAsync with the same filter and projection. Any change to the
        /// projection must be made in both methods, or the two paths will return different fields.
        /// First likewise throws when the id matches no row.
        /// </summary>
        [Logging]
        public virtual InsuredMiniQueryResponse Handle(FendeVan.Core.Workflows.Insureds.Queries.InsuredMiniQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.SimulationSqs);

            return new InsuredMiniQueryResponse
            {
                Insured = dbContext.Insureds
                    .Where(i => i.InsuredId == query.InsuredId)
                    .Select(insured => new InsuredMiniInformation
                    {
                        InsuredId = insured.InsuredId,
                        FirstName = insured.Participant.FirstName,
                        LastName = insured.Participant.LastName,
                        Smoker = insured.TobaccoUse,
                        Age = insured.Participant.Age,
                        Gender =  insured.Participant.Gender,
                        BirthDate = insured.Participant.DateOfBirth,
                        UnderwritingRiskClass = insured.UwClass.ToString()
                    })
                    .First()
            };
        }
    }
}
