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
	public class FundClassAssetAllocationMap : EntityTypeConfiguration<FundClassAssetAllocation>
	{
		public FundClassAssetAllocationMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false) 
		{
			// The schema argument picks the table's schema and whether the key is
			// identity-generated.
			this.ToTable("tblFundClassAssetAllocation", schema);
			this.HasKey(x => x.FundClassAssetAllocationId);
			this.Property(x => x.FundClassAssetAllocationId).HasColumnName("FundClassAssetAllocationId").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
			// Enum stored as its integer value. Renumbering FundClassAssetAllocationType changes
			// how stored rows are read.
			this.Property<FundClassAssetAllocationType>(x => x.FundClassAssetAllocationType).HasColumnName("FundClassAssetAllocationType").IsRequired();
			// Required foreign key, so every allocation belongs to exactly one fund class.
			this.Property(x => x.FundClassId).HasColumnName("FundClassId").IsRequired();

			// This is the same relationship FundClassMap configures from the other side. Both ends
			// must agree on FundClassId.
			this.HasRequired(x => x.FundClass)
					.WithMany(fundClass => fundClass.FundClassAssetAllocations);
		}
	}
}
