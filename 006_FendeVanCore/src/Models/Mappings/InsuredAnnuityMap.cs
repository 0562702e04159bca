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
	public class InsuredAnnuityMap : EntityTypeConfiguration<InsuredAnnuity>
	{
		public InsuredAnnuityMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false) 
		{
			// Link table between insured persons and annuities.
			this.ToTable("tblInsuredAnnuity", schema);
			// The composite key makes each insured-annuity pair unique. Linking the same pair
			// twice fails on insert.
			this.HasKey(x => new { x.InsuredId, x.AnnuityId });
			this.Property(x => x.InsuredId).HasColumnName("InsuredId").IsRequired();
			this.Property(x => x.AnnuityId).HasColumnName("AnnuityId").IsRequired();

			// Also declared in AnnuityMap without naming this navigation. Both must use AnnuityId
			// as the foreign key.
			this.HasRequired(x => x.Annuity)
					.WithMany(a => a.InsuredAnnuities)
					.HasForeignKey(ia => ia.AnnuityId);
			this.HasRequired(x => x.Insured)
					.WithMany(i => i.InsuredAnnuities)
					.HasForeignKey(ia => ia.InsuredId);
		}
	}
}
