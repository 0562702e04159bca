/*
 * Maps case authority onto tblCaseAuthority. A row records which agent holds a portfolio, with
 * claim and last-action dates and optional host and client address text.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Core.Models.Mappings
{
    using System.Data.Entity.ModelConfiguration;

    internal class CaseAuthorityMap : EntityTypeConfiguration<CaseAuthority>
    {
        public CaseAuthorityMap(string schema = "dbo", bool skipDatabaseGeneratedOption = false)
        {
            ToTable("dbo.tblCaseAuthority");
            // The key is the portfolio id itself, so a portfolio can have at most one case
            // authority row.
            HasKey(x => x.PortfolioId);

            Property(x => x.PortfolioId).HasColumnName("PortfolioId").IsRequired();
            Property(x => x.AgentId).HasColumnName("AgentId").IsRequired();
            Property(x => x.ClaimDate).HasColumnName("ClaimDate").IsRequired();
            Property(x => x.LastActionDate).HasColumnName("LastActionDate").IsRequired();
            Property(x => x.HostName).HasColumnName("HostName").IsOptional().HasMaxLength(100);
            Property(x => x.ClientAddress).HasColumnName("ClientAddress").IsOptional().HasMaxLength(250);

            // Because of the shared key, PortfolioId serves as both the primary key and the
            // foreign key to the portfolio.
            this.HasRequired(c => c.Portfolio).WithOptional(p => p.CaseAuthority);
            // WithMany() without a navigation means agents expose no collection of their case
            // authorities.
            this.HasRequired(c => c.Agent).WithMany().HasForeignKey(c => c.AgentId);
        }
    }
}
