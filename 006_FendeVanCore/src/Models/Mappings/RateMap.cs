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
	public class RateMap : EntityTypeConfiguration<Rate>
	{
		public RateMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false) 
		{
			this.ToTable("tblRate", schema);
			// The key property is InterestRateId, not RateId, so the key is named explicitly here.
			this.HasKey(x => x.InterestRateId);
			this.Property(x => x.InterestRateId).HasColumnName("InterestRateId").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
			this.Property(x => x.PolicyId).HasColumnName("PolicyId").IsOptional();
			this.Property<InterestRateType>(x => x.InterestRateType).HasColumnName("InterestRateType").IsRequired();
			this.Property<InterestRateSubType>(x => x.InterestRateSubType).HasColumnName("InterestRateSubType").IsOptional();
			this.Property<InterestRateMode>(x => x.InterestRateMode).HasColumnName("InterestRateMode").IsOptional();
			// Stored as decimal(19,4): up to 15 digits before the point and 4 after, for example
			// 12.3456. Any fifth decimal place is rounded when saved.
			this.Property(x => x.Value).HasColumnName("Value").IsOptional().HasPrecision(19, 4);
			// The age and year bounds are all nullable, so a rate row may give an age range, a
			// year range, both or neither.
			this.Property(x => x.FromAge).HasColumnName("FromAge").IsOptional();
			this.Property(x => x.ToAge).HasColumnName("ToAge").IsOptional();
			this.Property(x => x.FromYear).HasColumnName("FromYear").IsOptional();
			this.Property(x => x.ToYear).HasColumnName("ToYear").IsOptional();
			this.Property(x => x.InvestmentOptionId).HasColumnName("InvestmentOptionId").IsOptional();
			this.Property(x => x.Allocation).HasColumnName("Allocation").IsOptional();

			// The rate is mapped to a required Policy through PolicyId.
			this.HasRequired(x => x.Policy)
					.WithMany(c => c.Rates)
					.HasForeignKey(transaction => transaction.PolicyId);
			// Binding a rate to an investment option is optional. A rate without one has a null
			// InvestmentOptionId.
			this.HasOptional(x => x.InvestmentOption)
					.WithMany(x => x.InterestRates)
					.HasForeignKey(k => k.InvestmentOptionId);
		}
	}
}
