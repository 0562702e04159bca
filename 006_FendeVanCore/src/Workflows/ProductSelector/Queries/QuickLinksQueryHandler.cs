/*
 * Returns the top-level ProductSelector section for an agent, with its links cut down to those
 * sharing a role with the agent. A missing section returns null without logging; a missing agent
 * is logged and then returns null.
 */
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models;
using log4net;
using Ninject;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.ProductSelector.Queries
{
    [Bind]
    public class QuickLinksQueryHandler : IAsyncRequestHandler<QuickLinksQuery, QuickLinksQueryResponse>
    {
        private readonly IKernel _kernel;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public QuickLinksQueryHandler(IKernel kernel)
        {
            _kernel = kernel;
        }

        public virtual async Task<QuickLinksQueryResponse> HandleAsync(QuickLinksQuery request)
        {
            var dbContext = _kernel.Get<ICommonDbContext>();

            var agent = await dbContext.Agents
                .FirstOrDefaultAsync(a => a.AgentId == request.AgentId);

            if (agent != null)
            {
                // ToList fixes the role ids in memory once, before both the section query and the
                // link filter use them.
                var agentRoles = agent.AgentRoles.Select(ar => ar.RoleId).ToList();

                var section = await dbContext.Sections
                    .FirstOrDefaultAsync(s => s.SectionRoles.Any(sr => agentRoles.Contains(sr.RoleId)) && s.SectionName == "ProductSelector" && s.ParentSection == null);

                if (section == null)
                {
                    return null;
                }

                // Links are filtered by role only, not by culture, and keep their collection
                // order; the filtered list replaces the entity's Links.
                var links = section.Links.Where(p => p.LinkRoles.Any(s => agentRoles.Contains(s.RoleId))).ToList();

                section.Links = links;

                return new QuickLinksQueryResponse
                {
                    QuickLinksSection = section
                };
            }
            
            _log.ErrorFormat("Can't find Agent with id of {0}.", request.AgentId);
            return null;
        }
    }
}
