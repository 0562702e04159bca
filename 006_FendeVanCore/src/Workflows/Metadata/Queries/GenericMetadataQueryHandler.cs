/*
 * Loads every metadata row that matches an entity id and an entity type, rejecting incomplete
 * requests before touching the database.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Metadata.Queries
{
    [Bind]
    public class GenericMetadataQueryHandler : IAsyncRequestHandler<GenericMetadataQuery, GenericMetadataQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public GenericMetadataQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<GenericMetadataQueryResponse> HandleAsync(GenericMetadataQuery request)
        {
            // An id of 0 or a blank type throws ArgumentException before any query runs. For
            // example, EntityId 5 with EntityType " " is rejected.
            if (request.EntityId == 0 || String.IsNullOrWhiteSpace(request.EntityType))
            {
                throw new ArgumentException();
            }

            // The filter runs in the database. When no rows match, the result is an empty list,
            // not null.
            var metadata = await _dbContextFactory.Get().Metadata.Where(x => x.EntityId == request.EntityId && x.EntityType == request.EntityType).ToListAsync();

            return new GenericMetadataQueryResponse
            {
                Metadata = metadata
            };
        }
    }
}
