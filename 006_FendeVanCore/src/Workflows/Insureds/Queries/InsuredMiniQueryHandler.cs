/*
 * Looks up one insured by id in the common schema and returns only its id and its participant's
 * first and last name. The async and sync handlers run the same projection. Both are virtual and
 * carry the Logging attribute.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Common;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class InsuredMiniQueryHandler : IAsyncRequestHandler<InsuredMiniQuery, InsuredMiniQueryResponse>, IRequestHandler<InsuredMiniQuery, InsuredMiniQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public InsuredMiniQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<InsuredMiniQueryResponse> HandleAsync(InsuredMiniQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            // The projection runs in the database, so only the selected values are fetched.
            // FirstAsync throws when no insured has the requested id; it does not return null.
            var response = new InsuredMiniQueryResponse
            {
                Insured = await dbContext.Insureds.Where(i => i.InsuredId == query.InsuredId).Select(insured => new InsuredMiniInformation
                {
                    InsuredId = insured.InsuredId,
                    FirstName = insured.Participant.FirstName,
                    LastName = insured.Participant.LastName,
                }).FirstAsync()
            };

            return response;
        }

        [Logging]
        public virtual InsuredMiniQueryResponse Handle(InsuredMiniQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            // This is the same query as HandleAsync but it blocks. Changing the projection in one
            // method without changing the other makes the two paths return different data.
            var response = new InsuredMiniQueryResponse()
            {
                Insured = dbContext.Insureds.Where(i => i.InsuredId == query.InsuredId).Select(insured => new InsuredMiniInformation
                {
                    InsuredId = insured.InsuredId,
                    FirstName = insured.Participant.FirstName,
                    LastName = insured.Participant.LastName,
                }).First()
            };

            return response;
        }
    }
}
