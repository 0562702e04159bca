/*
 * Configures, through the Entity Framework 6 fluent API, how the Coverage entity maps onto the
 * tblCoverage table in the schema passed to the constructor. The constructor sets the table, the
 * CoverageId key and each column's name, nullability and length. It then wires relationships: a
 * required Policy, an optional self-referencing parent with child coverages, and collections of
 * transactions, insured-coverage links, graphs and dividend options keyed by CoverageId. Some of
 * these relationships are also declared from the other side in the InsuredCoverage and Transaction
 * maps, so both sides must be kept in agreement.
 */
using FendeVan.Core.Models.Constants;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    /// <summary>
    /// Its settings apply when an instance is registered with the model builder's Configurations
    /// while the model is built.
    /// </summary>
    public class CoverageMap : EntityTypeConfiguration<Coverage>
    {
        /// <summary>
        /// The schema argument names the table's schema and is also handed to
        /// DatabaseGeneratedOptionHelper.IdentityOption, so the generation setting for CoverageId
        /// is chosen per schema rather than fixed here.
        /// </summary>
        public CoverageMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false)
        {
            // Properties
            ToTable("tblCoverage", schema);

            // Primary Key
            HasKey(x => x.CoverageId);

            // Property 
            Property(x => x.CoverageId)
                .HasColumnName("CoverageId")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));

            // Nullable because a top-level coverage has no parent; this column is the foreign key
            // of the self-reference configured below.
            Property(x => x.ParentCoverageId)
                .HasColumnName("ParentCoverageId")
                .IsOptional();

            Property(x => x.PolicyId)
                .HasColumnName("PolicyId")
                .IsRequired();

            Property(x => x.CoverageType)
                .HasColumnName("CoverageType")
                .IsRequired();

            Property(x => x.ProductCode)
                .HasColumnName("ProductCode")
                .IsRequired();

            // Limits ShortName to 50 characters; EF6 uses this for the column width and for its
            // validation on save.
            Property(x => x.ShortName)
                .HasColumnName("ShortName")
                .IsOptional()
                .HasMaxLength(50);

            Property(x => x.LevelTermPeriod)
                .HasColumnName("LevelTermPeriod")
                .IsOptional();

            Property(x => x.InitialGuaranteedPremiumPeriod)
                .HasColumnName("InitialGuaranteedPremiumPeriod")
                .IsOptional();

            Property(x => x.CoverageLivesType)
                .HasColumnName("CoverageLivesType")
                .IsRequired();

            Property(x => x.RenewalProtectionBenefit)
                .HasColumnName("RenewalProtectionBenefit")
                .IsRequired();

            Property(x => x.EarlyCoverageTermination)
                .HasColumnName("EarlyCoverageTermination")
                .IsRequired();

            Property(x => x.CoverageDuration)
                .HasColumnName("CoverageDuration")
                .IsOptional();

            Property(x => x.PermTableRating)
                .HasColumnName("PermTableRating")
                .IsOptional();

            Property(x => x.PremiumOptionDuration)
                .HasColumnName("PremiumOptionDuration")
                .IsOptional();

            Property(x => x.PremiumOptionToAge)
                .HasColumnName("PremiumOptionToAge")
                .IsOptional();

            Property(x => x.MappingIdentifier)
                .HasColumnName("MappingIdentifier")
                .IsOptional();

            Property(x => x.PremiumIncrease)
                .HasColumnName("PremiumIncrease")
                .IsOptional();

            Property(x => x.MaturityBenefitOption)
                .HasColumnName("MaturityBenefitOption")
                .IsOptional();

            Property(x => x.BenefitPeriod)
                .HasColumnName("BenefitPeriod")
                .IsOptional();

            Property(x => x.BenefitMode)
                .HasColumnName("BenefitMode")
                .IsOptional();

            // For Existing DB field
            Property(x => x.CostOfInsuranceType).HasColumnName("CostOfInsuranceType");

            // Navigations
            HasRequired(x => x.Policy).WithMany(p => p.Coverages);

            // Self-reference: a coverage may point to one parent through ParentCoverageId and be
            // the parent of many ChildCoverages, so coverages nest under one another, with
            // top-level rows holding a null ParentCoverageId.
            HasOptional(x => x.ParentCoverage)
                .WithMany(c => c.ChildCoverages)
                .HasForeignKey(c => c.ParentCoverageId);

            // Optional on the transaction side because Transaction.CoverageId is nullable;
            // TransactionMap declares the same relationship from its side with the same key.
            HasMany(x => x.Transactions)
                .WithOptional(ct => ct.Coverage)
                .HasForeignKey(ct => ct.CoverageId);

            // Each InsuredCoverage link row needs a coverage, and its CoverageId is also part of
            // that table's composite key.
            HasMany(x => x.InsuredCoverages)
                .WithRequired()
                .HasForeignKey(ic => ic.CoverageId);

            HasMany(x => x.Graphs)
                .WithOptional(g => g.Coverage)
                .HasForeignKey(g => g.CoverageId);

            // A dividend option cannot exist without its coverage, unlike graphs above, whose
            // CoverageId link is optional.
            HasMany(x => x.DividendOptions)
                .WithRequired(g => g.Coverage)
                .HasForeignKey(g => g.CoverageId);
        }
    }
}
