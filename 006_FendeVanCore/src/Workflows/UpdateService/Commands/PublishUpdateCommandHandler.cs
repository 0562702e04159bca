/*
 * Publishes a new update for an application tag by bumping the patch number of the newest stored
 * version. It reads the latest Update row for the tag from the common schema context and, when
 * there is none, falls back to the version helper's software version. It then saves a new Update
 * with the patch part plus one. A second save stores the content row linked to that update, which
 * is why the update is saved first.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.UpdateService.Extensions;
using ShortBus;

namespace FendeVan.Core.Workflows.UpdateService.Commands
{
    public class PublishUpdateCommandHandler:IAsyncRequestHandler<PublishUpdateCommand,PublishUpdateCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IVersionHelper _versionHelper;

        public PublishUpdateCommandHandler(IFendeVanDbContextFactory dbContextFactory, IVersionHelper versionHelper)
        {
            _dbContextFactory = dbContextFactory;
            _versionHelper = versionHelper;
        }

        public async Task<PublishUpdateCommandResponse> HandleAsync(PublishUpdateCommand query)
        {
            var context = _dbContextFactory.Get(SchemaName.Common);
            // Only the three version parts are projected, so the result is either the newest
            // version for the tag or null.
            var currentVersion = await context.Updates.Where(u => u.ApplicationTag == query.ApplicationTag)
                .OrderByVersionDescending().Select(u => new { u.MajorVersion, u.MinorVersion, u.PatchVersion })
                .FirstOrDefaultAsync();
            if (currentVersion == null)
            {
                currentVersion = (dynamic)_versionHelper.GetSoftVersion().GetVersion();
            }

            // Example: a newest stored version of 2.3.7 gives 2.3.8; the major and minor parts are
            // kept as they are.
            var newUpdate = new Update()
            {
                ApplicationTag = query.ApplicationTag,
                Comment = query.Comment,
                Creator = query.Creator,
                CreatedOn = System.DateTime.Now,
                IsMandatory = query.IsMandatory,
                MajorVersion = currentVersion.MajorVersion,
                MinorVersion = currentVersion.MinorVersion,
                PatchVersion = currentVersion.PatchVersion + 1,
                
            };
            context.Updates.Add(newUpdate);
            // This save comes first so that newUpdate.UpdateId carries the key the insert assigns
            // before the content row refers to it.
            await 
            context.SaveChangesAsync();

            var updateContent = new UpdateContent()
            {
                ExternalContentUri = query.ExternalContentUri,
                Content = query.Content,
                Update = newUpdate,
                UpdateId = newUpdate.UpdateId

            };
            context.UpdateContents.Add(updateContent);
            await
            context.SaveChangesAsync();

            // The flag is set only after both saves have completed.
            var response = new PublishUpdateCommandResponse() { UpdateSuccessful = true};
          
            return response;

    }
    }
}
