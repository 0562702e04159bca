/*
 * Builds a composite code string for a case transaction and converts its timing between ages and
 * calendar years. Each conversion returns the stored field when Unit already names that measure.
 * Otherwise it falls back to the stored value until it can use the birth date of the reference
 * annuitant on the transaction's own Annuity. GetEndAge and GetEndYear add the stored span to
 * GetStartAge and GetStartYear, so a change to the start logic moves the ends too. GetOrderCode
 * also uses GetStartYear for its prefix.
 */
using System;
using System.Linq;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Extensions;
using System.Text;
using FendeVan.Shared.Infrastructure.Extensions;

namespace FendeVan.Core.Workflows.CaseTransactions.Extensions
{
    public static class CaseTransactionExtensions
    {
        /// <summary>
        /// These year bounds are DateTime's own valid range; GetStartAge clamps into them so a
        /// stray StartYear such as 0 or 12000 does not make the constructor throw.
        /// </summary>
        private const int DATETIME_MIN_YEAR = 1;
        private const int DATETIME_MAX_YEAR = 9999;
        /// <summary>
        /// December 31 is the fixed day used within a year, both for the settlement date in
        /// GetStartAge and for the birth-year date in GetStartYear, so the month and day of birth
        /// play no part in GetStartYear.
        /// </summary>
        private const int DATETIME_DEFAULT_MONTH = 12;
        private const int DATETIME_DEFAULT_DAY = 31;

