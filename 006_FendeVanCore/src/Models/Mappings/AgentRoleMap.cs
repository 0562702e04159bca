/*
 * Maps the AgentRole join rows to tblAgentRole, linking each agent to each role it holds through a
 * composite key and two required foreign keys.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Core.Models;

namespace FendeVan.Core.Models.Mappings
{
    public class AgentRoleMap : EntityTypeConfiguration<AgentRole>
    {
        public AgentRoleMap(string schema = "dbo", bool skipDatabaseGeneratedOption = false)
        {
            Assertion.NotNullOrEmpty(schema, "Schema should not be empty.");

            ToTable(schema + ".tblAgentRole");

            // Primary key
            HasKey(x => new {x.AgentId, x.RoleId});

            // The AgentId and RoleId pair is the key, so an agent can hold a given role only once,
            // while one role may still have many agents.
            Property(x => x.AgentId)
                .HasColumnName("AgentId")
                .IsRequired();

            Property(x => x.RoleId)
                .HasColumnName("RoleId")
                .IsRequired();

            HasRequired(x => x.Role)
                .WithMany(r => r.AgentRoles)
                .HasForeignKey(ar => ar.RoleId);

            HasRequired(x => x.Agent)
                .WithMany(a => a.AgentRoles)
                .HasForeignKey(ar => ar.AgentId);
        }
    }
}
