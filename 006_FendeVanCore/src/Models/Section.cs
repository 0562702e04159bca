/*
 * Describes a named, typed section in a tree; each section may have a parent by id and by
 * reference, its own subsections, links, role links and labels, and an optional sort position.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Models
{
    public class Section
    {
        /// <summary>
        /// Links, SectionRoles and SubSections start empty, but SectionLabels is not set here and
        /// is null on a new Section.
        /// </summary>
        public Section()
        {            
            Links = new List<Link>();
            SectionRoles = new List<SectionRole>();
            SubSections = new List<Section>();
        }

        public int SectionId { get; set; }

        public string SectionName { get; set; }

        public SectionType SectionType { get; set; }

        public int? ParentSectionId { get; set; }

        public int? SortPosition { get; set; }

        public virtual Section ParentSection { get; set; }

        public virtual IList<Link> Links { get; set; }
        
        public virtual IList<Section> SubSections { get; set; }

        public virtual IList<SectionRole> SectionRoles { get; set; }        

        public virtual IList<SectionLabel> SectionLabels { get; set; }
    }
}
