/*
 * Searches the case templates visible to the connected agent, meaning public ones plus the agent's
 * own, joins each to its policy and projects a search row. An optional visibility filter is
 * applied next. A deferred total count is then taken before sorting and paging, so ResultsCount
 * reports all matches while Results holds one page.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.CaseTemplates.Queries
{
    [Bind]
    public class SearchTemplateQueryHandler : IAsyncRequestHandler<SearchTemplateQuery,SearchQueryResponse<SearchTemplateInfo>>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public SearchTemplateQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            this._dbContextFactory = dbContextFactory;
        }

        public virtual async Task<SearchQueryResponse<SearchTemplateInfo>> HandleAsync(SearchTemplateQuery query)
        {
            var dbContext = this._dbContextFactory.Get<ICaseTemplateDbContext>();

            // Name and descriptions come from the template's first content row; the creation date
            // is the portfolio's modified date.
            var templateInformation = dbContext.Templates.Include(p => p.TemplateContents)
                .Where(p => (p.Visibility == CaseTemplateVisibility.Public || p.AgentId == query.ConnectedAgentId))
                .Join(dbContext.Policies, t => t.PolicyId, p => p.PolicyId, (t, p) => new SearchTemplateInfo
                {
                    PortfolioId = p.PortfolioId,
                    TemplateName =
                        t.TemplateContents.FirstOrDefault().TemplateName,
                    CreationDate = p.Portfolio.ModifiedDate,
                    Owner = (t.Agent.Code) == "Guest" ? "-" : ((t.Agent.FirstName ?? string.Empty) + " " + (p.Portfolio.Agent.LastName ?? string.Empty)).Trim(),
                    PolicyProductCode = p.PolicyProductCode,
                    IsOwner = query.ConnectedAgentId == t.AgentId,
                    LongDescription = t.TemplateContents.FirstOrDefault().LongDescription,
                    ShortDescription = t.TemplateContents.FirstOrDefault().ShortDescription,
                    Visibility = t.Visibility
                });

            // For example, IsPrivate true with IsPublic false keeps only Private rows, while both
            // true or both false leave the public-or-own set unchanged.
            if (query.IsPrivate && !query.IsPublic)
            {
                templateInformation = templateInformation.Where(p => p.Visibility == CaseTemplateVisibility.Private);
            }
            else if (!query.IsPrivate && query.IsPublic)
            {
                templateInformation = templateInformation.Where(p => p.Visibility == CaseTemplateVisibility.Public);
            }

            var queryResponse = new SearchQueryResponse<SearchTemplateInfo>();

            // The count is built from the filtered query before paging and runs as a
            // Z.EntityFramework.Plus future, resolved when Value is read below.
            var futureCount = templateInformation.DeferredCount().FutureValue();

            // Each sort helper receives the query along with its column. The skip is PageIndex
            // times ItemsPerPage, so page index 2 at 10 per page skips 20 rows.
            var templates = templateInformation.DefaultOrderByIf(query, p => p.CreationDate)
                .OrderByIf(query, p => p.TemplateName)
                .OrderByIf(query, p => p.ShortDescription)
                .OrderByIf(query, p => p.LongDescription)
                .OrderByIf(query, p => p.Owner)
                .OrderByIf(query, p => p.PolicyProductCode)
                .SkipIfNotNullOrZero(query.PageIndex * query.ItemsPerPage)
                .TakeIfNotNull(query.ItemsPerPage);


            // The query runs here and returns a single page of the filtered rows.
            queryResponse.Results = templates.ToList();

            // Reading Value executes the deferred count.
            queryResponse.ResultsCount = futureCount.Value;

            return queryResponse;
        }
    }
}
