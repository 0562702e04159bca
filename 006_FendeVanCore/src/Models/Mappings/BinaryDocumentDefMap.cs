/*
 * Maps document definitions to tblBinaryDocumentDef, with required key, name and type columns and
 * optional policy, date and level columns. A definition may link to a policy, and it is the
 * principal of a one-to-one link whose dependent BinaryDocumentData row reuses this DocumentId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.Mappings
{
    public class BinaryDocumentDefMap : EntityTypeConfiguration<BinaryDocumentDef>
    {
        public BinaryDocumentDefMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false)
        {
            this.ToTable("tblBinaryDocumentDef", schema);
            this.HasKey(x => x.DocumentId);

            // IdentityOption, called on the schema name, decides whether the database generates
            // this key, so the same map can behave differently per schema.
            this.Property(x => x.DocumentId)
                .HasColumnName("DocumentId")
                .IsRequired()
                .HasDatabaseGeneratedOption(schema.IdentityOption());
            this.Property(x => x.DocumentKey)
                .HasColumnName("DocumentKey")
                .IsRequired()
                .HasMaxLength(100);
            this.Property(x => x.DocumentType)
                .HasColumnName("DocumentType")
                .IsRequired();
            this.Property(x => x.DocumentName)
                .HasColumnName("DocumentName")
                .IsRequired()
                .HasMaxLength(200);
            this.Property(x => x.PolicyId)
                .HasColumnName("PolicyId")
                .IsOptional();
            this.Property(x => x.ModifiedDate)
                .HasColumnName("ModifiedDate")
                .IsOptional();
            this.Property(x => x.CreatedDate)
                .HasColumnName("CreatedDate")
                .IsOptional();
            this.Property(x => x.IllustrationLevel)
                .HasColumnName("IllustrationLevel")
                .IsOptional();
            
            this.HasOptional(x => x.Policy).WithMany(p => p.BinaryDocumentDefs);
            // This mirrors the HasRequired/WithOptional declared in BinaryDocumentDataMap, and
            // both sides describe one relationship, so a change on one side must be matched on the
            // other. A definition may exist without stored content.
            this.HasOptional(x => x.BinaryDocumentData).WithRequired(bdd => bdd.BinaryDocumentDef);
        }
    }
}
