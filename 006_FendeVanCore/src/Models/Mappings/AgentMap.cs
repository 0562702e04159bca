/*
 * Configures how Entity Framework maps Agent to tblAgent in the given schema. It sets an identity
 * key, required and optional columns with their string lengths, and one-to-many links from an
 * agent to its portfolios, case authorities, roles, delegation rows and templates. All setup
 * happens in the constructor; the instance only describes the model and reads or writes no data.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    /// <summary>
    /// Summary description for AgentMap
    /// </summary>
    internal class AgentMap : EntityTypeConfiguration<Agent>
    {
        public AgentMap(string schema = "dbo", bool skipDatabaseGeneratedOption = false)
        {
            // The schema is joined into the table name just below, so it is checked first; an
            // empty schema would otherwise give the name ".tblAgent".
            Assertion.NotNullOrEmpty(schema, "Schema should not be empty.");

            ToTable(schema + ".tblAgent");
            
            // Primary key
            HasKey(x => x.AgentId);
            Property(x => x.AgentId)
                .HasColumnName("AgentId")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));

            Property(x => x.Code)
                .HasColumnName("Code")
                .IsRequired()
                .HasMaxLength(50);

            Property(x => x.FirstName)
                .HasColumnName("FirstName")
                .IsOptional()
                .HasMaxLength(200);

            Property(x => x.LastName)
                .HasColumnName("LastName")
                .IsOptional()
                .HasMaxLength(200);

            Property(x => x.CompanyName)
                .HasColumnName("CompanyName")
                .IsOptional()
                .HasMaxLength(300);

            Property(x => x.Email)
                .HasColumnName("Email")
                .IsOptional()
                .HasMaxLength(200);

            Property(x => x.IsGuest)
                .HasColumnName("IsGuest")
                .IsOptional();

            Property(x => x.CreatedDate)
                .HasColumnName("CreatedDate")
                .IsRequired();

            Property(x => x.ModifiedDate)
                .HasColumnName("ModifiedDate")
                .IsRequired();

            Property(x => x.UserGroup)
                .HasColumnName("UserGroup")
                .IsOptional();



            // No HasForeignKey is given for portfolios, so Entity Framework's naming conventions
            // pick the foreign key column instead of this map.
            HasMany(x => x.Portfolios)
                .WithRequired(c => c.Agent);

            HasMany(x => x.CaseAuthorities)
                .WithRequired(c => c.Agent)
                .HasForeignKey(c => c.AgentId);

            HasMany(x => x.AgentRoles)
                .WithRequired(ar => ar.Agent)
                .HasForeignKey(ar => ar.AgentId);

            // Delegators and Delegates are two separate relationships. Delegators holds rows whose
            // DelegateId is this agent, and Delegates holds rows whose AgentId is this agent. Each
            // pairs with its own navigation, so the two are not merged.
            HasMany(x => x.Delegators)
                .WithRequired(ad => ad.Delegate)
                .HasForeignKey(ad => ad.DelegateId);

            HasMany(x => x.Delegates)
                .WithRequired(ad => ad.Agent)
                .HasForeignKey(ad => ad.AgentId);

            HasMany(x => x.Templates)
                .WithRequired(ad => ad.Agent)
                .HasForeignKey(ad => ad.AgentId);
        }
    }
}
