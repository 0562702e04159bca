/*
 * Records and removes rows in dbo.tblEntityLoadTracking that mark a portfolio as being opened by
 * an agent, using raw SQL through the database context. AddIsOpening resolves the portfolio,
 * inserts a tracking row and returns its new EntityLoadingId. RemoveIsOpening deletes a row by
 * that id. Both methods use the supplied context when one is given, otherwise the case context
 * from the factory.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Portfolios.Commands.Helpers
{
    [Bind(SchemaName.Case)]
    public class PortfolioOpeningCommandHelper : IPortfolioOpeningCommandHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private const string trackingInsertQuery = "INSERT INTO dbo.tblEntityLoadTracking (AgentId, EntityId, EntityType, CreatedDate) VALUES (@agentId, @PortfolioId, @EntityType, @CreatedDate); SELECT CAST(@@IDENTITY as int);";
        private const string deleteTrackingEntityQuery = "DELETE FROM dbo.tblEntityLoadTracking WHERE EntityLoadingId = @EntityLoadingId";

        public PortfolioOpeningCommandHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<int?> AddIsOpening(int agentId, int? policyId, int? portfolioId, IFendeVanDbContext dbContext = null)
        {
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.Case);

            // A given portfolioId takes priority over policyId. For example, portfolioId 7 with
            // policyId 9 tracks portfolio 7 with no lookup. If neither resolves, the method
            // returns null without inserting.
            var casePortfolioId = portfolioId;
            if (casePortfolioId == null && policyId != null)
            {
                casePortfolioId = await dbContext.Policies.Where(x => x.PolicyId == policyId).Select(x => x.PortfolioId).FirstOrDefaultAsync();
            }

            if (casePortfolioId == null)
            {
                return null;
            }

            var parms = new List<SqlParameter>
            {
                new SqlParameter("@AgentId", agentId),
                new SqlParameter("@PortfolioId", casePortfolioId.Value),
                new SqlParameter("@EntityType", EntityType.Portfolio),
                new SqlParameter("@CreatedDate", DateTime.UtcNow)
            };

            var entityLoadingId = dbContext.ExecuteStoredProcedure<int>(trackingInsertQuery, parms.ToArray()).FirstOrDefault();
            // The insert's SELECT returns the new identity. A result of 0, or no row, is reported
            // as null.
            return entityLoadingId == 0 ? (int?)null : entityLoadingId;
        }

        public async Task RemoveIsOpening(int entityLoadingId, IFendeVanDbContext dbContext = null)
        {
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.Case);

            var parms = new List<SqlParameter>
            {
                new SqlParameter("@EntityLoadingId", entityLoadingId)
            };

            // Deleting an id that has no row affects nothing and raises no error from the SQL
            // itself.
            dbContext.ExecuteNonQuery(deleteTrackingEntityQuery, parms.ToArray());
        }
    }
}
