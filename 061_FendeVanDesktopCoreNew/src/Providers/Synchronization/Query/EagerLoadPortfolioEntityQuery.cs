/*
 * Loads one portfolio together with its policies as one object graph. The handler uses the
 * caller's context when one is given, or else gets one from the persistence helper for the
 * requested schema. It loads the portfolio, optionally with its agent, then reads a light
 * projection of each policy. For each policy it asks a product-specific mediator to load the full
 * policy through that same context. The loaded policies replace the portfolio's Policies
 * collection before it is returned.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Persistence.Queries;
using ShortBus;

namespace FendeVan.Desktop.CoreNew.Providers.Synchronization.Query
{

    public class EagerLoadPortfolioEntityQuery : IAsyncRequest<EagerLoadPortfolioEntityQueryResponse>
    {
        //---------------------
        //  Paramètres d'entrée
        //---------------------

        public int PortfolioId { get; set; }

        /// <summary>
        /// Copied onto the context's configuration; when true, the portfolio query also runs
        /// without change tracking.
        /// </summary>
        public bool ProxyCreationEnabled { get; set; }

        //--------------------
        //  Eager loading
        //--------------------

        public bool IncludeAgent { get; set; }
        public bool IncludeDocuments { get; set; }
        public bool IncludePortfolio { get; set; }

        //------------------
        //  Schema override
        //------------------

        public SchemaName SourceSchema { get; set; }

        /// <summary>
        /// When set, it takes precedence over SourceSchema and is passed to every policy query, so
        /// the whole graph is read through one context.
        /// </summary>
        public IFendeVanDbContext SourceDbContext { get; set; }
    }

    public class EagerLoadPortfolioEntityQueryHandler :
        IAsyncRequestHandler<EagerLoadPortfolioEntityQuery, EagerLoadPortfolioEntityQueryResponse>
    {

        private readonly IPersistenceHelper _persistenceHelper;
        private readonly IPolicySpecificMediatorHelper _policySpecificMediatorHelper;

        public EagerLoadPortfolioEntityQueryHandler(
            IPersistenceHelper persistenceHelper,
            IPolicySpecificMediatorHelper policySpecificMediatorHelper)
        {
            _persistenceHelper = persistenceHelper;
            _policySpecificMediatorHelper = policySpecificMediatorHelper;
        }

        public async Task<EagerLoadPortfolioEntityQueryResponse> HandleAsync(EagerLoadPortfolioEntityQuery query)
        {
            var response = new EagerLoadPortfolioEntityQueryResponse();

            //------------------------------------
            //  Création des instances de contexte
            //------------------------------------

            var contexteApplication = query.SourceDbContext ?? _persistenceHelper.GetFendeVanPortfolioDbContext(query.SourceSchema);
            // This changes the setting on the context itself, so a context supplied by the caller
            // keeps the new value after the handler returns.
            contexteApplication.Configuration.ProxyCreationEnabled = query.ProxyCreationEnabled;

            //------------------------
            //  Chargement du Portfolio
            //------------------------

            var queryablePortfolio = (query.ProxyCreationEnabled
                ? contexteApplication.Portfolios.OfType<IPAPortfolioEx>().AsNoTracking()
                : contexteApplication.Portfolios.OfType<IPAPortfolioEx>())
                    .Where(x => x.PortfolioId == query.PortfolioId);

            if (query.IncludeAgent)
                queryablePortfolio = queryablePortfolio.Include(x => x.Agent);

            // Null when no portfolio has this id or the matching one is not an IPAPortfolioEx,
            // since OfType filters out other types.
            var portfolio = await queryablePortfolio.FirstOrDefaultAsync();

            //------------------------
            //  Chargement des Policies
            //------------------------

            var policies = await contexteApplication.Policies
                .Where(p => p.PortfolioId == query.PortfolioId)
                .Select(policy => new
                {
                    PolicyId = policy.PolicyId,
                    PolicyProductCode = policy.PolicyProductCode,
                    PolicyProductGroupCode = policy.PolicyProductGroupCode,
                    PolicyProductType = policy.PolicyProductType
                })
                .ToListAsync();

            // Policies are loaded one at a time, in the order the projection returned them, so the
            // list follows that order.
            var listPolicies = new List<Policy>();

            foreach (var policy in policies)
            {
                // The group code and product code pick the mediator, so each policy is loaded by
                // the handler for its own product.
                var mediatorEntity = _policySpecificMediatorHelper.GetInstance(policy.PolicyProductGroupCode,
                    policy.PolicyProductCode);

                // IncludePortfolio is false because the portfolio is already loaded here and
                // receives its Policies below; documents are included only when the caller asked
                // for them.
                var policyResponse = await mediatorEntity.RequestAsync(new EagerLoadPolicyEntityQuery
                {
                    PolicyId = policy.PolicyId,
                    ProxyCreationEnabled = query.ProxyCreationEnabled,
                    IncludeDocuments = query.IncludeDocuments,
                    IncludePortfolio = false,
                    SourceDbContext = contexteApplication
                });

                listPolicies.Add(policyResponse.Data.Policy);
            }

            portfolio.Policies = listPolicies;
            response.Portfolio = portfolio;

            return response;
        }

    }

    public class EagerLoadPortfolioEntityQueryResponse
    {
        public IPAPortfolioEx Portfolio { get; set; }
    }
}
