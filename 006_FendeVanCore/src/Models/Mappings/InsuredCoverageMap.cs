/*
 * Maps the InsuredCoverage link entity onto tblInsuredCoverage, joining insureds to coverages. Its
 * composite key of InsuredId, CoverageId and InsuredType lets the same insured be tied to the same
 * coverage once per insured type, but never twice with the same type.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class InsuredCoverageMap : EntityTypeConfiguration<InsuredCoverage>
    {
        public InsuredCoverageMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false)
        {
            // Properties
            ToTable("tblInsuredCoverage", schema);

            // Primary Key
            HasKey(x => new { x.InsuredId, x.CoverageId, x.InsuredType });

            // Property 
            Property(x => x.InsuredId)
                .HasColumnName("InsuredId")
                .IsRequired();

            Property(x => x.InsuredType)
                .HasColumnName("InsuredType")
                .IsRequired();

            Property(x => x.CoverageId)
                .HasColumnName("CoverageId")
                .IsRequired();

            // Navigations
            HasRequired(x => x.Coverage)
                .WithMany(c => c.InsuredCoverages)
                .HasForeignKey(ic => ic.CoverageId);

            // Together with the Coverage relationship above, this makes the table a many-to-many
            // bridge; both foreign keys are key columns, so neither can be null.
            HasRequired(x => x.Insured)
                .WithMany(i => i.InsuredCoverages)
                .HasForeignKey(ic => ic.InsuredId);
        }
    }
}