        /// <summary>
        /// Joins the start year, a type-specific digit group, the numeric TransactionType value,
        /// and "_" plus the id. Example: start year 2030, a Transfer in DollarAmount mode to
        /// IncomeClass with SubType TransferRecurring gives "2030", "2", "1", then the type number,
        /// then "_" and the id.
        /// </summary>
        public static string GetOrderCode(this CaseTransaction caseTransaction)
        {
            var stringBuilder = new StringBuilder();
            
            // A null start year appends nothing, so the code then begins with the type digits.
            stringBuilder.Append(caseTransaction.GetStartYear());

            if (caseTransaction.TransactionType == CaseTransactionType.PremiumAmount)
            {
                stringBuilder.Append("10");
            }
            else if (caseTransaction.TransactionType == CaseTransactionType.Transfer)
            {
                stringBuilder.Append("2");

                // The four Transfer branches are checked in this order: dollar to income class,
                // any other dollar, percentage to income class, any other percentage. Recurring
                // and spread-over-time subtypes take the odd digit of each pair and every other
                // subtype takes the even one. Any other Mode leaves only "2".
                if (caseTransaction.Mode == CaseTransactionMode.DollarAmount && caseTransaction.Destination == CaseTransactionClass.IncomeClass)
                {
                    switch(caseTransaction.SubType)
                    {
                        case CaseTransactionSubType.TransferRecurring:
                        case CaseTransactionSubType.TransferSpreadOverTime:
                            stringBuilder.Append("1");
                            break;

                        default:
                            stringBuilder.Append("2");
                            break;
                    }
                }
                else if (caseTransaction.Mode == CaseTransactionMode.DollarAmount)
                {
                    switch(caseTransaction.SubType)
                    {
                        case CaseTransactionSubType.TransferRecurring:
                        case CaseTransactionSubType.TransferSpreadOverTime:
                            stringBuilder.Append("3");
                            break;

                        default:
                            stringBuilder.Append("4");
                            break;
                    }
                }
                else if (caseTransaction.Mode == CaseTransactionMode.Percentage && caseTransaction.Destination == CaseTransactionClass.IncomeClass)
                {
                    switch(caseTransaction.SubType)
                    {
                        case CaseTransactionSubType.TransferRecurring:
                        case CaseTransactionSubType.TransferSpreadOverTime:
                            stringBuilder.Append("5");
                            break;

                        default:
                            stringBuilder.Append("6");
                            break;
                    }

                }
                else if (caseTransaction.Mode == CaseTransactionMode.Percentage)
                {
                    switch (caseTransaction.SubType)
                    {
                        case CaseTransactionSubType.TransferRecurring:
                        case CaseTransactionSubType.TransferSpreadOverTime:
                            stringBuilder.Append("7");
                            break;

                        default:
                            stringBuilder.Append("8");
                            break;
                    }
                }
            }
            else if (caseTransaction.TransactionType == CaseTransactionType.RecurringWithdrawal)
            {
                stringBuilder.Append("30");
            }
            else if (caseTransaction.TransactionType == CaseTransactionType.OneTimeWithdrawal)
            {
                // For one-time withdrawals the second digit encodes Mode and Destination: 1 to 3
                // for dollars to the investment, estate and income classes, and 4 to 6 for the
                // same in percentage. Any other combination leaves only "4".
                stringBuilder.Append("4");

                if (caseTransaction.Mode == CaseTransactionMode.DollarAmount)
                {
                    if (caseTransaction.Destination == CaseTransactionClass.InvestmentClass)
                    {
                        stringBuilder.Append("1");
                    }
                    else if (caseTransaction.Destination == CaseTransactionClass.EstateClass)
                    {
                        stringBuilder.Append("2");
                    }
                    else if (caseTransaction.Destination == CaseTransactionClass.IncomeClass)
                    {
                        stringBuilder.Append("3");
                    }

                }
                else if (caseTransaction.Mode == CaseTransactionMode.Percentage)
                {
                    if (caseTransaction.Destination == CaseTransactionClass.InvestmentClass)
                    {
                        stringBuilder.Append("4");
                    }
                    else if (caseTransaction.Destination == CaseTransactionClass.EstateClass)
                    {
                        stringBuilder.Append("5");
                    }
                    else if (caseTransaction.Destination == CaseTransactionClass.IncomeClass)
                    {
                        stringBuilder.Append("6");
                    }
                }

            }
            else if (caseTransaction.TransactionType == CaseTransactionType.ElectIncome)
            {
                stringBuilder.Append("50");
            }

            // The type number is appended for every type, including types that match no branch
            // above.
            stringBuilder.Append((int)caseTransaction.TransactionType);
            // A zero id is replaced by 999999999, so the suffix never reads 0.
            stringBuilder.AppendFormat("_{0}", caseTransaction.CaseTransactionId != 0 ? caseTransaction.CaseTransactionId : 999999999);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// When Unit is Age, the stored StartAge is returned as is. Any other unit, or none,
        /// converts StartYear through the reference annuitant's birth date when both exist, and
        /// falls back to StartAge otherwise.
        /// </summary>
        public static int? GetStartAge(this CaseTransaction caseTransaction)
        {
            if (caseTransaction.Unit.HasValue && caseTransaction.Unit.Value == CaseTransactionUnit.Age)
                return caseTransaction.StartAge;

            if (!caseTransaction.StartYear.HasValue)
                return caseTransaction.StartAge;

            // The first insured flagged as reference annuitant is used, and its birth date comes
            // from CalculatedDateOfBirth.
            var referenceAnnuitant = caseTransaction.Annuity.InsuredAnnuities
                .Select(ia => ia.Insured)
                .FirstOrDefault(i => i.IsReferenceAnnuitant());

            if (referenceAnnuitant == null)
                return caseTransaction.StartAge;

            // A null birth date gives null, as in GetStartYear.
            var birthday = referenceAnnuitant.CalculatedDateOfBirth();
            if (birthday == null)
                return null;
            var startYear = caseTransaction.StartYear.Value;

            // avoid error 'year is out of range'
            startYear = startYear < DATETIME_MIN_YEAR ? DATETIME_MIN_YEAR : startYear;
            startYear = startYear > DATETIME_MAX_YEAR ? DATETIME_MAX_YEAR : startYear;

            // The age is measured at the last day of the start year, using GetDifferenceInYears
            // against the birth date.
            var settlementDate = new DateTime(startYear, DATETIME_DEFAULT_MONTH, DATETIME_DEFAULT_DAY);
            return settlementDate.GetDifferenceInYears(birthday.Value);
        }

        /// <summary>
        /// Mirrors GetStartAge: Unit Year returns StartYear, and otherwise StartAge is added to the
        /// birth year. Example: born in 1960 with StartAge 65 gives 31 Dec 1960 plus 65 years, so
        /// 2025.
        /// </summary>
        public static int? GetStartYear(this CaseTransaction caseTransaction)
        {
            if (caseTransaction.Unit.HasValue && caseTransaction.Unit.Value == CaseTransactionUnit.Year)
                return caseTransaction.StartYear;

            if (!caseTransaction.StartAge.HasValue)
                return caseTransaction.StartYear;

            var referenceAnnuitant = caseTransaction.Annuity.InsuredAnnuities
                .Select(ia => ia.Insured)
                .FirstOrDefault(i => i.IsReferenceAnnuitant());

            if (referenceAnnuitant == null)
                return caseTransaction.StartYear;

            if (referenceAnnuitant.CalculatedDateOfBirth() == null)
                return null;

            var referenceAnnuitantDate = new DateTime(referenceAnnuitant.CalculatedDateOfBirth().Value.Year, DATETIME_DEFAULT_MONTH, DATETIME_DEFAULT_DAY);

            return referenceAnnuitantDate.AddYears(caseTransaction.StartAge.Value).Year;
        }

        /// <summary>
        /// With Unit Age the stored EndAge wins. Otherwise, when both years exist, the end age is
        /// the derived start age plus the span. Example: StartYear 2030, EndYear 2040 and a start
        /// age of 65 give 75; a null start age makes the result null.
        /// </summary>
        public static int? GetEndAge(this CaseTransaction caseTransaction)
        {
            if (caseTransaction.Unit.HasValue && caseTransaction.Unit.Value == CaseTransactionUnit.Age)
                return caseTransaction.EndAge;

            if (!caseTransaction.EndYear.HasValue || !caseTransaction.StartYear.HasValue)
                return caseTransaction.EndAge;

            var differenceInYears = caseTransaction.EndYear - caseTransaction.StartYear;
            var startAge = caseTransaction.GetStartAge();
            return startAge + differenceInYears;
        }

        /// <summary>
        /// Works like GetEndAge with ages and years swapped: StartAge 65, EndAge 75 and a derived
        /// start year of 2025 give 2035. Both ages are needed, otherwise EndYear is returned.
        /// </summary>
        public static int? GetEndYear(this CaseTransaction caseTransaction)
        {
            if (caseTransaction.Unit.HasValue && caseTransaction.Unit.Value == CaseTransactionUnit.Year)
                return caseTransaction.EndYear;


            if (!caseTransaction.StartAge.HasValue || !caseTransaction.EndAge.HasValue)
                return caseTransaction.EndYear;

            var differenceInYears = caseTransaction.EndAge - caseTransaction.StartAge;
            var startYear = caseTransaction.GetStartYear();
            return startYear + differenceInYears;
        }

        /// <summary>
        /// Counts years inclusively in the measure that Unit names, so the years 2030 to 2040 give
        /// 11. A null Unit, any unit other than Year or Age, or a missing bound gives null.
        /// </summary>
        public static int? GetDuration(this CaseTransaction caseTransaction)
        {
            if (!caseTransaction.Unit.HasValue)
                return null;

            if (caseTransaction.Unit == CaseTransactionUnit.Year && caseTransaction.EndYear.HasValue && caseTransaction.StartYear.HasValue)
                return caseTransaction.EndYear - caseTransaction.StartYear + 1;

            if (caseTransaction.Unit == CaseTransactionUnit.Age && caseTransaction.EndAge.HasValue && caseTransaction.StartAge.HasValue)
                return caseTransaction.EndAge - caseTransaction.StartAge + 1;

            return null;
        }
    }
}
