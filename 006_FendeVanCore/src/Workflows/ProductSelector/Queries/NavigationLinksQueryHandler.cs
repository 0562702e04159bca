/*
 * Builds the navigation tree an agent may see for one named top-level section. HandleAsync loads
 * the agent and a section that shares a role with the agent. It keeps only the role-matching
 * links, sorted by SortPosition, and defaults the culture. BuildSectionBasedOnRole then copies the
 * section recursively into new Section objects, keeping only labels and links of the requested
 * culture and only the subsections the agent's roles reach. A missing agent or section returns
 * null.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models;
using Ninject;
using ShortBus;

namespace FendeVan.Core.Workflows.ProductSelector.Queries
{
    public class NavigationLinksQueryHandler : IAsyncRequestHandler<NavigationLinksQuery, NavigationLinksResponse>
    {
        private readonly IKernel _kernel;

        public NavigationLinksQueryHandler(IKernel kernel)
        {
            _kernel = kernel;
        }

        public virtual async Task<NavigationLinksResponse> HandleAsync(NavigationLinksQuery request)
        {
            var dbContext = _kernel.Get<ICommonDbContext>();

            var agent = await dbContext.Agents
                                        .FirstOrDefaultAsync(a => a.AgentId == request.AgentId);

            if (agent == null)
            {
                return null;
            }

            var roleIds = agent.AgentRoles.Select(a => a.RoleId);

            var section = await dbContext.Sections
                                        .Where(s => s.SectionName == request.SectionName &&
                                                    s.ParentSection == null &&
                                                    s.SectionRoles.Any(sr => roleIds.Contains(sr.RoleId)))
                                        .Include(s => s.Links)
                                        .FirstOrDefaultAsync();

            if (section == null)
            {
                return null;
            }

            var links = section.Links.Where(p => p.LinkRoles.Any(s => roleIds.Contains(s.RoleId))).OrderBy(l => l.SortPosition).ToList();
            // The sorted list replaces section.Links, so the copy built below keeps SortPosition
            // order; subsection links are not sorted and keep their collection order.
            section.Links = links;

            if (request.Culture == null)
            {
                // The default is written back onto the request, so the caller's query object shows
                // en-CA afterwards; a link or label in, say, fr-CA is then dropped.
                request.Culture = "en-CA";
            }

            return new NavigationLinksResponse
            {
                NavigationSection = BuildSectionBasedOnRole(section, null, roleIds, request.Culture)
            };
        }

        /// <summary>
        /// Recursive copy: each call returns a new Section that points at parentSection, and
        /// recursion ends at sections without subsections; a null source yields null.
        /// </summary>
        private Section BuildSectionBasedOnRole(Section sourceSection, Section parentSection, IEnumerable<int> roleIds, string culture)
        {
            if (sourceSection == null)
            {
                return null;
            }

            var outputSection = new Section
            {
                ParentSectionId = sourceSection.ParentSectionId,
                SectionId = sourceSection.SectionId,
                SectionName = sourceSection.SectionName,
                ParentSection = parentSection,
                SectionLabels = sourceSection.SectionLabels.Where(sl => sl.Culture == culture).ToList(),
            };

            // A link must pass both the role test and an exact culture match, and each copy points
            // back at outputSection rather than at the source section.
            outputSection.Links = sourceSection.Links.Where(link => link.LinkRoles.Any(lr => roleIds.Contains(lr.RoleId)) &&
                                                                    link.Culture == culture)
                                                .Select(link => new Link
                                                {
                                                    LinkId = link.LinkId,
                                                    Url = link.Url,
                                                    LinkRoles = link.LinkRoles,
                                                    SectionId = link.SectionId,
                                                    Section = outputSection,
                                                    Name = link.Name,
                                                    Culture = culture,
                                                    SortPosition = link.SortPosition,
                                                    LinkProducts = link.LinkProducts
                                                })
                                                .ToList();

            // A subsection is copied only when one of its roles is among the agent's; the
            // recursive call filters its own links and labels again.
            foreach (var subSection in sourceSection.SubSections.Where(s => s.SectionRoles.Any(sr => roleIds.Contains(sr.RoleId))))
            {
                var section = BuildSectionBasedOnRole(subSection, outputSection, roleIds, culture);
                outputSection.SubSections.Add(section);
            }

            return outputSection;
        }
    }
}
