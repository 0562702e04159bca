/*
 * Maps templates to tblTemplate in dbo, each with visibility, agent and policy ids and owning many
 * TemplateContent rows through TemplateId. The Agent relationship is mapped or ignored according
 * to skipSharedEntitiesNavigationProperties.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.Mappings
{
    public class TemplateMap : EntityTypeConfiguration<Template>
    {
        public TemplateMap(string schema = "dbo", bool skipSharedEntitiesNavigationProperties = false)
        {
            this.ToTable("tblTemplate", "dbo");
            this.HasKey(x => x.TemplateId);

            this.Property(x => x.TemplateId)
                .HasColumnName("TemplateId")
                .IsRequired()
                .HasDatabaseGeneratedOption(schema.IdentityOption());
            this.Property(x => x.Visibility)
                .HasColumnName("Visibility")
                .IsRequired();
            this.Property(x => x.AgentId)
                .HasColumnName("AgentId")
                .IsRequired();
            // PolicyId is a required column, but this map configures no policy relationship, so it
            // is stored as a plain value.
            this.Property(x => x.PolicyId)
                .HasColumnName("PolicyId")
                .IsRequired();
            
            // The link is required on the content side, so a TemplateContent row cannot be saved
            // without its template.
            this.HasMany(c => c.TemplateContents).WithRequired(p => p.Template).HasForeignKey(p => p.TemplateId);
            
            if (skipSharedEntitiesNavigationProperties)
            {
                this.Ignore(x => x.Agent);
            }
            else
            {
                this.HasRequired(x => x.Agent).WithMany().HasForeignKey(c => c.AgentId);
            }
        }
    }
}
