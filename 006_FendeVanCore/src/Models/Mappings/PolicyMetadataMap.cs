/*
 * Maps PolicyMetadata to tblPolicyMetadata with a generated key and a required link to one Policy
 * through PolicyId.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class PolicyMetadataMap : EntityTypeConfiguration<PolicyMetadata>
    {
        public PolicyMetadataMap(string schema = "Common",
            bool skipSharedEntitiesNavigationProperties = false)
        {
            // Table & Column Mappings
            ToTable(@"tblPolicyMetadata", schema);
            // Primary Key
            HasKey(x => x.PolicyMetadataId);
            // Only the key is mapped explicitly; PolicyId and the other properties keep EF's
            // default column names, and Policy gets no collection back.
            Property(x => x.PolicyMetadataId).HasColumnName(@"PolicyMetadataId").IsRequired().
                HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            // Foreign keys
            HasRequired(x => x.Policy)
                .WithMany()
                .HasForeignKey(o => o.PolicyId);
        }
    }
}
