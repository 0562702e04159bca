/*
 * Derives a sortable key and start and end ages and years for Transaction entities, and narrows
 * transaction queries by type. GetOrderCode begins its key with GetStartYear. The age and year
 * getters convert between the two scales using the calculated date of birth of the reference
 * annuitant on the transaction's Annuity. GetEndAge and GetEndYear add the stored span to
 * GetStartAge and GetStartYear, so a null start value carries through. The four start and end
 * getters return the stored field when Unit already matches, or when inputs for a conversion are
 * missing, but return null when the annuitant has no date of birth.
 */
using System;
using System.Linq;
using System.Text;
using System.Linq.Dynamic.Core;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Workflows.Insureds.Extensions;


namespace FendeVan.Core.Workflows.Transactions.Extensions
{
    /// <summary>
    /// Transaction Model Extension (Common Code/Behavior)
    /// </summary>
    public static class TransactionExtensions
    {
        /// <summary>
        /// Year bounds that DateTime accepts; GetStartAge clamps StartYear into them because the
        /// DateTime constructor throws ArgumentOutOfRangeException outside 1 to 9999.
        /// </summary>
        private const int DATETIME_MIN_YEAR = 1;
        private const int DATETIME_MAX_YEAR = 9999;
        private const int DATETIME_DEFAULT_MONTH = 12;
        private const int DATETIME_DEFAULT_DAY = 31;

        /// <summary>
        /// Get Order Code
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public static String GetOrderCode(this Transaction transaction)
        {
            // The key concatenates the start year, a category code, the numeric transaction type,
            // and an underscore with the case transaction id. For example, a recurring dollar
            // transfer into the income class starting in 2030 with case id 42 gives "2030", then
            // "21", then the Transfer value, then "_42". A null start year appends nothing, as
            // StringBuilder.Append does with a null object.
            StringBuilder sortOrder = new StringBuilder();

            // Start Year
            sortOrder.Append(transaction.GetStartYear());

            // Category codes run in this order: premium amount (10), transfers (2 plus a digit),
            // recurring withdrawal (30), one-time withdrawals (4 plus a digit) and elect income
            // (50); any other type adds no category code.
            if (transaction.TransactionType == TransactionType.PremiumAmount)
            {
                // Premium Amount
                sortOrder.Append("10");
            }
            else if (transaction.TransactionType == TransactionType.Transfer)
            {
                // The transfer digit orders dollar amounts to the income class (1, 2), other
                // dollar amounts (3, 4), percentages to the income class (5, 6) and other
                // percentages (7, 8). The lower digit of each pair goes to recurring or
                // spread-over-time sub types, and any other mode leaves just "2".
                sortOrder.Append("2");
                if (transaction.Mode == TransactionMode.DollarAmount && transaction.Destination == TransactionClass.IncomeClass)
                {
                    if (transaction.SubType == TransactionSubType.TransferRecurring || transaction.SubType == TransactionSubType.TransferSpreadOverTime)
                    {
                        sortOrder.Append("1");
                    }
                    else
                    {
                        sortOrder.Append("2");
                    }
                }
                else if (transaction.Mode == TransactionMode.DollarAmount)
                {
                    if (transaction.SubType == TransactionSubType.TransferRecurring || transaction.SubType == TransactionSubType.TransferSpreadOverTime)
                    {
                        sortOrder.Append("3");
                    }
                    else
                    {
                        sortOrder.Append("4");
                    }
                }
                else if (transaction.Mode == TransactionMode.Percentage)
                {
                    if (transaction.Destination == TransactionClass.IncomeClass)
                    {
                        if (transaction.SubType == TransactionSubType.TransferRecurring || transaction.SubType == TransactionSubType.TransferSpreadOverTime)
                        {
                            sortOrder.Append("5");
                        }
                        else
                        {
                            sortOrder.Append("6");
                        }
                    }
                    else
                    {
                        if (transaction.SubType == TransactionSubType.TransferRecurring || transaction.SubType == TransactionSubType.TransferSpreadOverTime)
                        {
                            sortOrder.Append("7");
                        }
                        else
                        {
                            sortOrder.Append("8");
                        }
                    }
                }
            }
            else if (transaction.TransactionType == TransactionType.RecurringWithdrawal)
            {
                sortOrder.Append("30");
            }
            else if (transaction.TransactionType == TransactionType.OneTimeWithdrawal)
            {
                // Dollar amounts to the investment, estate or income class add 1, 2 or 3, and
                // percentages add 4, 5 or 6; any other mode or destination leaves just "4".
                sortOrder.Append("4");
                if (transaction.Mode == TransactionMode.DollarAmount)
                {
                    if (transaction.Destination == TransactionClass.InvestmentClass)
                    {
                        sortOrder.Append("1");
                    }
                    else if (transaction.Destination == TransactionClass.EstateClass)
                    {
                        sortOrder.Append("2");
                    }
                    else if (transaction.Destination == TransactionClass.IncomeClass)
                    {
                        sortOrder.Append("3");
                    }
                }
                else if (transaction.Mode == TransactionMode.Percentage)
                {
                    if (transaction.Destination == TransactionClass.InvestmentClass)
                    {
                        sortOrder.Append("4");
                    }
                    else if (transaction.Destination == TransactionClass.EstateClass)
                    {
                        sortOrder.Append("5");
                    }
                    else if (transaction.Destination == TransactionClass.IncomeClass)
                    {
                        sortOrder.Append("6");
                    }
                }
            }
            else if (transaction.TransactionType == TransactionType.ElectIncome)
            {
                sortOrder.Append("50");
            }

            // Transaction Type
            sortOrder.Append((int)transaction.TransactionType);

            // A case id of zero is replaced by 999999999, so every key ends in an underscore and a
            // number.
            if (transaction.CaseTransactionId != 0)
            {
                sortOrder.AppendFormat("_{0}", transaction.CaseTransactionId);
            }
            else
            {
                sortOrder.AppendFormat("_{0}", 999999999);
            }

            return sortOrder.ToString();
        }

