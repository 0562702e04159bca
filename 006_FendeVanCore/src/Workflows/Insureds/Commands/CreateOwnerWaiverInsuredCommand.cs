/*
 * Declares the request and response for creating an owner waiver insured on a policy. The request
 * names the policy and carries a connection id. The response adds the resulting Insured to the
 * messages that every CommandResponse holds.
 */
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Insureds.Commands.Helpers;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Notifications;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Workflows.Common;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Insureds.Commands
{
    public class CreateOwnerWaiverInsuredCommand : IAsyncRequest<CreateOwnerWaiverInsuredCommandResponse>
    {
        public int PolicyId {get; set;}
        public string ConnectionId { get; set; }
    }

    public class CreateOwnerWaiverInsuredCommandResponse : CommandResponse
    {
        public Insured Insured { get; set; }
    }
}
