/*
 * Writes the illustration-transaction type codes and mode codes into the shared generated context
 * as strings. It only writes fields and reads no input. CopyBook_WLIllustration runs it after
 * CopyBook_GlobalConstants_AllCodes and before CopyBook_GlobalConstants_Numeric for each request
 * whose policy GUID matches.
 */
using System;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPPL;
using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPPL
{
    public class CopyBook_GlobalConstants_IllusTxnCodes: ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
            // Primary codes have one or two digits and no leading zeros ("2", not "02"). This
            // differs from the two-digit codes of the other constant copybooks, so values must be
            // compared in exactly this form.
            genCtx.ILLUS_TXN_PRIMARY_TYPE_TAX_BRACKET = Convert.ToString("2");
            genCtx.ILLUS_TXN_PRIMARY_TYPE_SCHEDULED_DEPOSIT = Convert.ToString("3");
            genCtx.ILLUS_TXN_PRIMARY_TYPE_DISTRIBUTION = Convert.ToString("5");
            genCtx.ILLUS_TXN_PRIMARY_TYPE_COVERAGE = Convert.ToString("7");
            genCtx.ILLUS_TXN_PRIMARY_TYPE_INTEREST_RATE = Convert.ToString("8");
            genCtx.ILLUS_TXN_PRIMARY_TYPE_DIVIDEND_OPTION = Convert.ToString("16");
            genCtx.ILLUS_TXN_PRIMARY_TYPE_OVERRIDE = Convert.ToString("70");
            // Every secondary code here starts with the digits of a primary code; for example, 161
            // to 164 and 1618 all start with "16". Comparison is still whole-string, so "16" does
            // not match "161".
            genCtx.ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_MARGINAL_TAX_RATE = Convert.ToString("20");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_SCH_DEPOSIT_AMT = Convert.ToString("30");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_PREMIUM_PLUS_DEPOSIT_AMT = Convert.ToString("32");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_PREMIUM_PLUS_MAX_DEPOSIT_AMT = Convert.ToString("320");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_YEARLY_MINIMUM_DEPOSIT_AMT = Convert.ToString("34");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_WITHDRAWAL_AMT = Convert.ToString("52");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_LOAN_AMT = Convert.ToString("53");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_LOAN_INTEREST_RATE = Convert.ToString("530");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_MAXIMUM_COVERAGE_SOLVE = Convert.ToString("700");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_INTEREST_RATE_SPECIFIED = Convert.ToString("80");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_CASH = Convert.ToString("161");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_PUA = Convert.ToString("162");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_RED = Convert.ToString("163");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_DOD = Convert.ToString("164");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_ENHANCE = Convert.ToString("1618");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_COI_RATE_OVERRIDE = Convert.ToString("702");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_COI_PERCENTAGE_OVERRIDE = Convert.ToString("703");
            genCtx.ILLUS_TXN_SECONDARY_TYPE_COMMISSION_OVERRIDE = Convert.ToString("704");
            // These are transaction mode codes: monthly is "04" here, while MONTHLY_MODE_CODE is
            // "12".
            genCtx.ILLUS_TXN_MODE_ANNUAL = Convert.ToString("01");
            genCtx.ILLUS_TXN_MODE_MONTHLY = Convert.ToString("04");
            genCtx.SOLVE_FOR_DEATH_BENEFIT = Convert.ToString("01");
            genCtx.SOLVE_FOR_PREMIUM = Convert.ToString("02");
        }
    }
}
