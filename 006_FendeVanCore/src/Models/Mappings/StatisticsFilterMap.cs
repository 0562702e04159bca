/*
 * Maps statistics filter rows to tblStatisticsFilter, holding an agent, a product, a quick date
 * filter, an optional date range, a role and an anonymous-user exclusion flag. The Agent
 * relationship is mapped or ignored according to skipSharedEntitiesNavigationProperties.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;
using FendeVan.Core.Models;

namespace FendeVan.Core.Models.Mappings
{
    public class StatisticsFilterMap : EntityTypeConfiguration<StatisticsFilter>
    {
        public StatisticsFilterMap(string schema = "dbo", bool skipSharedEntitiesNavigationProperties = false)
        {
            // The schema is fixed to dbo here, so the schema parameter reaches only the key's
            // IdentityOption call below.
            this.ToTable("tblStatisticsFilter", "dbo");
            this.HasKey(x => x.StatisticsFilterId);

            this.Property(x => x.StatisticsFilterId)
                .HasColumnName("StatisticsFilterId")
                .IsRequired()
                .HasDatabaseGeneratedOption(schema.IdentityOption());
            this.Property(x => x.AgentId)
                .HasColumnName("AgentId")
                .IsRequired();
            this.Property(x => x.Product)
                .HasColumnName("Product")
                .IsRequired();
            this.Property(x => x.DateQuickFilter)
                .HasColumnName("DateQuickFilter")
                .IsRequired();
            // Both ends of the date range are nullable, unlike the required DateQuickFilter.
            this.Property(x => x.DateFrom)
                .HasColumnName("DateFrom")
                .IsOptional();
            this.Property(x => x.DateTo)
                .HasColumnName("DateTo")
                .IsOptional();
            this.Property(x => x.Role)
                .HasColumnName("Role")
                .IsRequired();
            this.Property(x => x.ExcludeAnonymousUsers)
                .HasColumnName("ExcludeAnonymousUsers")
                .IsRequired();

            if (skipSharedEntitiesNavigationProperties)
            {
                // With the navigation ignored, AgentId remains a required plain column, and the
                // model has no relationship or foreign key for it.
                this.Ignore(x => x.Agent);
            }
            else
            {
                this.HasRequired(x => x.Agent).WithMany().HasForeignKey(c => c.AgentId);
            }
        }
    }
}
