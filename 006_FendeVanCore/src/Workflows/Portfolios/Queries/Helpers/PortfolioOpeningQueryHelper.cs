/*
 * Reports whether a portfolio counts as currently being opened. It reads the newest load-tracking
 * row for that portfolio and treats it as live for a configured number of seconds. A policy id can
 * stand in for the portfolio id and is resolved through the Policies table. When the newest row
 * has expired, it is deleted as part of the check.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Configuration;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Portfolios.Queries.Helpers
{
    [Bind]
    public class PortfolioOpeningQueryHelper : IPortfolioOpeningQueryHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ApplicationConfiguration _applicationConfiguration;

        private const string trackingQuery =
            "SELECT TOP 1 EntityLoadingId, AgentId, EntityId, EntityType, CreatedDate " +
            "FROM dbo.tblEntityLoadTracking " +
            "WHERE EntityId = @PortfolioId AND EntityType = @EntityType " +
            "ORDER BY CreatedDate DESC";

        private const string deleteTrackingEntityQuery = "DELETE FROM dbo.tblEntityLoadTracking WHERE EntityLoadingId = @EntityLoadingId";

        public PortfolioOpeningQueryHelper(IFendeVanDbContextFactory dbContextFactory, ApplicationConfiguration applicationConfiguration)
        {
            _applicationConfiguration = applicationConfiguration;
            _dbContextFactory = dbContextFactory;
        }

        public async Task<bool> IsOpening(int? policyId, int? portfolioId, IFendeVanDbContext dbContext = null)
        {
            // A caller-supplied context is reused, so the lookups share that caller's context.
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.Default);

            // A supplied portfolio id takes precedence, and the policy lookup runs only when
            // portfolio id is absent.
            if (!portfolioId.HasValue && policyId.HasValue)
            {
                portfolioId = await dbContext.Policies.Where(x => x.PolicyId == policyId).Select(x => x.PortfolioId).FirstOrDefaultAsync();
            }

            if (!portfolioId.HasValue)
            {
                return false;
            }

            // MaxWaitOpenDelay is in seconds, and when it is not configured the window is 20
            // seconds.
            var timeout = _applicationConfiguration.MaxWaitOpenDelay ?? 20;

            List<SqlParameter> parameters = new List<SqlParameter>
            {
                new SqlParameter("@PortfolioId", portfolioId.Value),
                new SqlParameter("@EntityType", EntityType.Portfolio)
            };

            // TOP 1 with ORDER BY CreatedDate DESC means only the most recent tracking row for
            // this portfolio is considered.
            var tracking = dbContext.ExecuteStoredProcedure<EntityLoadTracking>(trackingQuery, parameters.ToArray()).FirstOrDefault();

            if (tracking == null)
            {
                return false;
            }

            // CreatedDate is compared against UtcNow. For example, a row created at 10:00:00 with
            // a 20-second window counts as open until just before 10:00:20.
            var open = tracking.CreatedDate.AddSeconds(timeout) > DateTime.UtcNow;

            if (!open)
            {
                List<SqlParameter> parameters2 = new List<SqlParameter>
                {
                    new SqlParameter("@EntityLoadingId", tracking.EntityLoadingId)
                };

                // Removing the expired row means the next check for this portfolio finds either a
                // newer row or none, and returns false at the null check.
                dbContext.ExecuteNonQuery(deleteTrackingEntityQuery, parameters2.ToArray());
            }

            return open;
        }
    }
}