        /// <summary>
        /// Get Start Age of Transaction
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public static int? GetStartAge(this Transaction transaction)
        {
            // Unit Age means StartAge is already an age. Any other unit, including none, converts
            // StartYear when a start year, an annuity and a reference annuitant are all present,
            // and otherwise returns StartAge.
            if (transaction.Unit != null && transaction.Unit.Value == TransactionUnit.Age)
            {
                // Age
                return transaction.StartAge;
            }
            else
            {
                if (transaction.StartYear == null) { return transaction.StartAge; }
                else
                {
                    Annuity annuityEntity = transaction.Annuity;
                    if (annuityEntity == null) { return transaction.StartAge; }
                    // Only the first insured that IsReferenceAnnuitant accepts supplies the date
                    // of birth.
                    Insured insuredEntity = annuityEntity.InsuredAnnuities.Select(ia => ia.Insured).FirstOrDefault(i => i.IsReferenceAnnuitant());
                    if (insuredEntity == null) { return transaction.StartAge; }
                    // When the reference annuitant has no calculated date of birth, null is
                    // returned, as GetStartYear does in that case.
                    DateTime? dob = insuredEntity.CalculatedDateOfBirth();
                    if (dob == null) { return null; }
                    // Clamping keeps the DateTime below valid, so StartYear 0 is measured as year
                    // 1 and 12000 as 9999. The age is then GetDifferenceInYears between 31
                    // December of that year and the date of birth.
                    int srtYear = (transaction.StartYear < DATETIME_MIN_YEAR) ? DATETIME_MIN_YEAR : transaction.StartYear.Value;
                    srtYear = (srtYear > DATETIME_MAX_YEAR) ? DATETIME_MAX_YEAR : srtYear;
                    return new DateTime(srtYear, DATETIME_DEFAULT_MONTH, DATETIME_DEFAULT_DAY).GetDifferenceInYears(dob.Value);
                }
            }
        }

