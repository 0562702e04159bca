/*
 * Maps the agent-to-delegate link onto the tblAgentDelegate join table, where each row pairs an
 * agent with one of its delegates and both ends must exist.
 */
namespace FendeVan.Core.Models.Mappings
{
    using System.Data.Entity.ModelConfiguration;

    internal class AgentDelegateMap : EntityTypeConfiguration<AgentDelegate>
    {
        public AgentDelegateMap(string schema = "dbo", bool skipDatabaseGeneratedOption = false)
        {
            ToTable("dbo.tblAgentDelegate");
            // The composite key lets the same agent and delegate pair be stored only once.
            HasKey(x => new { x.AgentId, x.DelegateId });
            
            Property(x => x.AgentId).HasColumnName("AgentId").IsRequired();
            Property(x => x.DelegateId).HasColumnName("DelegateId").IsRequired();

            HasRequired(x => x.Agent).WithMany(a => a.Delegates).HasForeignKey(ad => ad.AgentId);
            HasRequired(x => x.Delegate).WithMany(a => a.Delegators).HasForeignKey(ad => ad.DelegateId);

        }
    }
}
