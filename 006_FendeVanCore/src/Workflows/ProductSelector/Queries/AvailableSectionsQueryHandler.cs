/*
 * Reports which of four named top-level sections an agent may open. It loads the agent, collects
 * its role ids, fetches the top-level sections tied to any of those roles, and sets each flag by
 * exact section name. A missing agent or any exception is logged and returns null instead of a
 * response, so callers must expect null.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using log4net;
using ShortBus;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.ProductSelector.Queries
{

    [Bind]
    public class AvailableSectionsQueryHandler : IAsyncRequestHandler<AvailableSectionsQuery, AvailableSectionsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Logger named after this class.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public AvailableSectionsQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<AvailableSectionsQueryResponse> HandleAsync(AvailableSectionsQuery query)
        {
            var dbContext = _dbContextFactory.Get<ICommonDbContext>();

            try
            {
                var agent = await dbContext.Agents
                    .FirstOrDefaultAsync(a => a.AgentId == query.AgentId);

                if (agent != null)
                {
                    var roleIds = agent.AgentRoles.Select(a => a.RoleId);
                    // Only sections without a parent count, and a section qualifies when at least
                    // one of its roles matches one of the agent's; an agent with no roles gets no
                    // sections.
                    var sections = await dbContext.Sections
                                    .Where(s => s.ParentSection == null && s.SectionRoles.Any(sr => roleIds.Contains(sr.RoleId))).ToListAsync();

                    // Names are compared exactly and case-sensitively, so a section stored as
                    // "client" would leave HasClientSectionEnabled false.
                    return new AvailableSectionsQueryResponse
                    {
                        HasClientSectionEnabled = sections.Any(s => s.SectionName == "Client"),
                        HasSiSectionEnabled = sections.Any(s => s.SectionName == "SI"),
                        HasGetEosSectionEnabled = sections.Any(s => s.SectionName == "Get EOS"),
                        HasUpdateSoftwareSection = sections.Any(s => s.SectionName == "UpdateSofware")
                    };
                }
                
                _log.ErrorFormat("Can't find Agent with id of {0}.", query.AgentId); return null;
            }
            catch (Exception e)
            {
                _log.Error("Couldn't get available sections in query request handler. See exception for details.", e);
                return null;
            }
        }
    }
}
