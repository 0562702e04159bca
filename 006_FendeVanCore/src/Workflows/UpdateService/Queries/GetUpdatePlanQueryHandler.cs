/*
 * Builds an update plan: every update of the query's application tag whose version is strictly
 * newer than the given dotted version, sorted oldest first. The version string is split into three
 * integers. They are compared field by field in the database query, and OrderByVersion from
 * UpdateExtension then sorts the rows in ascending version order.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.UpdateService.Extensions;
using ShortBus;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.UpdateService.Queries
{
    [Bind]
    public class GetUpdatePlanQueryHandler : IAsyncRequestHandler<GetUpdatePlanQuery, GetUpdatePlanQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public GetUpdatePlanQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<GetUpdatePlanQueryResponse> HandleAsync(GetUpdatePlanQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // The version must have at least three numeric dot-separated parts. Otherwise the
            // indexing below throws IndexOutOfRangeException, or int.Parse throws FormatException.
            var versionSplit = query.Version.Split('.');

            var version = new
            {
                MajorVersion = int.Parse(versionSplit[0]),
                MinorVersion = int.Parse(versionSplit[1]),
                PatchVersion = int.Parse(versionSplit[2])
            };

            // Starting from 1.4.2, the filter keeps 1.4.3, 1.5.0 and 2.0.0 but drops 1.4.2 itself
            // and 1.3.9. The ascending order lists the updates in the order they are meant to be
            // applied.
            var updates = await dbContext.Updates
                .Where(u => (u.MajorVersion > version.MajorVersion
                            || (u.MajorVersion == version.MajorVersion && (u.MinorVersion > version.MinorVersion))
                            || (u.MajorVersion == version.MajorVersion && u.MinorVersion == version.MinorVersion && u.PatchVersion > version.PatchVersion))
                            && u.ApplicationTag == query.ApplicationTag)
                .OrderByVersion()
                .ToListAsync();

            var getUpdatePlanQueryResponse = new GetUpdatePlanQueryResponse
            {
                Updates = updates
            };

            return getUpdatePlanQueryResponse;
        }
    }
}
