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
	public class FundClassMap : EntityTypeConfiguration<FundClass>
	{
		public FundClassMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false) 
		{
			// The schema argument picks the table's schema and whether the key is
			// identity-generated.
			this.ToTable("tblFundClass", schema);
			this.HasKey(x => x.FundClassId);
			this.Property(x => x.FundClassId).HasColumnName("FundClassId").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
			// Enum stored as its integer value, so the numbering of FundClassType members must
			// stay fixed.
			this.Property<FundClassType>(x => x.FundClassType).HasColumnName("FundClassType").IsRequired();
			this.Property(x => x.AnnuityId).HasColumnName("AnnuityId").IsRequired();

			// Also declared from the annuity side in AnnuityMap with AnnuityId as the key. Both
			// ends must stay consistent.
			this.HasRequired(x => x.Annuity)
					.WithMany(p => p.FundClasses);
			// Each allocation requires this fund class, and FundClassId is its foreign key.
			this.HasMany(x => x.FundClassAssetAllocations)
					.WithRequired(x => x.FundClass)
					.HasForeignKey(allocation => allocation.FundClassId);
		}
	}
}
