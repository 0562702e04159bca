/*
 * Maps the stored content of a binary document to tblBinaryDocumentData as the dependent half of a
 * one-to-one link with its definition row, reusing the definition's DocumentId as its own key.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class BinaryDocumentDataMap : EntityTypeConfiguration<BinaryDocumentData>
    {
        public BinaryDocumentDataMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false)
        {
            this.ToTable("tblBinaryDocumentData", schema);
            this.HasKey(x => x.DocumentId);

            // The database does not generate this key, because the value comes from the
            // BinaryDocumentDef row it belongs to.
            this.Property(x => x.DocumentId)
                .HasColumnName("DocumentId")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            this.Property(x => x.DocumentData)
                .HasColumnName("DocumentData")
                .IsRequired()
                .HasMaxLength(int.MaxValue);
            
            this.HasRequired(x => x.BinaryDocumentDef).WithOptional(xdd => xdd.BinaryDocumentData);
        }
    }
}
