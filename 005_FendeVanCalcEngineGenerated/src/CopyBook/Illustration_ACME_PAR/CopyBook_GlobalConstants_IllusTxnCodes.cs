/*
 * Writes the transaction type, mode, premium-offset and solve codes for illustration transactions
 * into GeneratedContext. The codes are grouped by primary type, then the secondary cases under
 * each type, then single mode and solve code sets. Process only assigns string literals to genCtx
 * and reads nothing. The two solve fields it shares with CopyBook_GlobalConstants_AllCodes get
 * identical values, so the two copybooks can run in either order.
 */
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_PAR;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Interface;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_PAR
{
    public class CopyBook_GlobalConstants_IllusTxnCodes : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();

            // primary, secondary, unscheduled transaction types, these go in the ILLUSTXN.TXNPRIMARYTYP, ILLUSTXN.TXNSECONDARYTYP, and ILLUSTXN.TXNUNSCHEDTYP respectively
            genCtx.ILLUS_TXN_PRIMARY_TYPE_TAX_BRACKET = "2";
            // Each secondary code below starts with its primary code's string: "3" leads to "30",
            // "32", "320" and "34", and "5" leads to "52" through "530". Lookups must compare
            // whole strings, because "3" is also a prefix of "320".
            genCtx.ILLUS_TXN_PRIMARY_TYPE_SCHEDULED_DEPOSIT = "3";
            genCtx.ILLUS_TXN_PRIMARY_TYPE_DISTRIBUTION = "5";
            genCtx.ILLUS_TXN_PRIMARY_TYPE_COVERAGE = "7";
            genCtx.ILLUS_TXN_PRIMARY_TYPE_INTEREST_RATE = "8";
            genCtx.ILLUS_TXN_PRIMARY_TYPE_DIVIDEND_OPTION = "16";
            genCtx.ILLUS_TXN_PRIMARY_TYPE_OVERRIDE = "70";
            // secondary transaction cases
            // tax bracket cases
            genCtx.ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_MARGINAL_TAX_RATE = "20";
            // scheduled deposit cases
            genCtx.ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_SCH_DEPOSIT_AMT = "30";
            genCtx.ILLUS_TXN_SECONDARY_TYPE_PREMIUM_PLUS_DEPOSIT_AMT = "32";
            genCtx.ILLUS_TXN_SECONDARY_TYPE_PREMIUM_PLUS_MAX_DEPOSIT_AMT = "320";
            genCtx.ILLUS_TXN_SECONDARY_TYPE_YEARLY_MINIMUM_DEPOSIT_AMT = "34";
            // distribution cases
            genCtx.ILLUS_TXN_SECONDARY_TYPE_WITHDRAWAL_AMT = "52";
            genCtx.ILLUS_TXN_SECONDARY_TYPE_LEVEL_MAXIMUM_WITHDRAWAL_AMT = "520";
            genCtx.ILLUS_TXN_SECONDARY_TYPE_LOAN_AMT = "53";
            genCtx.ILLUS_TXN_SECONDARY_TYPE_LEVEL_MAXIMUM_LOAN_AMT = "530";
            genCtx.ILLUS_TXN_SECONDARY_TYPE_LOAN_INTEREST_RATE = "530";
            // coverage cases
            genCtx.ILLUS_TXN_SECONDARY_TYPE_MAXIMUM_COVERAGE_SOLVE = "700";
            // interest rate cases
            genCtx.ILLUS_TXN_SECONDARY_TYPE_INTEREST_RATE_SPECIFIED = "80";
            // dividend option cases
            genCtx.ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_CASH = "161";
            genCtx.ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_PUA = "162";
            genCtx.ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_RED = "163";
            genCtx.ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_DOD = "164";
            genCtx.ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_ENHANCE = "1618";
            // These three codes sit under the dividend heading, but they start with "70", the
            // ILLUS_TXN_PRIMARY_TYPE_OVERRIDE string, not with "16".
            genCtx.ILLUS_TXN_SECONDARY_TYPE_COI_RATE_OVERRIDE = "702";
            genCtx.ILLUS_TXN_SECONDARY_TYPE_COI_PERCENTAGE_OVERRIDE = "703";
            genCtx.ILLUS_TXN_SECONDARY_TYPE_COMMISSION_OVERRIDE = "704";
            // unscheduled txn cases
            genCtx.ILLUS_TXN_TERTIARY_TYPE_TXNAMT_BFRTAX = "3501";
            // mode codes
            genCtx.ILLUS_TXN_MODE_ANNUAL = "01";
            // Monthly is "04" here, while MONTHLY_MODE_CODE in the general copybook is "12". The
            // two mode fields use different code sets and cannot be swapped.
            genCtx.ILLUS_TXN_MODE_MONTHLY = "04";
            // solve method codes
            genCtx.SOLVE_FOR_DEATH_BENEFIT = "01";
            genCtx.SOLVE_FOR_PREMIUM = "02";
            // premium offset codes
            genCtx.PREMIUM_OFFSET_NONE = "01";
            genCtx.PREMIUM_OFFSET_DIVIDENDS = "06";
            genCtx.PREMIUM_OFFSET_AUTOMATIC = "07";
            // distribution solve codes
            genCtx.SOLVE_FOR_AMOUNT = "01";
            genCtx.SOLVE_FOR_DURATION = "02";
        }
    }
}
