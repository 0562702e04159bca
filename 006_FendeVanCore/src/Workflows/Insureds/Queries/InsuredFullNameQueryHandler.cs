/*
 * Looks up the first and last name of one insured's participant by insured ID. The same projection
 * is offered both asynchronously and synchronously, so either the async or the blocking request
 * interface can resolve it. Each call gets its own context from the factory and reads only the two
 * name columns.
 */
using System.Data.Entity;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    [Bind]
    public class InsuredFullNameQueryHandler : IAsyncRequestHandler<InsuredFullNameQuery, InsuredFullNameQueryResponse>, IRequestHandler<InsuredFullNameQuery, InsuredFullNameQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public InsuredFullNameQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<InsuredFullNameQueryResponse> HandleAsync(InsuredFullNameQuery query)
        {
            // FirstAsync throws InvalidOperationException when no insured has the given ID, so a
            // missing ID surfaces as an exception rather than as a null response.
            var response = await _dbContextFactory.Get()
                                                  .Insureds
                                                  .Where(i => i.InsuredId == query.InsuredId)
                                                  .Select(insured => new InsuredFullNameQueryResponse
                                                  {
                                                      FirstName = insured.Participant.FirstName,
                                                      LastName = insured.Participant.LastName,
                                                  })
                                                  .FirstAsync();

            return response;
        }

        /// <summary>
        /// Mirrors HandleAsync with a blocking First, which throws in the same way when the ID is
        /// not found.
        /// </summary>
        [Logging]
        public virtual InsuredFullNameQueryResponse Handle(InsuredFullNameQuery query) =>
            _dbContextFactory.Get()
                             .Insureds
                             .Where(i => i.InsuredId == query.InsuredId)
                             .Select(insured => new InsuredFullNameQueryResponse
                             {
                                 FirstName = insured.Participant.FirstName,
                                 LastName = insured.Participant.LastName,
                             }).First();
    }
}
