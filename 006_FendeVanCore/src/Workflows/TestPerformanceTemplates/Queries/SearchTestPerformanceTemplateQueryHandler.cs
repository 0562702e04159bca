/*
 * Searches case templates visible to the connected agent and returns one page of them plus the
 * total match count. A single query is built from templates that are public or owned by the agent.
 * It is joined to policies on PolicyId and projected into SearchTemplateInfo rows. An optional
 * visibility filter follows. The count is then registered on that unpaged query, after which
 * ordering and paging are applied to form the page. The page runs at ToList and the count when its
 * Value is read.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.CaseTemplates.Queries;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.TestPerformanceTemplates.Queries
{
    [Bind]
    public class SearchTestPerformanceTemplateQueryHandler : IAsyncRequestHandler<SearchTestPerformanceTemplateQuery, SearchQueryResponse<SearchTemplateInfo>>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public SearchTestPerformanceTemplateQueryHandler(
            IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public virtual async Task<SearchQueryResponse<SearchTemplateInfo>> HandleAsync(SearchTestPerformanceTemplateQuery query)
        {
            var dbContext = _dbContextFactory.Get<ICaseTemplateDbContext>();
            // Name and descriptions come from the first TemplateContents row. Owner is "-" for the
            // "Guest" agent code. Otherwise Owner joins the template agent's first name with the
            // portfolio agent's last name and trims the result, so a null first name with last
            // name X gives "X".
            var templates = dbContext.Templates.Include(p => p.TemplateContents)
                .Where(p => p.Visibility == CaseTemplateVisibility.PublicWithPrivatePortfolios || p.AgentId == query.ConnectedAgentId)
                .Join(
                    dbContext.Policies,
                    t => t.PolicyId,
                    p => p.PolicyId,
                    (t, p) => new SearchTemplateInfo()
                    {
                        PortfolioId = p.PortfolioId,
                        TemplateName = t.TemplateContents.FirstOrDefault().TemplateName,
                        CreationDate = p.Portfolio.ModifiedDate,
                        Owner = t.Agent.Code == "Guest" ? "-" : ((t.Agent.FirstName ?? string.Empty) + " " + (p.Portfolio.Agent.LastName ?? string.Empty)).Trim(),
                        PolicyProductCode = p.PolicyProductCode,
                        IsOwner = query.ConnectedAgentId == t.AgentId,
                        LongDescription = t.TemplateContents.FirstOrDefault().LongDescription,
                        ShortDescription = t.TemplateContents.FirstOrDefault().ShortDescription,
                        Visibility = t.Visibility
                    });
          
            // Because the base filter only lets in public templates or the agent's own, the
            // private-only branch returns just the agent's private templates.
            if (query.IsPrivate && !query.IsPublic)
            {
                templates = templates.Where(p => p.Visibility == CaseTemplateVisibility.PrivatePortfolio);
            }
            else if (!query.IsPrivate && query.IsPublic)
            {
                templates = templates.Where(p => p.Visibility == CaseTemplateVisibility.PublicWithPrivatePortfolios);
            }
            
                var response = new SearchQueryResponse<SearchTemplateInfo>();
                // The count is taken before Skip/Take, so it covers every match and not only the
                // returned page.
                var resultsCount = templates.DeferredCount().FutureValue();
            
            // CreationDate is passed as the default sort key, and the other keys are offered to
            // the query's sort settings. PageIndex 2 with ItemsPerPage 20 skips 40 rows and takes
            // 20.
            var results = templates
                .DefaultOrderByIf(query, q => q.CreationDate)
                .OrderByIf(query, q => q.TemplateName)
                .OrderByIf(query, q => q.ShortDescription)
                .OrderByIf(query, q => q.LongDescription)
                .OrderByIf(query, q => q.Owner)
                .OrderByIf(query, q => q.PolicyProductCode)
                .SkipIfNotNullOrZero(query.PageIndex * query.ItemsPerPage)
                .TakeIfNotNull(query.ItemsPerPage);
            
                // Runs the paged query.
                response.Results = results.ToList();
                // Reading Value executes the deferred count.
                response.ResultsCount = resultsCount.Value;
            
            return response;
        }
    }
}
