/*
 * Holds two join types: one ties a link to a role and one ties a section to a role, each by both
 * ids and both references.
 */
namespace FendeVan.Core.Models
{
    public class LinkRole
    {
        public int LinkId { get; set; }

        public int RoleId { get; set; }

        public virtual Link Link { get; set; }

        public virtual Role Role { get; set; }
    }

    public class SectionRole
    {
        public int SectionId { get; set; }

        public int RoleId { get; set; }

        public virtual Section Section { get; set; }

        public virtual Role Role { get; set; }
    }
}
