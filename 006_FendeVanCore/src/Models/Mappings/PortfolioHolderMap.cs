/*
 * Maps PortfolioHolder to tblPortfolioHolder with a generated key and a required link to one
 * Participant.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class PortfolioHolderMap : EntityTypeConfiguration<PortfolioHolder>
    {
        public PortfolioHolderMap(string schema = "Common",
            bool skipSharedEntitiesNavigationProperties = false)
        {
            // Table & Column Mappings
            ToTable(@"tblPortfolioHolder", schema);
            // Primary Key
            HasKey(x => x.PortfolioHolderId);
            Property(x => x.PortfolioHolderId).HasColumnName(@"PortfolioHolderId").IsRequired().
                HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            // ParticipantId is non-null and is the foreign key of the required link below;
            // Participant has no collection of holders.
            Property(x => x.ParticipantId).HasColumnName(@"ParticipantId").IsRequired();
            // Foreign keys
            HasRequired(x => x.Participant)
                .WithMany()
                .HasForeignKey(ph => ph.ParticipantId);
        }
    }
}
