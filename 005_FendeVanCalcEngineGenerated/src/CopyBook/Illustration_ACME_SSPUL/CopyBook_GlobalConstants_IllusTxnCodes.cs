/*
 * Writes the illustration transaction codes into the generated context: primary types, secondary
 * types that refine them, tertiary types, transaction modes and solve flags. Each is a string
 * compared by exact text. Many secondary and tertiary values repeat the solve, target and coverage
 * codes of the AllCodes copybook, so a transaction's type can be matched against those fields
 * directly. Values also repeat across tiers: "20" and "70" are both primary and secondary codes.
 */
using System;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPUL
{
    public class CopyBook_GlobalConstants_IllusTxnCodes : global::FendeVan.Engine.Library.Interface.ICopybook
    {
        public void Process(global::FendeVan.Engine.Library.IllustrationContext illusCtx, global::FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPUL.GeneratedContext genCtx)
        {
            global::FendeVan.Engine.Library.Helpers.Interface.IAsHelper ai = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetAsHelper();
            // Primary codes have no leading zero, unlike most codes in the other constants
            // copybooks, so "1" and "01" do not match.
            genCtx.ILLUS_TXN_PRIMARY_TYPE_DBO = Convert.ToString("1");
            genCtx.ILLUS_TXN_PRIMARY_TYPE_TAX_BRACKET = Convert.ToString("2");
            genCtx.ILLUS_TXN_PRIMARY_TYPE_SCHEDULED_DEPOSIT = Convert.ToString("3");
            genCtx.ILLUS_TXN_PRIMARY_TYPE_LUMPSUM_DEPOSIT = Convert.ToString("4");
            genCtx.ILLUS_TXN_PRIMARY_TYPE_DISTRIBUTION = Convert.ToString("5");
            // Primary codes are not contiguous (7, 8, 17, 20, 70); look types up by field, never
            // by arithmetic on the value.
            genCtx.ILLUS_TXN_PRIMARY_TYPE_COVERAGE = Convert.ToString("7");
            genCtx.ILLUS_TXN_PRIMARY_TYPE_INTEREST_RATE = Convert.ToString("8");
            genCtx.ILLUS_TXN_PRIMARY_TYPE_TARGET = Convert.ToString("17");
            genCtx.ILLUS_TXN_PRIMARY_TYPE_TAX_EXEMPT_STRATEGY = Convert.ToString("20");
            genCtx.ILLUS_TXN_PRIMARY_TYPE_OVERRIDE = Convert.ToString("70");
            // The death-benefit secondary codes 11 to 15 follow the same order as the
            // DEATH_BENEFIT_OPTION codes 01 to 05 in the AllCodes copybook.
            genCtx.ILLUS_TXN_SECONDARY_TYPE_LEVEL_DB = Convert.ToString("11");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_INDEXED_DB = Convert.ToString("12");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_ROP_DB = Convert.ToString("13");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_ROACB_DB = Convert.ToString("14");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_FACEPLUSFUND_DB = Convert.ToString("15");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_MARGINAL_TAX_RATE = Convert.ToString("20");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_SCH_DEPOSIT_AMT = Convert.ToString("30");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_GDB_SCH_DEPOSIT_AMT = Convert.ToString("37");
            // 34, 300, 341, 301 and 340 equal the deposit solve types in AllCodes.
            genCtx.ILLUS_TXN_SECONDARY_TYPE_YEARLY_MINIMUM_DEPOSIT_AMT = Convert.ToString("34");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_YEARLY_MAXIMUM_DEPOSIT_AMT = Convert.ToString("300");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_LEVEL_MINIMUM_DEPOSIT_AMT = Convert.ToString("341");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_LEVEL_MAXIMUM_DEPOSIT_AMT = Convert.ToString("301");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_MINIMUM_DEPOSIT_PERIOD = Convert.ToString("340");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_LUMPSUM_DEPOSIT_AMT = Convert.ToString("41");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_WITHDRAWAL_AMT = Convert.ToString("52");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_LOAN_AMT = Convert.ToString("53");
            // LOAN_INTEREST_RATE and LEVEL_MAXIMUM_LOAN_AMT below both hold "530", which also
            // equals LEVEL_MAXIMUM_LOAN_SOLVE in AllCodes, so a test on the secondary code alone
            // cannot tell them apart.
            genCtx.ILLUS_TXN_SECONDARY_TYPE_LOAN_INTEREST_RATE = Convert.ToString("530");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_LEVEL_MAXIMUM_WITHDRAWAL_AMT = Convert.ToString("520");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_LEVEL_MAXIMUM_LOAN_AMT = Convert.ToString("530");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_DEATH_BENEFIT = Convert.ToString("70");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_INTEREST_RATE_SPECIFIED = Convert.ToString("80");
            // 201 to 203 follow the order of the TAX_EXEMPT_STRATEGY codes 01 to 03 in AllCodes.
            genCtx.ILLUS_TXN_SECONDARY_TYPE_RETAINED_FACE_AMOUNT = Convert.ToString("201");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_INCREASE_FACE_AMOUNT = Convert.ToString("202");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_INCREASE_AND_REVERSE_FACE_AMOUNT = Convert.ToString("203");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_TARGET_CASH_VALUE = Convert.ToString("131");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_TARGET_DEATH_BENEFIT = Convert.ToString("137");
            // The COI switch codes are words rather than digits.
            genCtx.ILLUS_TXN_SECONDARY_TYPE_COI_SWITCH_LIMPAY10 = Convert.ToString("LIMPAY10");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_COI_SWITCH_LIMPAY15 = Convert.ToString("LIMPAY15");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_COI_SWITCH_LIMPAY20 = Convert.ToString("LIMPAY20");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_COI_SWITCH_LEVEL = Convert.ToString("LEVEL");
            // 700 and 701 equal COVERAGE_MAXIMUM_SOLVE and COVERAGE_MINIMUM_SOLVE in AllCodes; 702
            // to 704 continue the same range.
            genCtx.ILLUS_TXN_SECONDARY_TYPE_MAXIMUM_COVERAGE_SOLVE = Convert.ToString("700");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_MINIMUM_COVERAGE_SOLVE = Convert.ToString("701");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_COI_RATE_OVERRIDE = Convert.ToString("702");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_COI_PERCENTAGE_OVERRIDE = Convert.ToString("703");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_COMMISSION_OVERRIDE = Convert.ToString("704");
            genCtx.ILLUS_TXN_TERTIARY_TYPE_SPECIFIED_SCH_DEPOSIT_AMT = Convert.ToString("3401");
            genCtx.ILLUS_TXN_TERTIARY_TYPE_YEARLY_MAXIMUM_DEPOSIT_AMT = Convert.ToString("3402");
            genCtx.ILLUS_TXN_TERTIARY_TYPE_LEVEL_MAXIMUM_DEPOSIT_AMT = Convert.ToString("3403");
            genCtx.ILLUS_TXN_TERTIARY_TYPE_TXNAMT_BFRTAX = Convert.ToString("3501");
            genCtx.ILLUS_TXN_TERTIARY_TYPE_TXNAMT_AFTTAX = Convert.ToString("3502");
            // Monthly is "04" here but "12" in MONTHLY_MODE_CODE, so transaction modes and policy
            // mode codes are separate sets even though annual is "01" in both.
            genCtx.ILLUS_TXN_MODE_MONTHLY = Convert.ToString("04");
            genCtx.ILLUS_TXN_MODE_ANNUAL = Convert.ToString("01");
            genCtx.ILLUS_TXN_NO_SOLVE = Convert.ToString("00");
            genCtx.ILLUS_TXN_SOLVE_FOR_AMOUNT = Convert.ToString("01");
            genCtx.ILLUS_TXN_SOLVE_FOR_DURATION = Convert.ToString("02");
        }
    }
}
