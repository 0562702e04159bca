/*
 * Maps Role to tblRole with an identity key and a required name, and declares the one-to-many
 * links from a role to its permission rows and agent-role rows by RoleId.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    /// <summary>
    /// Summary description for RoleMap
    /// </summary>
    internal class RoleMap : EntityTypeConfiguration<Role>
    {
        public RoleMap(string schema = "dbo", bool skipDatabaseGeneratedOption = false)
        {
            Assertion.NotNullOrEmpty(schema, "Schema should not be empty.");

            ToTable(schema + ".tblRole");

            // Primary key
            HasKey(x => x.RoleId);
            Property(x => x.RoleId)
                .HasColumnName("RoleId")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));

            Property(x => x.Name)
                .HasColumnName("Name")
                .IsRequired();

            // Both links give WithRequired() no navigation, while the join-row maps declare the
            // same RoleId key with a Role navigation, so a key change must be made in both places.
            HasMany(x => x.RolePermissions)
                .WithRequired()
                .HasForeignKey(rp => rp.RoleId);

            HasMany(x => x.AgentRoles)
                .WithRequired()
                .HasForeignKey(ar => ar.RoleId);       
        }
    }
}
