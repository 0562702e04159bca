/*
 * Maps ReportOption to dbo.tblReportOption. A ReportOption is the option definition that
 * ReportReportOption rows point to. It holds each option's key, type, editability, default value,
 * sort order, and the product codes and report type it applies to. This map declares no
 * relationships itself.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.Mappings
{
    public class ReportOptionMap : EntityTypeConfiguration<ReportOption>
    {
        /// <summary>
        /// The table is fixed to dbo.
        /// </summary>
        public ReportOptionMap(string schema = "dbo",
            bool skipSharedEntitiesNavigationProperties = false)
        {
            // Table & Column Mappings
            ToTable(@"tblReportOption", "dbo");
            // Primary Key
            HasKey(x => x.ReportOptionId);
            // Unlike most of the maps here, this key gets no database-generated option, so EF's
            // key conventions decide how it is generated.
            Property(x => x.ReportOptionId).HasColumnName(@"ReportOptionId").IsRequired();
            Property(x => x.ReportOptionKey).HasColumnName(@"ReportOptionKey").IsRequired();
            Property(x => x.ReportOptionType).HasColumnName(@"ReportOptionType").IsRequired();
            Property(x => x.IsEditable).HasColumnName(@"IsEditable").IsRequired();
            Property(x => x.DefaultValue).HasColumnName(@"DefaultValue").IsOptional();
            Property(x => x.SortOrder).HasColumnName(@"SortOrder").IsOptional();
            Property(x => x.PolicyProductGroupCode).HasColumnName(@"PolicyProductGroupCode").IsOptional();
            // PolicyProductCode is required while PolicyProductGroupCode and PolicyProductType are
            // optional, so every option names a product code.
            Property(x => x.PolicyProductCode).HasColumnName(@"PolicyProductCode").IsRequired();
            Property(x => x.ReportOptionReportType).HasColumnName(@"ReportOptionReportType").IsOptional();
            Property(x => x.PolicyProductType).HasColumnName(@"PolicyProductType").IsOptional();
        }
    }
}
