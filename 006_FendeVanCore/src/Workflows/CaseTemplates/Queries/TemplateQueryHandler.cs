/*
 * Answers a TemplateQuery by reading one case template and the policy product codes of the
 * requested portfolio from the FendeVan schema. The handler gets a context from the injected
 * factory and finds a template tied to a policy of that portfolio. It copies that template's texts
 * and visibility into the response, then loads the portfolio to list its policies' product codes.
 */
namespace FendeVan.Core.Workflows.CaseTemplates.Queries
{
    using System.Linq;
    using System.Threading.Tasks;
    using FendeVan.Core.Models.DatabaseContexts;
    using ShortBus;
    using Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Infrastructure.Interceptors;
    using FendeVan.Core.Models.Constants;
    using System.Data.Entity;

    [Bind]
    public class TemplateQueryHandler : IAsyncRequestHandler<TemplateQuery, TemplateQueryResponse>
    {
        #region members

        private readonly IFendeVanDbContextFactory _dbContextFactory;

        #endregion

        #region constructors

        public TemplateQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }


        #endregion

        [Logging]
        public virtual async Task<TemplateQueryResponse> HandleAsync(TemplateQuery query)
        {
            var response=new TemplateQueryResponse();
            var dbContext = _dbContextFactory.Get(SchemaName.FendeVan);
            // Templates are matched on the PolicyId of a policy of the requested portfolio, and the
            // first match wins if several share it.
            var policyIds = dbContext.Policies.Where(c => c.PortfolioId == query.PortfolioId).Select(c => c.PolicyId);
            // Include loads TemplateContents in the same round trip, so the FirstOrDefault calls
            // below read an in-memory collection.
            var entity = await dbContext.Templates
                .Include(p => p.TemplateContents)
                .FirstOrDefaultAsync(p => policyIds.Contains(p.PolicyId));
            // All three texts come from the first TemplateContents row; any further content rows
            // are ignored.
            response.TemplateLongDescription = entity.TemplateContents.FirstOrDefault().LongDescription;
            response.TemplateShortDescription = entity.TemplateContents.FirstOrDefault().ShortDescription;
            response.TemplateName = entity.TemplateContents.FirstOrDefault().TemplateName;
            response.Visibility = entity.Visibility;
            // Echoed from the request rather than read from the template.
            response.PortfolioId = query.PortfolioId;
            var portfolioEntity =
                await dbContext.Portfolios.FirstOrDefaultAsync(c => c.PortfolioId == query.PortfolioId);
            response.PolicyProductCodes = portfolioEntity.Policies.Select(c => c.PolicyProductCode).ToList();
            return response;
        }
    }
}
