/*
 * Maps PortfolioEApp to tblPortfolioEApp. Each row ties a portfolio to an EAppId and can
 * optionally tie it to a policy. The row has a generated key.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class PortfolioEAppMap : EntityTypeConfiguration<PortfolioEApp>
    {
        public PortfolioEAppMap(string schema = "Common",
            bool skipSharedEntitiesNavigationProperties = false)
        {
            // Table & Column Mappings
            ToTable(@"tblPortfolioEApp", schema);
            // Primary Key
            HasKey(x => x.PortfolioEAppId);
            Property(x => x.PortfolioEAppId).HasColumnName(@"PortfolioEAppId").IsRequired().
                HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            Property(x => x.PortfolioId).HasColumnName(@"PortfolioId").IsRequired();
            Property(x => x.EAppId).HasColumnName(@"EAppId").IsRequired();
            // PolicyId is nullable to match the optional Policy link below, so a row needs no
            // policy.
            Property(x => x.PolicyId).HasColumnName(@"PolicyId").IsOptional();
            // Foreign keys
            HasRequired(x => x.Portfolio)
                .WithMany();
            // Neither link names a foreign key property, so EF conventions decide which properties
            // serve as the keys; neither Portfolio nor Policy gets a collection back.
            HasOptional(x => x.Policy)
                .WithMany();
        }
    }
}
