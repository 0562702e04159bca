/*
 * Maps an update's optional content onto tblUpdateContent, with a nullable external URI and
 * nullable inline content.
 */
using FendeVan.Core.Infrastructure.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    using System.Data.Entity.ModelConfiguration;

    internal class UpdateContentMap : EntityTypeConfiguration<UpdateContent>
    {
        public UpdateContentMap(string schema = "dbo", bool skipDatabaseGeneratedOption = false)
        {
            ToTable("dbo.tblUpdateContent");
            // UpdateId is both key and foreign key, so each update has at most one content row.
            HasKey(x => x.UpdateId);

            Property(x => x.ExternalContentUri).HasColumnName("ExternalContentUri").IsOptional();
            Property(x => x.Content).HasColumnName("Content").IsOptional();
            HasRequired(x => x.Update).WithOptional(u => u.UpdateContent);
        }
    }
}
