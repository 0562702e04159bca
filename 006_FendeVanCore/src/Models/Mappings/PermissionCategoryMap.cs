/*
 * Maps permission categories onto tblPermissionCategory, each a named group whose permissions
 * point back to it through a required PermissionCategoryId.
 */
using FendeVan.Core.Infrastructure.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    using System.Data.Entity.ModelConfiguration;
    using FendeVan.Shared.Migrations.Helpers;

    public class PermissionCategoryMap : EntityTypeConfiguration<PermissionCategory>
    {
        public PermissionCategoryMap(string schema = "dbo", bool skipDatabaseGeneratedOption = false)
        {
            ToTable("dbo.tblPermissionCategory");
            HasKey(x => x.PermissionCategoryId);

            Property(x => x.PermissionCategoryId).HasColumnName("PermissionCategoryId").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            Property(x => x.Name).HasColumnName("Name").IsRequired();

            // PermissionMap configures this relationship from the other side with the same
            // navigations and PermissionCategoryId key, so both describe one relationship.
            HasMany(x => x.Permissions).WithRequired(p => p.PermissionCategory).HasForeignKey(rp => rp.PermissionCategoryId);
        }
    }
}
