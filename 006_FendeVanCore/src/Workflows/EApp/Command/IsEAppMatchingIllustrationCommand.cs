/*
 * Declares a mediator request that carries a policy id and an eApp id and expects an
 * IsEAppMatchingIllustrationCommandResponse in return.
 */
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Repositories.Services;
using ShortBus;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.EApp.Command
{
    public class IsEAppMatchingIllustrationCommand : IAsyncRequest<IsEAppMatchingIllustrationCommandResponse>
    {
        public int PolicyId { get; set; }
        public int EAppId { set; get; }
    }


}
