/*
 * Maps portfolio metadata rows to tblPortfolioMetadata, each tied to a required portfolio through
 * PortfolioId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class PortfolioMetadataMap : EntityTypeConfiguration<PortfolioMetadata>
    {
        public PortfolioMetadataMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false)
        {
            this.ToTable("tblPortfolioMetadata", schema);
            this.HasKey(x => x.PortfolioMetadataId);

            // Whether the database generates this key depends on IdentityOption for the schema.
            this.Property(x => x.PortfolioMetadataId)
                .HasColumnName("PortfolioMetadataId")
                .IsRequired()
                .HasDatabaseGeneratedOption(schema.IdentityOption());
            
            // WithMany() names no collection here, while PortfolioMap configures the Metadata
            // collection over the same PortfolioId key.
            this.HasRequired(x => x.Portfolio).WithMany().HasForeignKey(o => o.PortfolioId);
        }
    }
}
