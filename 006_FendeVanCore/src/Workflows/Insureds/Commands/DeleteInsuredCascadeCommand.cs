/*
 * Defines the request that the TalbeRio cascade handler uses to unlink an insured, found by
 * InsuredId, from its annuities. It also carries an optional policy id and a connection id, and it
 * is answered with a plain CommandResponse.
 */
using ShortBus;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Models;
using Quartz;
using System.Web;
using System.Data.Entity;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using AutoMapper;
using FendeVan.Shared.Workflows.Common;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Insureds.Commands
{
    public class DeleteInsuredCascadeCommand : IAsyncRequest<CommandResponse>
    {
        public int? PolicyId { get; set; }
        public int InsuredId { get; set; }
        public string ConnectionId { get; set; }
    }
}
