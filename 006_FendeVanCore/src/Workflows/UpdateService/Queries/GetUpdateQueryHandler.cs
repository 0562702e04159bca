/*
 * Fetches the single update that exactly matches a dotted version string and an application tag,
 * along with its content. The version is parsed into three integers, which are compared for
 * equality in the database query. The row is read from the common-schema context, and the newest
 * one wins when several share that version and tag.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.UpdateService.Extensions;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.UpdateService.Queries
{
    [Bind]
    public class GetUpdateQueryHandler : IAsyncRequestHandler<GetUpdateQuery, GetUpdateQueryResponse>
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;

        public GetUpdateQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            this.dbContextFactory = dbContextFactory;
        }

        public async Task<GetUpdateQueryResponse> HandleAsync(GetUpdateQuery query)
        {
            IFendeVanDbContext dbContext = dbContextFactory.Get(SchemaName.Common);

            // A version with fewer than three parts throws IndexOutOfRangeException, and a
            // non-numeric part throws FormatException.
            var versionSplit = query.Version.Split('.');

            var version = new
            {
                MajorVersion = int.Parse(versionSplit[0]),
                MinorVersion = int.Parse(versionSplit[1]),
                PatchVersion = int.Parse(versionSplit[2])
            };

            // Include loads UpdateContent in the same query, so the content comes back with the
            // update. The descending CreatedOn order picks the latest upload of a duplicated
            // version. With no match, the result is null.
            Update updatePlan = await dbContext.Updates.Where(
                u => u.MajorVersion == version.MajorVersion
                && u.MinorVersion == version.MinorVersion
                && u.PatchVersion == version.PatchVersion
                && u.ApplicationTag == query.ApplicationTag)
                    .Include(u => u.UpdateContent)
                    .OrderByDescending(u => u.CreatedOn)
                    .FirstOrDefaultAsync();

            GetUpdateQueryResponse getLastUpdateDateQueryResponse = new GetUpdateQueryResponse
            {
                Update = updatePlan
            };

            return getLastUpdateDateQueryResponse;
        }
    }
}
