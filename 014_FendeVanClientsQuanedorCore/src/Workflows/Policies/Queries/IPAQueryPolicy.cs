/*
 * Reads an IPAPolicyEx policy by id in two shapes. IPAPolicyExMinQueryHandler loads only the
 * policy row and copies three flags and the province. IPAPolicyExQueryHandler answers the full
 * query in two ways. Asynchronously, it loads the policy with its IPA_PersonnesMorales collection
 * and copies fields by hand. Synchronously, it loads through the base Policies set and maps with
 * AutoMapper. When no policy matches the id, each path returns a fresh response holding a
 * PolicyEntityNotFound error message and nothing else.
 */
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Policies.Queries;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using MessageSeverity = FendeVan.Core.Models.Messages.MessageSeverity;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Policies.Queries
{
    #region Query

    public class IPAPolicyExMinQuery : IAsyncRequest<IPAPolicyExMinQueryResponse>
    {
        public int PolicyId { get; set; }
    }

    /// <summary>
    /// Implementing both the async and the sync request interfaces lets the one handler class below
    /// serve this query either way.
    /// </summary>
    public class IPAPolicyExQuery : IAsyncRequest<IPAPolicyExQueryResponse>, IRequest<IPAPolicyExQueryResponse>
    {
        public int PolicyId { get; set; }
    }

    #endregion

    #region Query handler

    public class IPAPolicyExMinQueryHandler : IAsyncRequestHandler<IPAPolicyExMinQuery, IPAPolicyExMinQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService _currentInformationService;

        public IPAPolicyExMinQueryHandler(IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator, ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<IPAPolicyExMinQueryResponse> HandleAsync(IPAPolicyExMinQuery query)
        {
            // The context is disposed when the using block ends, after the entity has been read
            // and its values copied into the response.
            using (var contexteBD = _dbContextFactory.Get() as IPAFendeVanDbContext)
            {
                // With proxies and lazy loading off, the entity is a plain object, and navigation
                // properties are loaded only when the query includes them.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var queryResponse = new IPAPolicyExMinQueryResponse();

                // AsNoTracking fits a read-only result, and FirstOrDefaultAsync yields null
                // instead of throwing when the id is absent.
                IPAPolicyEx policyEntity = await contexteBD.IPAPolicyEx.AsNoTracking()
                                                                .Where(p => p.PolicyId == query.PolicyId)
                                                                .FirstOrDefaultAsync();
                if (policyEntity == null)
                {
                    queryResponse.Messages.Add(new Message("ErrorOnCaseQueryAsync", MessageSeverity.Error, "PolicyEntityNotFound"));
                    return queryResponse;
                }

                queryResponse.EstCotationSpeciale = policyEntity.EstCotationSpeciale;
                // The stored integer is cast straight to ProvinceAcordCode, so a stored 2 becomes
                // the enum value 2.
                queryResponse.Province = (ProvinceAcordCode)policyEntity.IPA_CodeProvince;
                queryResponse.EstObsolete = policyEntity.EstObsolete;
                queryResponse.IdParcours = policyEntity.IdParcours;

                return queryResponse;
            }
        }
    }

    public class IPAPolicyExQueryHandler : IAsyncRequestHandler<IPAPolicyExQuery, IPAPolicyExQueryResponse>, IRequestHandler<IPAPolicyExQuery, IPAPolicyExQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService _currentInformationService;

        public IPAPolicyExQueryHandler(IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator, ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }


        [Logging]
        public virtual async Task<IPAPolicyExQueryResponse> HandleAsync(IPAPolicyExQuery query)
        {
            // The same read-only setup as the minimal query applies: no proxies, no lazy loading,
            // and disposal at the end of the block.
            using (var contexteBD = _dbContextFactory.Get() as IPAFendeVanDbContext)
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var queryResponse = new IPAPolicyExQueryResponse();

                var policyEntity = await contexteBD.IPAPolicyEx.AsNoTracking()
                                                                .Where(p => p.PolicyId == query.PolicyId)
                                                                .Include(i => i.IPA_PersonnesMorales)
                                                                .FirstOrDefaultAsync();

                if (policyEntity == null)
                {
                    queryResponse.Messages.Add(new Message("ErrorOnCaseQueryAsync", MessageSeverity.Error, "PolicyEntityNotFound"));
                    return queryResponse;
                }

                queryResponse.PolicyId = policyEntity.PolicyId;
                queryResponse.PortfolioId = policyEntity.PortfolioId;
                queryResponse.EstCotationSpeciale = policyEntity.EstCotationSpeciale;
                queryResponse.PolicyProductCode = policyEntity.PolicyProductCode;
                queryResponse.Province = (ProvinceAcordCode)policyEntity.IPA_CodeProvince;
                // ToList copies the loaded companies into a new list held by the response.
                queryResponse.Entreprises = policyEntity.IPA_PersonnesMorales.ToList();
                queryResponse.EstObsolete = policyEntity.EstObsolete;

                return queryResponse;
            }
        }

        [Logging]
        public IPAPolicyExQueryResponse Handle(IPAPolicyExQuery query)
        {
            // This path reads through the base context and its Policies set, so the entity comes
            // back as a base policy and is cast to IPAPolicyEx below; that cast throws for a
            // policy of any other type.
            IFendeVanDbContext contexteDeBD = _dbContextFactory.Get();
            ISnapshotDbContext contexteDeSnapshot = _dbContextFactory.Get<ISnapshotDbContext>();
            var _queryResponse = new IPAPolicyExQueryResponse();

            // Including Portfolio.Agent loads the portfolio and its agent in the same query, so
            // both are already present when the entity is mapped.
            var _entityData = contexteDeBD.Policies.Where(p => p.PolicyId == query.PolicyId).
                                                    Include(p => p.Portfolio.Agent)
                                                   .FirstOrDefault();

            if (_entityData == null)
            {
                // The error key ErrorOnCaseQuery differs from the async path's
                // ErrorOnCaseQueryAsync, which tells the two paths apart in the messages.
                _queryResponse.Messages.Add(new Message("ErrorOnCaseQuery", MessageSeverity.Error, "PolicyEntityNotFound"));
                return _queryResponse;
            }
            else
            {
                // The static Mapper applies whatever map is configured from IPAPolicyEx to
                // IPAPolicyExQueryResponse, and its result replaces the empty response created
                // above.
                _queryResponse = Mapper.Map<IPAPolicyEx, IPAPolicyExQueryResponse>((IPAPolicyEx)_entityData);
                return _queryResponse;
            }


        }
    }



    #endregion
}
