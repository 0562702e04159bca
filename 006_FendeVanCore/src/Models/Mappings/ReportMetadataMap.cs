/*
 * Maps ReportMetadata to tblReportMetadata with a generated key and a required link to one Report
 * through ReportId.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class ReportMetadataMap : EntityTypeConfiguration<ReportMetadata>
    {
        public ReportMetadataMap(string schema = "Common",
            bool skipSharedEntitiesNavigationProperties = false)
        {
            // Table & Column Mappings
            ToTable(@"tblReportMetadata", schema);
            // Primary Key
            HasKey(x => x.ReportMetadataId);
            // Only the key is mapped explicitly; ReportId and any other properties keep EF's
            // default column names.
            Property(x => x.ReportMetadataId).HasColumnName(@"ReportMetadataId").IsRequired().
                HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            // Foreign keys
            HasRequired(x => x.Report)
                .WithMany()
                .HasForeignKey(o => o.ReportId);
        }
    }
}
