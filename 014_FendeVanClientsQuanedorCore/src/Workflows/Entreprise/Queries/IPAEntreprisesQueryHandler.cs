/*
 * Reads, from the common schema context, all IPAEntreprise rows whose IPA_PolicyId equals the
 * query's PoliceId. It returns them in an IPAEntreprisesQueryResponse. The filter runs in the
 * database through EF's ToListAsync, and nothing is changed or published.
 */
using System.Data.Entity;
using System.Linq;
using ShortBus;
using System.Threading.Tasks;

using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Queries;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Queries
{
    public class IPAEntreprisesQueryHandler : IAsyncRequestHandler<IPAEntreprisesQuery, IPAEntreprisesQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;

        public IPAEntreprisesQueryHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        [Logging]
        public async Task<IPAEntreprisesQueryResponse> HandleAsync(IPAEntreprisesQuery command)
        {
            var commandResponse = new IPAEntreprisesQueryResponse();
            // An `as` cast, so a context of another type yields null and the next line throws
            // NullReferenceException.
            var dbContext = _dbContextFactory.Get(SchemaName.Common) as IPAFendeVanDbContext;

            // Replaces the response's initial empty list. When no row matches, ToListAsync still
            // returns an empty list, so callers get no null here.
            commandResponse.IPAEntreprises = await dbContext.IPAEntreprise.Where(x => x.IPA_PolicyId == command.PoliceId).ToListAsync();

            return commandResponse;
        }
    }
}
