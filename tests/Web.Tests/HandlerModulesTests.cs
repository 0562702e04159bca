using System.Collections.Generic;
using System.Web;
using FendeVan.Clients.Quanedor.Core.Workflows.Persistence.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Commands;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.Agents.Queries;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using FendeVan.Core.Workflows.Persistence.Queries;
using Ninject;
using ShortBus;
using Xunit;
using EagerLoadPolicyEntityQueryHandler = FendeVan.Clients.Quanedor.Core.Workflows.Persistence.Queries.EagerLoadPolicyEntityQueryHandler;

namespace Web.Tests
{
    public class HandlerModulesTests
    {
        /// <summary>
        /// The site's kernel builds the handlers the web's command, query and persistence query
        /// modules and 014's query handler and helper modules bind: the Quanedor portfolio deletion,
        /// the product families, the Quanedor eager load, and the agent query with its helper.
        /// </summary>
        [Fact]
        public void Kernel_builds_the_handlers_of_the_web_and_Quanedor_modules()
        {
            SiteCatalog.Make();
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();

            Assert.IsType<DeletePortfolioCommandHandler>(kernel.Get<IAsyncRequestHandler<DeletePortfolioCommand, DeletePortfolioCommandResponse>>());
            Assert.IsType<FamilleProduitsQueryHandler>(kernel.Get<IRequestHandler<FamilleProduitsQuery, IEnumerable<PolicyProduct>>>());
            Assert.IsType<EagerLoadPolicyEntityQueryHandler>(kernel.Get<IAsyncRequestHandler<EagerLoadPolicyEntityQuery, EagerLoadPolicyEntityQueryResponse>>());
            Assert.IsType<AgentQueryHandler>(kernel.Get<IRequestHandler<AgentQuery, AgentQueryResponse>>());
            Assert.IsType<AgentQueryHelper>(kernel.Get<IAgentQueryHelper>());
        }
    }
}