        /// <summary>
        /// Get Start Year of Transaction
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public static int? GetStartYear(this Transaction transaction)
        {
            // Mirror of GetStartAge: Unit Year returns StartYear, otherwise StartAge becomes a
            // year through the reference annuitant.
            if (transaction.Unit != null && transaction.Unit.Value == TransactionUnit.Year)
            {
                // Year
                return transaction.StartYear;
            }
            else
            {
                if (transaction.StartAge == null) { return transaction.StartYear; }
                else
                {
                    Annuity annuityEntity = transaction.Annuity;
                    if (annuityEntity == null) { return transaction.StartYear; }
                    Insured insuredEntity = annuityEntity.InsuredAnnuities.Select(ia => ia.Insured).FirstOrDefault(i => i.IsReferenceAnnuitant());
                    if (insuredEntity == null) { return transaction.StartYear; }

                    DateTime? dob = insuredEntity.CalculatedDateOfBirth();
                    // The result is the birth year plus StartAge, since the 31 December anchor
                    // does not change the year; for example, born in 1960 with StartAge 65 gives
                    // 2025. There is no clamp here, so a sum past 9999 makes AddYears throw
                    // ArgumentOutOfRangeException.
                    return (dob == null) ? null : (int?)new DateTime(dob.Value.Year, DATETIME_DEFAULT_MONTH, DATETIME_DEFAULT_DAY).AddYears(transaction.StartAge.Value).Year;
                }
            }
        }

        /// <summary>
        /// Get End Age of Transaction
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public static int? GetEndAge(this Transaction transaction)
        {
            // Outside Age units, StartYear 2025, EndYear 2035 and a converted start age of 65 give
            // 75. The span uses the raw stored years, not the clamped year, and a null start age
            // makes the sum null.
            if (transaction.Unit != null && transaction.Unit.Value == TransactionUnit.Age)
            {
                // Age
                return transaction.EndAge;
            }
            else { return (transaction.EndYear == null || transaction.StartYear == null) ? transaction.EndAge : GetStartAge(transaction) + (transaction.EndYear - transaction.StartYear); }
        }

        /// <summary>
        /// Get End Year of Transaction
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public static int? GetEndYear(this Transaction transaction)
        {
            // Outside Year units, StartAge 65, EndAge 75 and a converted start year of 2025 give
            // 2035.
            if (transaction.Unit != null && transaction.Unit.Value == TransactionUnit.Year)
            {
                // Year
                return transaction.EndYear;
            }
            else { return (transaction.StartAge == null || transaction.EndAge == null) ? transaction.EndYear : GetStartYear(transaction) + (transaction.EndAge - transaction.StartAge); }
        }

        /// <summary>
        /// Get Duration of Transaction
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public static int? GetDuration(this Transaction transaction)
        {
            // Both ends count, so 2025 to 2034 is 10. Nothing is converted: the pair matching Unit
            // must both be set, otherwise the result is null even when the other pair is present.
            if (transaction.Unit == null) return null;
            else if (transaction.Unit == TransactionUnit.Year && transaction.EndYear != null && transaction.StartYear != null) { return transaction.EndYear - transaction.StartYear + 1; }
            else if (transaction.Unit == TransactionUnit.Age && transaction.EndAge != null && transaction.StartAge != null) { return transaction.EndAge - transaction.StartAge + 1; }
            else { return null; }
        }

        /// <summary>
        /// Filter by Transaction Type and Sub Type
        /// </summary>
        /// <param name="query"></param>
        /// <param name="transactionType"></param>
        /// <param name="subType"></param>
        /// <param name="tertiaryType"></param>
        /// <returns></returns>
        public static IQueryable<Transaction> FilterByTransactionTypes(this IQueryable<Transaction> query, TransactionType transactionType, TransactionSubType? subType, TransactionTertiaryType? tertiaryType)
        {
            // Each Where only composes the query, so the filters combine with AND and run when the
            // query is enumerated.
            query = query.Where(x => x.TransactionType == transactionType);

            // A null sub type or tertiary type skips that filter rather than matching null; the
            // int? casts compare the underlying numeric values.
            if (subType.HasValue)
            {
                query = query.Where(x => (int?)x.SubType == (int?)subType);
            }

            if (tertiaryType.HasValue)
            {
                query = query.Where(x => (int?)x.TertiaryType == (int?)tertiaryType);
            }

            return query;
        }
    }
}
