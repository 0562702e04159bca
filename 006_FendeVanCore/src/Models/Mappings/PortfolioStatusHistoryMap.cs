/*
 * Maps portfolio status history rows to tblPortfolioStatusHistory. Each row stores a required
 * date, status and extended status for one portfolio, and a portfolio gathers many such rows in
 * its PortfolioStatusHistories collection.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class PortfolioStatusHistoryMap : EntityTypeConfiguration<PortfolioStatusHistory>
    {
        public PortfolioStatusHistoryMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false)
        {
            this.ToTable("tblPortfolioStatusHistory", schema);
            this.HasKey(x => x.PortfolioStatusHistoryId);

            this.Property(x => x.PortfolioStatusHistoryId)
                .HasColumnName("PortfolioStatusHistoryId")
                .IsRequired()
                .HasDatabaseGeneratedOption(schema.IdentityOption());
            // PortfolioId is mapped as a required scalar. The relationship below does not name it
            // with HasForeignKey, so pairing it with Portfolio relies on EF's foreign key naming
            // convention.
            this.Property(x => x.PortfolioId)
                .HasColumnName("PortfolioId")
                .IsRequired();
            this.Property(x => x.StatusDate)
                .HasColumnName("StatusDate")
                .IsRequired();
            this.Property(x => x.Status)
                .HasColumnName("Status")
                .IsRequired();
            this.Property(x => x.ExtendedStatus)
                .HasColumnName("ExtendedStatus")
                .IsRequired();

            // The link is required, so a history row cannot be saved without its portfolio.
            this.HasRequired(a => a.Portfolio)
                .WithMany(b => b.PortfolioStatusHistories);
        }
    }
}
