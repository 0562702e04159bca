/*
 * Maps UnderwritingRequirementCondition to dbo.tblUnderwritingRequirementCondition. Each condition
 * is a rule row with optional age and amount ranges and an optional smoker flag, for a required
 * product code. It owns a list of UnderwritingRequirements.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class UnderwritingRequirementConditionMap : EntityTypeConfiguration<UnderwritingRequirementCondition>
    {
        public UnderwritingRequirementConditionMap(string schema = "dbo",
            bool skipSharedEntitiesNavigationProperties = false)
        {
            // Table & Column Mappings
            ToTable(@"tblUnderwritingRequirementCondition", "dbo");
            // Primary Key
            HasKey(x => x.UnderwritingRequirementConditionId);
            Property(x => x.UnderwritingRequirementConditionId).HasColumnName("UnderwritingRequirementConditionId")
                .IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            // The age and amount bounds are each nullable; nothing here requires StartAge to be at
            // most EndAge, or StartAmount to be at most EndAmount.
            Property(x => x.StartAge).HasColumnName(@"StartAge").IsOptional();
            Property(x => x.EndAge).HasColumnName(@"EndAge").IsOptional();
            Property(x => x.StartAmount).HasColumnName(@"StartAmount").IsOptional();
            Property(x => x.EndAmount).HasColumnName(@"EndAmount").IsOptional();
            Property(x => x.ProductCode).HasColumnName(@"ProductCode").IsRequired();
            // Smoker is optional, so a condition may leave smoking status unset.
            Property(x => x.Smoker).HasColumnName(@"Smoker").IsOptional();
            // Each requirement belongs to exactly one condition through
            // UnderwritingRequirementConditionId, which is also part of the requirement's
            // composite key.
            HasMany(x => x.UnderwritingRequirements)
                .WithRequired(x => x.UnderwritingRequirementCondition)
                .HasForeignKey(x => x.UnderwritingRequirementConditionId);
        }
    }
}
