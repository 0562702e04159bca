/*
 * Answers EntityIsAuthorizedQuery synchronously. A stored procedure loads every entity related to
 * the portfolio or, when a policy id is given, to that policy. The handler then checks whether the
 * requested entity is among them. The result is a plain IsAuthorized flag, and no match or an
 * empty list gives false.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Security.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Security.Queries
{
    [Bind]
    public class EntityIsAuthorizedQueryHandler : IRequestHandler<EntityIsAuthorizedQuery, EntityIsAuthorizedQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public EntityIsAuthorizedQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public EntityIsAuthorizedQueryResponse Handle(EntityIsAuthorizedQuery query)
        {
            var response = new EntityIsAuthorizedQueryResponse();

            var securityPorfolioInformation = new SecurityPorfolioInformation()
            {
                PortfolioId = query.PortfolioId,

                //Doing a sql query here since it will have better performance than EF
                Entities = GetEntitiesRelatedToPortfolio(query.PortfolioId, query.PolicyId)
            };

            // Both the id and the type must match; the type uses ordinal, case-sensitive string
            // equality.
            response.IsAuthorized = securityPorfolioInformation.Entities.Any(x =>
                x.EntityId == query.EntityId && x.EntityType == query.EntityType);

            return response;
        }

        private List<SecurityEntityInformation> GetEntitiesRelatedToPortfolio(int portfolioId, int? policyId)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Insurance);

            //Doing a sql query here since it will have better performance than EF

            if (policyId == null)
            {
                // Without a policy id, every entity under the whole portfolio is listed.
                return dbContext.SqlQuery<SecurityEntityInformation>(
                    "exec [dbo].[GetEntitiesRelatedToPortfolio] @PortfolioId",
                    new SqlParameter("@PortfolioId", portfolioId));
            }

            // With a policy id, only the policy procedure runs and the portfolio id is not passed,
            // so the check is scoped to that policy; values go in as SqlParameter objects.
            return dbContext.SqlQuery<SecurityEntityInformation>(
                "exec [dbo].[GetEntitiesRelatedToPolicy] @PolicyId",
                new SqlParameter("@PolicyId", policyId.Value));

        }
    }
}
