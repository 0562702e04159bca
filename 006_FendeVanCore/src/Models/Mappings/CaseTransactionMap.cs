/*
 * Maps CaseTransaction to tblCaseTransaction, by default in the Common schema. The key's
 * generation mode follows skipDatabaseGeneratedOption, and only TransactionType is required among
 * the descriptive columns. Money and percent values get fixed decimal precision, and there are
 * three optional links to an annuity, a coverage or a policy. Each link is nullable on its own, so
 * a row can refer to one, several or none of them.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    /// <summary>
    /// Summary description for CaseTransactionMap
    /// </summary>
    internal class CaseTransactionMap : EntityTypeConfiguration<CaseTransaction>
    {
        public CaseTransactionMap(string schema = "Common", bool skipDatabaseGeneratedOption = false)
        {
            Assertion.NotNullOrEmpty(schema, "Schema should not be empty.");

            ToTable(schema + ".tblCaseTransaction");
            // properties
            HasKey(x => x.CaseTransactionId);
            // The same choice drives both this key and CalcUniqueIdentifier below: with
            // skipDatabaseGeneratedOption true, both are None and must be set by the caller.
            Property(x => x.CaseTransactionId)
                .HasColumnName("CaseTransactionId")
                .IsRequired()
                .HasDatabaseGeneratedOption(skipDatabaseGeneratedOption ? DatabaseGeneratedOption.None : DatabaseGeneratedOptionHelper.IdentityOption(schema));

            Property(x => x.AnnuityId)
                .HasColumnName("AnnuityId")
                .IsOptional();

            Property(x => x.CoverageId)
                .HasColumnName("CoverageId")
                .IsOptional();

            Property(x => x.PolicyId)
                .HasColumnName("PolicyId")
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

            // Precision 19 with scale 4 keeps four decimal places and up to 15 digits before the
            // point, so 123456789012345.6789 fits but a value with 16 integer digits does not.
            Property(x => x.Amount)
                .HasColumnName("Amount")
                .IsOptional()
                .HasPrecision(19, 4);

            // Start and end ages and years are all optional, and nothing here checks that a start
            // is not after its end.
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

            // Precision 5 with scale 2 leaves three digits before the point, so the largest
            // storable percent is 999.99.
            Property(x => x.IncreasePercent)
                .HasColumnName("IncreasePercent")
                .IsOptional()
                .HasPrecision(5, 2);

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

            Property(x => x.Frequency)
               .HasColumnName("Frequency")
               .IsOptional();


            // CalcUniqueIdentifier is not part of the key, but it is required and gets the same
            // generation option as CaseTransactionId.
            Property(x => x.CalcUniqueIdentifier)
                .HasColumnName("CalcUniqueIdentifier")
                .IsRequired()
                .HasDatabaseGeneratedOption(skipDatabaseGeneratedOption ? DatabaseGeneratedOption.None : DatabaseGeneratedOptionHelper.IdentityOption(schema));

            // HasOptional with a nullable AnnuityId lets a transaction exist without an annuity,
            // while Annuity.CaseTransactions holds every row pointing to it. The coverage and
            // policy links below follow the same pattern.
            HasOptional(x => x.Annuity)
                .WithMany(c => c.CaseTransactions)
                .HasForeignKey(caseTransaction => caseTransaction.AnnuityId);

            HasOptional(x => x.Coverage)
                .WithMany(c => c.CaseTransactions)
                .HasForeignKey(caseTransaction => caseTransaction.CoverageId);

            HasOptional(x => x.Policy)
                .WithMany(c => c.CaseTransactions)
                .HasForeignKey(caseTransaction => caseTransaction.PolicyId);
        }
    }
}
