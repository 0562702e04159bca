/*
 * Maps dividend option rows to tblDividendOption, each tied to exactly one coverage through
 * CoverageId, with the coverage holding them in its DividendOptions collection. The amount,
 * cash-option and BeginningOfYear columns are nullable, while the option type and the ChangeToCash
 * flag are required.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class DividendOptionMap : EntityTypeConfiguration<DividendOption>
    {
        public DividendOptionMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false)
        {
            this.ToTable("tblDividendOption", schema);
            this.HasKey(x => x.DividendOptionId);

            // Key generation follows IdentityOption for the given schema rather than a fixed
            // setting.
            this.Property(x => x.DividendOptionId)
                .HasColumnName("DividendOptionId")
                .IsRequired()
                .HasDatabaseGeneratedOption(schema.IdentityOption());
            this.Property(x => x.CoverageId)
                .HasColumnName("CoverageId")
                .IsRequired();
            this.Property(x => x.DividendOptionType)
                .HasColumnName("DividendOptionType")
                .IsRequired();
            this.Property(x => x.BaseAmount)
                .HasColumnName("BaseAmount")
                .IsOptional();
            this.Property(x => x.EnhancedAmount)
                .HasColumnName("EnhancedAmount")
                .IsOptional();
            this.Property(x => x.ChangeToCash)
                .HasColumnName("ChangeToCash")
                .IsRequired();
            this.Property(x => x.ChangeToCashOption)
                .HasColumnName("ChangeToCashOption")
                .IsOptional();
            this.Property(x => x.BeginningOfYear)
                .HasColumnName("BeginningOfYear")
                .IsOptional();

            // HasForeignKey binds the CoverageId property mapped above as the relationship's key,
            // so the column and the Coverage link are one value. Because the link is required, an
            // option cannot be saved without a coverage.
            this.HasRequired(x => x.Coverage).WithMany(p => p.DividendOptions).HasForeignKey(x => x.CoverageId);
        }
    }
}
