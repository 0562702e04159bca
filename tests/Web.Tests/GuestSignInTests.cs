using System.Web;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.Controllers;
using FendeVan.Core.Workflows.Agents.Commands;
using Ninject;
using ShortBus;
using Xunit;

namespace Web.Tests
{
    public class GuestSignInTests
    {
        /// <summary>
        /// The guest sign-in (LoginController.AccesInvite) creates its guest agent: the site's kernel
        /// builds the controller, the guest agent's handler and the agent creation it hands on to
        /// (with the agent's role and delegate links).
        /// </summary>
        [Fact]
        public void Kernel_builds_the_guest_sign_in_and_the_guest_agent_creation()
        {
            SiteCatalog.Make();
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();

            Assert.NotNull(kernel.Get<LoginController>());
            Assert.IsType<CreateGuestAgentCommandHandler>(kernel.Get<IAsyncRequestHandler<CreateGuestAgentCommand, CreateAgentCommandResponse>>());
            Assert.IsType<CreateAgentCommandHandler>(kernel.Get<IAsyncRequestHandler<CreateAgentCommand, CreateAgentCommandResponse>>());
        }
    }
}
