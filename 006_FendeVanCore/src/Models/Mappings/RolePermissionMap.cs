/*
 * Maps the RolePermission join rows to tblRolePermission, tying roles to permissions through a
 * composite key and two required foreign keys.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;

namespace FendeVan.Core.Models.Mappings
{
    public class RolePermissionMap : EntityTypeConfiguration<RolePermission>
    {
        public RolePermissionMap(string schema = "dbo", bool skipDatabaseGeneratedOption = false)
        {
            Assertion.NotNullOrEmpty(schema, "Schema should not be empty.");

            ToTable(schema + ".tblRolePermission");

            // Primary key
            HasKey(x => new {x.RoleId, x.PermissionId});

            // Both parts of the RoleId and PermissionId key are required, so a role can list a
            // given permission only once.
            Property(x => x.RoleId)
                .HasColumnName("RoleId")
                .IsRequired();

            Property(x => x.PermissionId)
                .HasColumnName("PermissionId")
                .IsRequired();

            HasRequired(x => x.Role)
                .WithMany(r => r.RolePermissions)
                .HasForeignKey(rp => rp.RoleId);

            HasRequired(x => x.Permission)
                .WithMany(r => r.RolePermissions)
                .HasForeignKey(rp => rp.PermissionId);
        }
    }
}
