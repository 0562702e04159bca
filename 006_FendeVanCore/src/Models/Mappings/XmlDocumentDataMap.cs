/*
 * Maps stored XML document content to tblXmlDocumentData as the dependent half of a one-to-one
 * link with XmlDocumentDef. It shares that definition's DocumentId as its key, so the database
 * does not generate it.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace FendeVan.Core.Models.Mappings
{
    public class XmlDocumentDataMap : EntityTypeConfiguration<XmlDocumentData>
    {
        public XmlDocumentDataMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false)
        {
            // The schema is joined into one dotted name, which EF splits into schema and table.
            this.ToTable($"{schema}.tblXmlDocumentData");
            this.HasKey(x => x.DocumentId);

            this.Property(x => x.DocumentId)
                .HasColumnName("DocumentId")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            this.Property(x => x.DocumentXml)
                .HasColumnName("DocumentXml")
                .IsRequired();
            
            this.HasRequired(x => x.XmlDocumentDef).WithOptional(xdd => xdd.XmlDocumentData);
        }
    }
}
