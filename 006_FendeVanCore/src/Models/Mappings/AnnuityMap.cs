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
	public class AnnuityMap : EntityTypeConfiguration<Annuity>
	{
		public AnnuityMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false) 
		{
			// The schema argument picks the table's schema. It also decides whether AnnuityId is
			// identity-generated.
			this.ToTable("tblAnnuity", schema);
			this.HasKey(x => x.AnnuityId);
			this.Property(x => x.AnnuityId).HasColumnName("AnnuityId").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
			this.Property(x => x.PolicyId).HasColumnName("PolicyId").IsRequired();
			this.Property(x => x.ProductCode).HasColumnName("ProductCode").IsOptional();
			this.Property(x => x.CertainPeriod).HasColumnName("CertainPeriod").IsOptional();
			// Enum properties are stored as their integer values, so renumbering an enum member
			// changes how existing rows are read.
			this.Property<AnnuityPlanType>(x => x.PlanType).HasColumnName("PlanType").IsRequired();
			this.Property<AnnuityLivesType>(x => x.AnnuityLivesType).HasColumnName("AnnuityLivesType").IsRequired();
			this.Property<AnnuityEconomicScenarioType>(x => x.EconomicScenarioType).HasColumnName("EconomicScenarioType").IsRequired();
			this.Property<AnnuityInterestRateType>(x => x.InterestRateType).HasColumnName("InterestRateType").IsRequired();
			// Nullable enum, so a row may have no wizard mode stored.
			this.Property<AnnuityWizardMode>(x => x.WizardMode).HasColumnName("WizardMode").IsOptional();
			this.Property(x => x.ElectedAge).HasColumnName("ElectedAge").IsOptional();
			this.Property(x => x.MappingIdentifier).HasColumnName("MappingIdentifier").IsOptional();

			// Every annuity must belong to a policy. PolicyId is required, so an annuity cannot be
			// saved without one.
			this.HasRequired(x => x.Policy)
					.WithMany(p => p.Annuities);
			this.HasMany(x => x.Riders)
					.WithRequired(ct => ct.Annuity)
					.HasForeignKey(ct => ct.AnnuityId);
			// Transactions link to an annuity optionally, so a transaction row may have a null
			// AnnuityId.
			this.HasMany(x => x.Transactions)
					.WithOptional(ct => ct.Annuity)
					.HasForeignKey(ct => ct.AnnuityId);
			// No back-navigation is given here. InsuredAnnuityMap configures the same foreign key
			// with its Annuity navigation, and both must name AnnuityId or the model gets
			// conflicting relationships.
			this.HasMany(x => x.InsuredAnnuities)
					.WithRequired()
					.HasForeignKey(ia => ia.AnnuityId);
			this.HasMany(x => x.FundClasses)
					.WithRequired(fc => fc.Annuity)
					.HasForeignKey(fc => fc.AnnuityId);
			// Graphs may hang off an annuity, a policy or a coverage, so AnnuityId stays nullable.
			this.HasMany(x => x.Graphs)
					.WithOptional(g => g.Annuity)
					.HasForeignKey(g => g.AnnuityId);
		}
	}
}
