/*
 * Maps portfolios to tblPortfolio and makes each portfolio the principal of its policies,
 * participants, PortfolioEApps, metadata and reports, all keyed by PortfolioId. The agent and
 * business-card links are either mapped as relationships or dropped, depending on
 * skipSharedEntitiesNavigationProperties, so the same model can be built with or without those
 * shared entities.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.Mappings
{
    public class PortfolioMap : EntityTypeConfiguration<Portfolio>
    {
        public PortfolioMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false)
        {
            this.ToTable("tblPortfolio", schema);
            this.HasKey(x => x.PortfolioId);

            this.Property(x => x.PortfolioId)
                .HasColumnName("PortfolioId")
                .IsRequired()
                .HasDatabaseGeneratedOption(schema.IdentityOption());
            this.Property(x => x.IssueStateCode)
                .HasColumnName("IssueStateCode")
                .IsOptional()
                .HasMaxLength(50);
            // AgentId is required in both branches below, so a portfolio row always needs an agent
            // value even when the Agent navigation is ignored.
            this.Property(x => x.AgentId)
                .HasColumnName("AgentId")
                .IsRequired();
            this.Property(x => x.BusinessCardId)
                .HasColumnName("BusinessCardId")
                .IsOptional();
            this.Property(x => x.Name)
                .HasColumnName("Name")
                .IsOptional()
                .HasMaxLength(255);
            this.Property(x => x.Status)
                .HasColumnName("Status")
                .IsRequired();
            this.Property(x => x.CreationMode)
                .HasColumnName("CreationMode")
                .IsOptional();
            this.Property(x => x.PortfolioServerId)
                .HasColumnName("PortfolioServerId")
                .IsOptional();
            this.Property(x => x.TemplateCode)
                .HasColumnName("TemplateCode")
                .IsOptional();
            this.Property(x => x.TemplateOrderCode)
                .HasColumnName("TemplateOrderCode")
                .IsOptional();

            // Policies, participants, PortfolioEApps and metadata cannot exist without a
            // portfolio, because their PortfolioId is required.
            this.HasMany(c => c.Policies).WithRequired(p => p.Portfolio).HasForeignKey(p => p.PortfolioId);
            this.HasMany(c => c.Participants).WithRequired(p => p.Portfolio).HasForeignKey(p => p.PortfolioId);
            this.HasMany(c => c.PortfolioEApps).WithRequired(p => p.Portfolio).HasForeignKey(p => p.PortfolioId);
            this.HasMany(x => x.Metadata).WithRequired(option => option.Portfolio).HasForeignKey(ic => ic.PortfolioId);
            // Reports use WithOptional, so a report's PortfolioId may be null and a report can
            // exist with no portfolio.
            this.HasMany(x => x.Reports).WithOptional(r => r.Portfolio).HasForeignKey(r => r.PortfolioId);
            
            // When shared entities are mapped elsewhere, the agent, business-card and case-authority links are
            // dropped; AgentId and BusinessCardId stay plain columns.
            if (skipSharedEntitiesNavigationProperties)
            {
                this.Ignore(x => x.BusinessCard);
                this.Ignore(x => x.Agent);
                this.Ignore(x => x.CaseAuthority);
            }
            else
            {
                // WithMany() with no argument means the business card has no collection pointing
                // back to portfolios.
                this.HasOptional(c => c.BusinessCard).WithMany().HasForeignKey(c => c.BusinessCardId);
                // With the agent required, AgentId must match an existing agent row for every
                // portfolio.
                this.HasRequired(x => x.Agent).WithMany().HasForeignKey(c => c.AgentId);
            }
        }
    }
}
