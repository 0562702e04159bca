/* 
 * BLToolkit EntityBuilder
 *
 * This code was generated automatically on: 2018-08-17 17:06:13.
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
	public class InsuredRelationMap : EntityTypeConfiguration<InsuredRelation>
	{
		public InsuredRelationMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false) 
		{
			// A directed relation between two insured persons.
			this.ToTable("tblInsuredRelation", schema);
			// The relation type is part of the key, so the same parent and child may be linked
			// more than once, but only with different relation types.
			this.HasKey(x => new { x.ParentInsuredId, x.ChildInsuredId, x.InsuredRelationType });
			this.Property(x => x.ParentInsuredId).HasColumnName("ParentInsuredId").IsRequired();
			// Enum stored as its integer value. Renumbering InsuredType members changes how stored
			// relations are read.
			this.Property<InsuredType>(x => x.InsuredRelationType).HasColumnName("InsuredRelationType").IsRequired();
			this.Property(x => x.ChildInsuredId).HasColumnName("ChildInsuredId").IsRequired();

			// Two required foreign keys point at the insured entity. Each side gets its own
			// collection so the two relationships stay distinct.
			this.HasRequired(x => x.ParentInsured)
					.WithMany(i => i.InsuredChildRelations)
					.HasForeignKey(i => i.ParentInsuredId);
			this.HasRequired(x => x.ChildInsured)
					.WithMany(i => i.InsuredParentRelations)
					.HasForeignKey(i => i.ChildInsuredId);
		}
	}
}
