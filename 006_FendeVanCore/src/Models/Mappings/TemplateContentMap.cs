/*
 * Maps template content rows to tblTemplateContent, with names, descriptions, an optional image, a
 * language, required created and modified dates, and a required TemplateId that links each row to
 * one Template.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class TemplateContentMap : EntityTypeConfiguration<TemplateContent>
    {
        public TemplateContentMap(string schema = "dbo", bool skipSharedEntitiesNavigationProperties = false)
        {
            // As in TemplateMap, the table is always placed in dbo, and the schema argument, which
            // defaults to dbo, is used only for key generation through IdentityOption.
            this.ToTable("tblTemplateContent", "dbo");
            this.HasKey(x => x.TemplateContentId);

            this.Property(x => x.TemplateContentId)
                .HasColumnName("TemplateContentId")
                .IsRequired()
                .HasDatabaseGeneratedOption(schema.IdentityOption());
            this.Property(x => x.TemplateName)
                .HasColumnName("TemplateName")
                .IsRequired();
            // ShortDescription is the only column here with a length limit, 200; TemplateName and
            // LongDescription have none set.
            this.Property(x => x.ShortDescription)
                .HasColumnName("ShortDescription")
                .IsRequired()
                .HasMaxLength(200);
            this.Property(x => x.LongDescription)
                .HasColumnName("LongDescription")
                .IsOptional();
            this.Property(x => x.Image)
                .HasColumnName("Image")
                .IsOptional();
            this.Property(x => x.Language)
                .HasColumnName("Language")
                .IsRequired();
            this.Property(x => x.CreatedDate)
                .HasColumnName("CreatedDate")
                .IsRequired();
            this.Property(x => x.ModifiedDate)
                .HasColumnName("ModifiedDate")
                .IsRequired();
            this.Property(x => x.TemplateId)
                .HasColumnName("TemplateId")
                .IsRequired();

            // WithMany() names no collection, while TemplateMap declares the TemplateContents side
            // over the same TemplateId key.
            this.HasRequired(c => c.Template).WithMany().HasForeignKey(c => c.TemplateId);
        }
    }
}
