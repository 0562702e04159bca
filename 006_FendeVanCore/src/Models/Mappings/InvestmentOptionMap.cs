/*
 * Configures how Entity Framework 6 stores InvestmentOption rows in tblInvestmentOption. It sets
 * up the key, nullable rate, date and ordering columns, and two one-to-many links keyed by
 * InvestmentOptionId. The constructor does all the work: each call records a mapping rule on the
 * EntityTypeConfiguration base.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class InvestmentOptionMap : EntityTypeConfiguration<InvestmentOption>
    {
        /// <summary>
        /// The table is always placed in dbo, whatever schema is passed; schema reaches only the
        /// identity helper below.
        /// </summary>
        public InvestmentOptionMap(string schema = "dbo",
            bool skipSharedEntitiesNavigationProperties = false)
        {
            // Table & Column Mappings
            ToTable(@"tblInvestmentOption", "dbo");
            // Primary Key
            HasKey(x => x.InvestmentOptionId);
            // The helper chooses the key's generation option from the schema argument.
            Property(x => x.InvestmentOptionId).HasColumnName(@"InvestmentOptionId").IsRequired().
                HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            // The rate bounds are separate nullable columns; nothing here requires MinimumRate to
            // be at most MaximumRate, or DefaultRate to lie between them.
            Property(x => x.MinimumRate).HasColumnName("MinimumRate").IsOptional();
            Property(x => x.MaximumRate).HasColumnName("MaximumRate").IsOptional();
            Property(x => x.DefaultRate).HasColumnName("DefaultRate").IsOptional();
            Property(x => x.IsDefaultOption).HasColumnName("IsDefaultOption").IsRequired();
            Property(x => x.EffectiveDate).HasColumnName("EffectiveDate").IsOptional();
            Property(x => x.ExpirationDate).HasColumnName("ExpirationDate").IsOptional();
            Property(x => x.ProductCode).HasColumnName("ProductCode").IsOptional();
            Property(x => x.SortPosition).HasColumnName("SortPosition").IsOptional();
            // Translations have no navigation back, but each one must carry an InvestmentOptionId
            // that points at an existing option.
            HasMany(x => x.Translations)
                .WithRequired()
                .HasForeignKey(k => k.InvestmentOptionId);
            // Interest rates may exist without an option, so their InvestmentOptionId can be null.
            HasMany(x => x.InterestRates).WithOptional(x => x.InvestmentOption)
                .HasForeignKey(k => k.InvestmentOptionId);
        }
    }
}
