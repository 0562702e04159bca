/*
 * Maps Report to tblReport. Each report may link to a policy or a portfolio, and it has three
 * one-to-many children: option values, attached files and metadata. The report and file link, and
 * the report and option-value link, are also configured from the child maps. Those definitions
 * must name the same navigation and foreign key on both sides, or EF sees conflicting
 * relationships.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Shared.Migrations.Helpers;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.Mappings
{
    public class ReportMap : EntityTypeConfiguration<Report>
    {
        public ReportMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false)
        {
            // Table & Column Mappings
            ToTable(@"tblReport", schema);
            // Primary Key
            HasKey(x => x.ReportId);
            Property(x => x.ReportId).HasColumnName(@"ReportId").IsRequired().
                HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            // PolicyId and PortfolioId are both optional, so a report can belong to a policy, a
            // portfolio, both or neither; nothing here forces one.
            Property(x => x.PolicyId).HasColumnName(@"PolicyId").IsOptional();
            Property(x => x.PortfolioId).HasColumnName(@"PortfolioId").IsOptional();
            // UnderwritingRequirements and CommissionSummary are required, so saving a report with
            // either unset fails; the other report settings may be null.
            Property(x => x.UnderwritingRequirements).HasColumnName(@"UnderwritingRequirements").IsRequired();
            Property(x => x.CommissionSummary).HasColumnName(@"CommissionSummary").IsRequired();
            Property(x => x.CommissionOverride).HasColumnName(@"CommissionOverride").IsOptional();
            Property(x => x.ReportDurations).HasColumnName(@"ReportDurations").IsOptional();
            Property(x => x.DesignedFor).HasColumnName(@"DesignedFor").IsOptional().HasMaxLength(100);
            Property(x => x.Language).HasColumnName(@"Language").IsOptional();
            Property(x => x.ReportNotes).HasColumnName(@"ReportNotes").IsOptional();
            // These two links give Policy and Portfolio their Reports collections.
            HasOptional(x => x.Policy)
                .WithMany(p => p.Reports)
                .HasForeignKey(report => report.PolicyId);
            HasOptional(x => x.Portfolio)
                .WithMany(p => p.Reports)
                .HasForeignKey(report => report.PortfolioId);
            // Each option value row needs a ReportId; ReportReportOptionMap declares this same
            // link from its side.
            HasMany(x => x.ReportOptions)
                .WithRequired(option => option.Report)
                .HasForeignKey(ic => ic.ReportId);
            // ReportFileMap declares this same link from its side, using ReportId as well.
            HasMany(x => x.AttachedFiles)
                .WithRequired(option => option.Report)
                .HasForeignKey(ic => ic.ReportId);
            // Each metadata row must reference a report through ReportId.
            HasMany(x => x.Metadata)
                .WithRequired(option => option.Report)
                .HasForeignKey(ic => ic.ReportId);
        }
    }
}
