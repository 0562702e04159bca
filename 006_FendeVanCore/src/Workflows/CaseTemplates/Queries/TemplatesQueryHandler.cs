/*
 * Lists the case templates an agent may see for one policy product code. The handler gets a
 * case-template context from the injected factory and runs one LINQ query. Templates that are
 * public or owned by the agent are joined to policies on PolicyId, kept when the policy's product
 * code matches, and projected into TemplateDetailsInformation rows.
 */
namespace FendeVan.Core.Workflows.CaseTemplates.Queries
{
    using System.Linq;
    using System.Threading.Tasks;
    using Common;
    using Models.DatabaseContexts;
    using FendeVan.Core.Models.DatabaseContexts;
    using ShortBus;
    using Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Infrastructure.Interceptors;
    using FendeVan.Core.Models.Constants;
    using System.Data.Entity;

    [Bind]
    public class TemplatesQueryHandler : IAsyncRequestHandler<TemplatesQuery, TemplatesQueryResponse>
    {
        #region members

        private readonly IFendeVanDbContextFactory _dbContextFactory;

        #endregion

        #region constructors

        public TemplatesQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        #endregion

        [Logging]
        public virtual async Task<TemplatesQueryResponse> HandleAsync(TemplatesQuery query)
        {
            var dbContext = _dbContextFactory.Get<ICaseTemplateDbContext>();

            // The empty list is replaced by the query result below.
            var response = new TemplatesQueryResponse { TemplateDetails = new System.Collections.Generic.List<TemplateDetailsInformation>() };
            var productCode = query.ProductCode;

            // A template passes when it is public or belongs to the requesting agent; for example,
            // a private template of agent 7 appears only when AgentId is 7.
            response.TemplateDetails =  dbContext.Templates.Include(p => p.TemplateContents).Where(p => (
            (CaseTemplateVisibility)p.Visibility == CaseTemplateVisibility.Public || p.AgentId == query.AgentId))
                 .Join(dbContext.Policies,
                 t => t.PolicyId, p => p.PolicyId,
                (t, p) => new { t, p })
                 .Where(p => p.p.PolicyProductCode == productCode).Select(p => new TemplateDetailsInformation()
                 {
                     TemplateId = p.t.TemplateId,
                     TemplateName = p.t.TemplateContents.FirstOrDefault().TemplateName,
                     PortfolioId = p.p.PortfolioId,
                     Language = p.t.TemplateContents.FirstOrDefault().Language,
                     ShortDescription = p.t.TemplateContents.FirstOrDefault().ShortDescription,
                     LongDescription = p.t.TemplateContents.FirstOrDefault().LongDescription,
                     Visibility = p.t.Visibility,
                     ProductCode = productCode

                 }).ToList();

            return response;
        }
    }
}
