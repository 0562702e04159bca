/*
 * Maps the Transaction entity onto tblTransaction, keyed by CaseTransactionId, with
 * CalcUniqueIdentifier as a second database-generated value. A transaction row carries amounts,
 * age and year ranges, increase settings and several type codes. It can belong to an annuity, a
 * coverage, a policy or a rider through four nullable foreign keys. The coverage relationship is
 * also declared in CoverageMap with the same CoverageId key, so a change there must be matched
 * here.
 */
using FendeVan.Core.Models.Constants;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class TransactionMap : EntityTypeConfiguration<Transaction>
    {
        /// <summary>
        /// The schema argument sets the table's schema and, through IdentityOption, the generation
        /// setting used for both CaseTransactionId and CalcUniqueIdentifier.
        /// </summary>
        public TransactionMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false)
        {
            // Properties
            ToTable("tblTransaction", schema);

            // Primary Key
            HasKey(x => x.CaseTransactionId);

            // Property 
            Property(x => x.CaseTransactionId)
                .HasColumnName("CaseTransactionId")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));

            // Each of the four owner keys (AnnuityId, CoverageId, PolicyId, RiderId) is nullable,
            // and this mapping places no rule on how many of them a row sets.
            Property(x => x.AnnuityId)
                .HasColumnName("AnnuityId")
                .IsOptional();

            Property(x => x.CoverageId)
                .HasColumnName("CoverageId")
                .IsOptional();

            Property(x => x.PolicyId)
                .HasColumnName("PolicyId")
                .IsOptional();

            Property(x => x.RiderId)
                .HasColumnName("RiderId")
                .IsOptional();

            Property(x => x.TransactionType)
                .HasColumnName("TransactionType")
                .IsRequired();

            Property(x => x.EntryType)
                .HasColumnName("EntryType")
                .IsOptional();

            Property(x => x.SubType)
                .HasColumnName("SubType")
                .IsOptional();

            // decimal(19,4) keeps 4 fractional digits and up to 15 integer digits, so an amount
            // such as 1500.2575 is stored exactly.
            Property(x => x.Amount)
                .HasColumnName("Amount")
                .IsOptional()
                .HasPrecision(19, 4);

            // StartAge and EndAge, like StartYear and EndYear below, are optional bounds, so a row
            // may give its range by age, by year, or not at all.
            Property(x => x.StartAge)
                .HasColumnName("StartAge")
                .IsOptional();

            Property(x => x.EndAge)
                .HasColumnName("EndAge")
                .IsOptional();

            Property(x => x.StartYear)
                .HasColumnName("StartYear")
                .IsOptional();

            Property(x => x.EndYear)
                .HasColumnName("EndYear")
                .IsOptional();

			// #CASE_CHAIN_ACTUAL Kept it at 5.2 for backward compatibility on the #CASE_CHAIN core level, by removing it, will need to change the calc functionality
			Property(x => x.IncreasePercent)
                .HasColumnName("IncreasePercent")
                .IsOptional()
                .HasPrecision(5, 2);

            // IncreaseAmount keeps the money scale of Amount, whereas IncreasePercent above is
            // limited to decimal(5,2), at most 999.99 with two decimals, so a value like 3.125
            // cannot be held exactly.
            Property(x => x.IncreaseAmount)
                .HasColumnName("IncreaseAmount")
                .IsOptional()
                .HasPrecision(19, 4);

            Property(x => x.Mode)
                .HasColumnName("Mode")
                .IsOptional();

            Property(x => x.TertiaryType)
                .HasColumnName("TertiaryType")
                .IsOptional();

            Property(x => x.Source)
                .HasColumnName("Source")
                .IsOptional();

            Property(x => x.Destination)
                .HasColumnName("Destination")
                .IsOptional();

            Property(x => x.SolveType)
                .HasColumnName("SolveType")
                .IsOptional();

            Property(x => x.IncreaseMode)
                .HasColumnName("IncreaseMode")
                .IsOptional();

            Property(x => x.TransitionRemainingBalanceInLastYear)
                .HasColumnName("TransitionRemainingBalanceInLastYear")
                .IsOptional();

            Property(x => x.Unit)
                .HasColumnName("Unit")
                .IsOptional();

            Property(x => x.EndUnitMode)
                .HasColumnName("EndUnitMode")
                .IsOptional();

            Property(x => x.Frequency)
                .HasColumnName("Frequency")
                .IsOptional();

            // This is a database generated guid
            Property(x => x.CalcUniqueIdentifier)
                .HasColumnName("CalcUniqueIdentifier")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));

            // Navigations
            HasOptional(x => x.Annuity)
                .WithMany(c => c.Transactions)
                .HasForeignKey(transaction => transaction.AnnuityId);

            // This is the same relationship that CoverageMap declares with
            // HasMany(Transactions).WithOptional(Coverage), so its key and optionality must match
            // there.
            HasOptional(x => x.Coverage)
                .WithMany(c => c.Transactions)
                .HasForeignKey(transaction => transaction.CoverageId);

            // The Policy and Rider links follow the same optional pattern as Annuity and Coverage,
            // each with its own Transactions collection on the owning entity.
            HasOptional(x => x.Policy)
                .WithMany(c => c.Transactions)
                .HasForeignKey(transaction => transaction.PolicyId);

            HasOptional(x => x.Rider)
                .WithMany(c => c.Transactions)
                .HasForeignKey(transaction => transaction.RiderId);
        }
    }
}
