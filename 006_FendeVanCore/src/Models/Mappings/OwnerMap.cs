/*
 * Maps Owner to tblOwner in the given schema, Common by default, with a generated OwnerId key and
 * a required link from each owner to one Participant.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class OwnerMap : EntityTypeConfiguration<Owner>
    {
        public OwnerMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false)
        {
            // Table & Column Mappings
            ToTable(@"tblOwner", schema);
            // Primary Key
            HasKey(x => x.OwnerId);
            Property(x => x.OwnerId).HasColumnName(@"OwnerId").IsRequired().
                HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            // ParticipantId is non-null because the participant link below is required;
            // Participant has no collection of owners, hence the bare WithMany().
            Property(x => x.ParticipantId).HasColumnName(@"ParticipantId").IsRequired();
            // Foreign keys
            HasRequired(x => x.Participant)
                .WithMany()
                .HasForeignKey(o => o.ParticipantId);
        }
    }
}
