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
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
	public class InvestmentOptionTranslationMap : EntityTypeConfiguration<InvestmentOptionTranslation>
	{
		public InvestmentOptionTranslationMap(string schema = "dbo", bool skipSharedEntitiesNavigationProperties = false) 
		{
			// Always mapped to dbo whatever schema is passed in, so translations are shared across
			// schemas.
			this.ToTable("tblInvestmentOptionTranslation", "dbo");
			this.HasKey(x => x.InvestmentOptionTranslationId);
			// No column names are set here, so columns take the property names by convention.
			this.Property(x => x.InvestmentOptionTranslationId).IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
			this.Property(x => x.InvestmentOptionId).IsRequired();
			// Culture may be null. Value is always required.
			this.Property(x => x.Culture).IsOptional();
			this.Property(x => x.Value).IsRequired();

			// Each translation belongs to exactly one investment option through
			// InvestmentOptionId.
			this.HasRequired(x => x.InvestmentOption)
			    .WithMany(x => x.Translations)
			    .HasForeignKey(k => k.InvestmentOptionId);
		}
	}
}
