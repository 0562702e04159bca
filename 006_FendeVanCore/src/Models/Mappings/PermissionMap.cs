/*
 * Maps permissions onto tblPermission. Each permission has a required name and category and an
 * optional description, is referenced by role permission rows, and may have one product permission
 * sharing its key.
 */
using FendeVan.Core.Infrastructure.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    using System.Data.Entity.ModelConfiguration;
    using FendeVan.Shared.Migrations.Helpers;

    internal class PermissionMap : EntityTypeConfiguration<Permission>
    {
        public PermissionMap(string schema = "dbo", bool skipDatabaseGeneratedOption = false)
        {
            ToTable("dbo.tblPermission");
            HasKey(x => x.PermissionId);

            Property(x => x.PermissionId).HasColumnName("PermissionId").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            Property(x => x.Name).HasColumnName("Name").IsRequired();
            Property(x => x.Description).HasColumnName("Description").IsOptional();
            Property(x => x.PermissionCategoryId).HasColumnName("PermissionCategoryId").IsRequired();

            // Each role permission row requires a permission through PermissionId; no navigation
            // back to it is configured.
            HasMany(x => x.RolePermissions).WithRequired().HasForeignKey(rp => rp.PermissionId);
            HasRequired(x => x.PermissionCategory).WithMany(pc => pc.Permissions).HasForeignKey(p => p.PermissionCategoryId);
            // ProductPermission uses PermissionId as its own key, matching ProductPermissionMap.
            HasOptional(x => x.ProductPermission).WithRequired(pp => pp.Permission);
        }
    }
}
