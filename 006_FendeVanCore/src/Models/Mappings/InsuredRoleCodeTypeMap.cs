/*
 * Entity Framework fluent configuration that stores InsuredRoleCodeType rows in
 * tblInsuredRoleCodeType, in the schema the caller passes (Common by default). Each row has a
 * required link to Insured, whose InsuredRoleCodeTypes collection holds them.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class InsuredRoleCodeTypeMap : EntityTypeConfiguration<InsuredRoleCodeType>
    {
        public InsuredRoleCodeTypeMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false)
        {
            ToTable("tblInsuredRoleCodeType", schema);
            // The composite key lets an insured hold each role code once, so a duplicate pair is
            // rejected.
            HasKey(x => new { x.InsuredId, x.RoleCodeType });

            Property(x => x.InsuredId)
                .HasColumnName("InsuredId")
                .IsRequired();

            Property(x => x.RoleCodeType)
                .HasColumnName("RoleCodeType")
                .IsRequired();

            // Navigation properties
            this.HasRequired(x => x.Insured)
                .WithMany(i => i.InsuredRoleCodeTypes)
                .HasForeignKey(ic => ic.InsuredId);
        }
    }
}
