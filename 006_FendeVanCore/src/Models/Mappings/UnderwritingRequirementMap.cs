/*
 * Maps UnderwritingRequirement to dbo.tblUnderwritingRequirement, keyed by its condition id and
 * Name together.
 */
using System.Data.Entity.ModelConfiguration;

namespace FendeVan.Core.Models.Mappings
{
    public class UnderwritingRequirementMap : EntityTypeConfiguration<UnderwritingRequirement>
    {
        public UnderwritingRequirementMap(string schema = "dbo",
            bool skipSharedEntitiesNavigationProperties = false)
        {
            // Table & Column Mappings
            ToTable(@"tblUnderwritingRequirement", "dbo");
            // Primary Key
            HasKey(x => new {x.UnderwritingRequirementConditionId, x.Name});
            // Because the key is this pair, one condition can't list the same Name twice and Name
            // must be non-null; the foreign key itself is named in
            // UnderwritingRequirementConditionMap.
            Property(x => x.UnderwritingRequirementConditionId).HasColumnName("UnderwritingRequirementConditionId").IsRequired();
            Property(x => x.Name).HasColumnName(@"Name").IsRequired();
            // Foreign keys
            HasRequired(x => x.UnderwritingRequirementCondition)
                .WithMany(urm => urm.UnderwritingRequirements);
        }
    }
}
