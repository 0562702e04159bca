/*
 * Lists the non-owner insureds of one policy from the common schema as short summaries with the
 * insured id and the participant's first and last name, sorted by ascending insured id.
 */
using System.Collections.Generic;
using System.Data.Entity;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    using ShortBus;

    [Bind]
    public class InsuredsMiniQueryHandler : IAsyncRequestHandler<InsuredsMiniQuery, InsuredsMiniQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public InsuredsMiniQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<InsuredsMiniQueryResponse> HandleAsync(InsuredsMiniQuery query)
        {
            // The list starts empty, so a PolicyId of 0 returns an empty list without querying the
            // database, never null.
            InsuredsMiniQueryResponse queryResponse = new InsuredsMiniQueryResponse
            {
                Insureds = new List<InsuredMiniInformation>()
            };

            if (query.PolicyId != 0)
            {
                var dbContext = _dbContextFactory.Get(SchemaName.Common);

                // IsOwner is nullable, and both null and false count as non-owner, so only rows
                // with IsOwner true are left out. Sorting is applied before projecting to
                // InsuredMiniInformation.
                queryResponse.Insureds =
                    await dbContext.Insureds.Where(i => i.PolicyId == query.PolicyId && (i.IsOwner == null || i.IsOwner == false)).OrderedByInsuredIdAsc()
                                   .Select(insured => new InsuredMiniInformation
                                   {
                                       InsuredId = insured.InsuredId,
                                       FirstName = insured.Participant.FirstName,
                                       LastName = insured.Participant.LastName
                                   }).ToListAsync();
            }

            return queryResponse;
        }
    }
}
