/*
 * Converts TransactionInformation start and end values between ages and years using the reference
 * annuitant of an annuity the caller passes in, following the same rules as the Transaction
 * extensions. The end getters add the stored span to the start getters' result, so a null start
 * carries through. Unlike the Transaction versions, a Unit that is neither Age nor Year returns
 * the stored start value unchanged.
 */
using System;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Workflows.Insureds.Extensions;

namespace FendeVan.Core.Workflows.Transactions.Extensions
{
    /// <summary>
    /// TransactionInformation Model Extension (Common Code/Behavior)
    /// </summary>
    public static class TransactionInformationExtensions
    {
        /// <summary>
        /// The year bounds keep the DateTime constructor within years 1 to 9999, and conversions
        /// anchor on 31 December, as in the Transaction extensions.
        /// </summary>
        private const int DATETIME_MIN_YEAR = 1;
        private const int DATETIME_MAX_YEAR = 9999;
        private const int DATETIME_DEFAULT_MONTH = 12;
        private const int DATETIME_DEFAULT_DAY = 31;

        /// <summary>
        /// Get Start Age of TransactionInformation
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <param name="annuityEntity"></param>
        /// <returns></returns>
        public static int? GetStartAge(this TransactionInformation transactionInformation, Annuity annuityEntity)
        {
            if (transactionInformation.Unit != null && transactionInformation.Unit.Value == TransactionUnit.Age)
            {
                // Age
                return transactionInformation.StartAge;
            }
            else if (transactionInformation.Unit == null || transactionInformation.Unit.Value == TransactionUnit.Year)
            {
                // When a conversion is needed, annuityEntity must be non-null, because its
                // InsuredAnnuities is read without a check. A missing start year or reference
                // annuitant returns the stored StartAge instead, while a missing date of birth
                // returns null.
                if (transactionInformation.StartYear == null) { return transactionInformation.StartAge; }
                else
                {
                    Insured insuredEntity = annuityEntity.InsuredAnnuities.Select(ia => ia.Insured).FirstOrDefault(i => i.IsReferenceAnnuitant());
                    if (insuredEntity == null) { return transactionInformation.StartAge; }
                    DateTime? dob = insuredEntity.CalculatedDateOfBirth();
                    if (dob == null) { return null; }
                    // For example, StartYear 0 is measured as year 1, which keeps the DateTime
                    // constructor from throwing ArgumentOutOfRangeException.
                    int srtYear = (transactionInformation.StartYear < DATETIME_MIN_YEAR) ? DATETIME_MIN_YEAR : transactionInformation.StartYear.Value;
                    srtYear = (srtYear > DATETIME_MAX_YEAR) ? DATETIME_MAX_YEAR : srtYear;
                    return new DateTime(srtYear, DATETIME_DEFAULT_MONTH, DATETIME_DEFAULT_DAY).GetDifferenceInYears(dob.Value);
                }
            }
            else { return transactionInformation.StartAge; }
        }

        /// <summary>
        /// Get Start Year of TransactionInformation
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <param name="annuityEntity"></param>
        /// <returns></returns>
        public static int? GetStartYear(this TransactionInformation transactionInformation, Annuity annuityEntity)
        {
            if (transactionInformation.Unit != null && transactionInformation.Unit.Value == TransactionUnit.Year)
            {
                // Year
                return transactionInformation.StartYear;
            }
            else if (transactionInformation.Unit == null || transactionInformation.Unit.Value == TransactionUnit.Age)
            {
                if (transactionInformation.StartAge == null) { return transactionInformation.StartYear; }
                else
                {
                    Insured insuredEntity = annuityEntity.InsuredAnnuities.Select(ia => ia.Insured).FirstOrDefault(i => i.IsReferenceAnnuitant());
                    if (insuredEntity == null) { return transactionInformation.StartYear; }
                    // When there is no date of birth, null is returned, as in the
                    // Transaction version.
                    DateTime? dob = insuredEntity.CalculatedDateOfBirth();
                    if (dob == null) { return null; }
                    // The result is the birth year plus StartAge; for example, 1958 plus 67 gives
                    // 2025. A sum past 9999 makes AddYears throw.
                    return new DateTime(dob.Value.Year, DATETIME_DEFAULT_MONTH, DATETIME_DEFAULT_DAY).AddYears(transactionInformation.StartAge.Value).Year;
                }
            }
            else { return transactionInformation.StartYear; }
        }

        /// <summary>
        /// Get End Age of TransactionInformation
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <param name="annuityEntity"></param>
        /// <returns></returns>
        public static int? GetEndAge(TransactionInformation transactionInformation, Annuity annuityEntity)
        {
            // This method is declared without this, so it is called as
            // TransactionInformationExtensions.GetEndAge(info, annuity). For any unit but Age,
            // including none, the end age is GetStartAge plus EndYear minus StartYear, using the
            // raw stored years.
            if (transactionInformation.Unit != null && transactionInformation.Unit.Value == TransactionUnit.Age)
            {
                // Age
                return transactionInformation.EndAge;
            }
            else { return (transactionInformation.EndYear == null || transactionInformation.StartYear == null) ? transactionInformation.EndAge : GetStartAge(transactionInformation, annuityEntity) + (transactionInformation.EndYear - transactionInformation.StartYear); }
        }

        /// <summary>
        /// Get End Year of TransactionInformation
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <param name="annuityEntity"></param>
        /// <returns></returns>
        public static int? GetEndYear(this TransactionInformation transactionInformation, Annuity annuityEntity)
        {
            // Outside Year units, StartAge 60 and EndAge 70 with a converted start year of 2030
            // give 2040; a null from GetStartYear makes the result null.
            if (transactionInformation.Unit != null && transactionInformation.Unit.Value == TransactionUnit.Year)
            {
                // Year
                return transactionInformation.EndYear;
            }
            else { return (transactionInformation.StartAge == null || transactionInformation.EndAge == null) ? transactionInformation.EndYear : GetStartYear(transactionInformation, annuityEntity) + (transactionInformation.EndAge - transactionInformation.StartAge); }
        }
    }
}
