/*
 * Maps the ProductSelector.LinkRole join table that grants a link to a role, with a composite key
 * so each link and role pair appears only once.
 */
using FendeVan.Core.Infrastructure.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    using System.Data.Entity.ModelConfiguration;

    public class LinkRoleMap : EntityTypeConfiguration<LinkRole>
    {
        public LinkRoleMap(string schema = "ProductSelector", bool skipDatabaseGeneratedOption = false)
        {
            ToTable("ProductSelector.LinkRole");
            HasKey(k => new { k.LinkId, k.RoleId });
            
            Property(p => p.LinkId).IsRequired();
            Property(p => p.RoleId).IsRequired();
            
            HasRequired(p => p.Link).WithMany(n => n.LinkRoles).HasForeignKey(k => k.LinkId);
            // Roles get no back-collection of link grants.
            HasRequired(p => p.Role).WithMany().HasForeignKey(k => k.RoleId);
        }
    }
}
