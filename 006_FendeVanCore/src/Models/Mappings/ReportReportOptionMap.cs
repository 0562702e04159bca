/*
 * Maps ReportReportOption to tblReportReportOption. Each row joins one Report to one ReportOption
 * and stores the Value chosen for that report. Both ReportId and ReportOptionId are required.
 * Report exposes these rows as ReportOptions, while ReportOption has no collection back.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class ReportReportOptionMap : EntityTypeConfiguration<ReportReportOption>
    {
        public ReportReportOptionMap(string schema = "Common",
            bool skipSharedEntitiesNavigationProperties = false)
        {
            // Table & Column Mappings
            ToTable(@"tblReportReportOption", schema);
            // Primary Key
            HasKey(x => x.ReportReportOptionId);
            Property(x => x.ReportReportOptionId).HasColumnName(@"ReportReportOptionId").IsRequired().
                HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            Property(x => x.ReportId).HasColumnName(@"ReportId").IsRequired();
            Property(x => x.ReportOptionId).HasColumnName(@"ReportOptionId").IsRequired();
            // Value is nullable, so a row can record an option with no value.
            Property(x => x.Value).HasColumnName(@"Value").IsOptional();
            // Foreign keys
            HasRequired(x => x.Report)
                .WithMany(p => p.ReportOptions)
                .HasForeignKey(ic => ic.ReportId);
            // The key is the generated ReportReportOptionId, so nothing in this mapping stops two
            // rows pairing the same report and option.
            HasRequired(x => x.ReportOption)
                .WithMany()
                .HasForeignKey(option => option.ReportOptionId);
        }
    }
}
