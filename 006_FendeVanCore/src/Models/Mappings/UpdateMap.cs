/*
 * Maps application updates onto tblUpdate. Each row has an application tag and required major,
 * minor and patch versions, plus optional creator, comment, creation date and mandatory flag, and
 * may own one content row.
 */
using System.ComponentModel.DataAnnotations.Schema;
using FendeVan.Core.Infrastructure.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    using System.Data.Entity.ModelConfiguration;
    using FendeVan.Shared.Migrations.Helpers;

    internal class UpdateMap : EntityTypeConfiguration<Update>
    {
        public UpdateMap(string schema = "dbo", bool skipDatabaseGeneratedOption = false)
        {
            ToTable("dbo.tblUpdate");
            HasKey(x => x.UpdateId);
            
            Property(x => x.UpdateId).HasColumnName("UpdateId").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            Property(x => x.ApplicationTag).HasColumnName("ApplicationTag").IsRequired();
            Property(x => x.MajorVersion).HasColumnName("MajorVersion").IsRequired();
            Property(x => x.MinorVersion).HasColumnName("MinorVersion").IsRequired();
            Property(x => x.PatchVersion).HasColumnName("PatchVersion").IsRequired();
            Property(x => x.Creator).HasColumnName("Creator").IsOptional();
            Property(x => x.Comment).HasColumnName("Comment").IsOptional();
            // CreatedOn and IsMandatory are optional, so their columns are nullable and an update
            // can exist without either.
            Property(x => x.CreatedOn).HasColumnName("CreatedOn").IsOptional();
            Property(x => x.IsMandatory).HasColumnName("IsMandatory").IsOptional();
            // Mirrors UpdateContentMap, where UpdateContent takes UpdateId as its key.
            HasOptional(x => x.UpdateContent).WithRequired(uc => uc.Update);
        }
    }
}
