/* 
 * BLToolkit EntityBuilder
 *
 * This code was generated automatically on: 2018-08-17 17:06:12.
 * It went through minimal manual editing and reviewing, but DOES NOT mean that this is a ready-to-use
 * solution. Tweak and test this piece of code especially for performance issues, escalated max-relationships
 * depth changes and client role handling.
 * 
 * Please apply to the code generation process any improvements you can manually come up with.
 */

using System.Data.Entity.ModelConfiguration;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
	public class XmlDocumentDefMap : EntityTypeConfiguration<XmlDocumentDef>
	{
		public XmlDocumentDefMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false) 
		{
			// The schema argument picks the table's schema, so the same map can be registered once
			// for each schema.
			this.ToTable("tblXmlDocumentDef", schema);
			this.HasKey(x => x.DocumentId);
			// Whether the key is identity-generated is decided per schema by the helper, so key
			// values depend on which schema this map is built for.
			this.Property(x => x.DocumentId).HasColumnName("DocumentId").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
			this.Property(x => x.DocumentKey).HasColumnName("DocumentKey").IsRequired().HasMaxLength(100);
			this.Property(x => x.PolicyId).HasColumnName("PolicyId").IsOptional();
			this.Property(x => x.ModifiedDate).HasColumnName("ModifiedDate").IsOptional();
			this.Property(x => x.CreatedDate).HasColumnName("CreatedDate").IsOptional();
			this.Property(x => x.IllustrationLevel).HasColumnName("IllustrationLevel").IsOptional();

			this.HasOptional(x => x.Policy)
					.WithMany(p => p.XmlDocumentDefs);
			// Shared-primary-key one-to-one. A document may exist without data, but a data row
			// uses the document's key as its own and cannot exist without the document.
			this.HasOptional(x => x.XmlDocumentData)
					.WithRequired(xdd => xdd.XmlDocumentDef);
		}
	}
}
