/*
 * Describes a named, culture-specific URL placed in a section, with an optional sort position and
 * its role and product links.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Models
{
    public class Link
    {
        /// <summary>
        /// Only LinkRoles is created here, so LinkProducts stays null on a new Link until something
        /// assigns it.
        /// </summary>
        public Link()
        {
            LinkRoles = new List<LinkRole>();
        }

        public int LinkId { get; set; }

        public string Url { get; set; }

        public int SectionId { get; set; }

        public string Name { get; set; }

        public string Culture { get; set; }

        public int? SortPosition { get; set; }

        public virtual IList<LinkRole> LinkRoles { get; set; }

        /// <summary>
        /// The products the link is shown for.
        /// </summary>
        public virtual IList<LinkProduct> LinkProducts { get; set; }

        public virtual Section Section { get; set; }
    }
}
