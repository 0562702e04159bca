/*
 * Maps usage metrics onto tblUsageMetric. Each row has a required type and date, optional metric
 * values, and optional context such as portfolio, policy, agent, product code, controller and host
 * name.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Core.Models.Mappings
{
    using System.Data.Entity.ModelConfiguration;

    public class UsageMetricMap : EntityTypeConfiguration<UsageMetric>
    {
        public UsageMetricMap(string schema = "dbo", bool skipDatabaseGeneratedOption = false)
        {
            ToTable("dbo.tblUsageMetric");
            HasKey(x => x.UsageMetricId);

            // Unlike the other maps here, the key is set to Identity directly rather than through
            // the schema-based helper, so the database generates it on insert.
            Property(x => x.UsageMetricId).HasColumnName("UsageMetricId").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            Property(x => x.UsageMetricType).HasColumnName("UsageMetricType").IsRequired();
            Property(x => x.MetricValue).HasColumnName("MetricValue").IsOptional();
            Property(x => x.AdditionalMetricValue).HasColumnName("AdditionalMetricValue").IsOptional();
            Property(x => x.Date).HasColumnName("Date").IsRequired();
            // No relationship is configured here for these ids; they are mapped only as optional
            // scalar columns.
            Property(x => x.PortfolioId).HasColumnName("PortfolioId").IsOptional();
            Property(x => x.PolicyId).HasColumnName("PolicyId").IsOptional();
            Property(x => x.AgentId).HasColumnName("AgentId").IsOptional();
            Property(x => x.AgentCode).HasColumnName("AgentCode").IsOptional().HasMaxLength(100);
            Property(x => x.ProductCode).HasColumnName("ProductCode").IsOptional().HasMaxLength(100);
            // HasMaxLength(null) sets no explicit length, unlike the 100- and 200-character limits
            // on the nearby text columns.
            Property(x => x.AgentRole).HasColumnName("AgentRole").IsOptional().HasMaxLength(null);
            Property(x => x.Controller).HasColumnName("Controller").IsOptional().HasMaxLength(100);
            Property(x => x.HostName).HasColumnName("HostName").IsOptional().HasMaxLength(200);
        }
    }
}
