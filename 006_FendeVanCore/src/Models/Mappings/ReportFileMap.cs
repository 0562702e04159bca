/*
 * Maps ReportFile, a file attached to a report, to tblReportFile. Each row holds the file content,
 * its name and its optional size and type. Each row must reference a Report, which lists its files
 * as AttachedFiles.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class ReportFileMap : EntityTypeConfiguration<ReportFile>
    {
        public ReportFileMap(string schema = "Common",
            bool skipSharedEntitiesNavigationProperties = false)
        {
            // Table & Column Mappings
            ToTable(@"tblReportFile", schema);
            // Primary Key
            HasKey(x => x.ReportFileId);
            Property(x => x.ReportFileId).HasColumnName(@"ReportFileId").IsRequired().
                HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            Property(x => x.ReportId).HasColumnName(@"ReportId").IsRequired();
            // FileName is required, so saving a file without a name fails.
            Property(x => x.FileName).HasColumnName(@"FileName").IsRequired();
            Property(x => x.FileSize).HasColumnName(@"FileSize").IsOptional();
            Property(x => x.FileType).HasColumnName(@"FileType").IsOptional();
            // File holds the required content; FileSize is a separate optional column, so nothing
            // here keeps it equal to the stored content length.
            Property(x => x.File).HasColumnName(@"File").IsRequired();
            // Foreign keys
            HasRequired(x => x.Report)
                .WithMany(p => p.AttachedFiles)
                .HasForeignKey(ic => ic.ReportId);
        }
    }
}
