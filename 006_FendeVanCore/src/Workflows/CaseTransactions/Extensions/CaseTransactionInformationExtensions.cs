/*
 * Gives CaseTransactionInformation records the same age and year conversions as the
 * CaseTransaction extensions, using an annuity passed in by the caller rather than one reached
 * from the record. Here the start conversions run only when Unit is null or names the other
 * measure, and any other unit returns the stored field unchanged. End values add the stored span
 * to the derived start, so they depend on the start methods.
 */
using System;
using System.Linq;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Shared.Infrastructure.Extensions;

namespace FendeVan.Core.Workflows.CaseTransactions.Extensions
{
    public static class CaseTransactionInformationExtensions
    {
        /// <summary>
        /// Same year bounds and December 31 anchor as in CaseTransactionExtensions, so both classes
        /// give matching results for matching data.
        /// </summary>
        private const int DATETIME_MIN_YEAR = 1;
        private const int DATETIME_MAX_YEAR = 9999;
        private const int DATETIME_DEFAULT_MONTH = 12;
        private const int DATETIME_DEFAULT_DAY = 31;

        public static int? GetStartAge(this CaseTransactionInformation caseTransactionInformation, Annuity annuityEntity)
        {
            if (caseTransactionInformation.Unit.HasValue && caseTransactionInformation.Unit.Value == CaseTransactionUnit.Age)
                return caseTransactionInformation.StartAge;

            // Units other than Age and Year, such as the depletion units, keep StartAge unchanged
            // here, whereas the CaseTransaction version still converts them.
            if (caseTransactionInformation.Unit.HasValue && caseTransactionInformation.Unit.Value != CaseTransactionUnit.Year)
                return caseTransactionInformation.StartAge;

            if (!caseTransactionInformation.StartYear.HasValue)
                return caseTransactionInformation.StartAge;

            // The reference annuitant comes from annuityEntity, so the caller must pass the
            // annuity the record belongs to.
            var referenceAnnuitant = annuityEntity.InsuredAnnuities
                .Select(ia => ia.Insured)
                .FirstOrDefault(i => i.IsReferenceAnnuitant());

            if (referenceAnnuitant == null)
                return caseTransactionInformation.StartAge;

            // A null birth date gives null, as in CaseTransactionExtensions.GetStartAge.
            var birthday = referenceAnnuitant.CalculatedDateOfBirth();
            if (birthday == null)
                return null;
            var startYear = caseTransactionInformation.StartYear.Value;

            // check start year for min/max range
            startYear = startYear < DATETIME_MIN_YEAR ? DATETIME_MIN_YEAR : startYear;
            startYear = startYear > DATETIME_MAX_YEAR ? DATETIME_MAX_YEAR : startYear;

            // Example: StartYear 2030 gives the date 31 Dec 2030, which GetDifferenceInYears
            // compares with the birth date to produce the age.
            var settlementDate = new DateTime(startYear, DATETIME_DEFAULT_MONTH, DATETIME_DEFAULT_DAY);
            return settlementDate.GetDifferenceInYears(birthday.Value);
        }

        public static int? GetStartYear(this CaseTransactionInformation caseTransactionInformation, Annuity annuityEntity)
        {
            if (caseTransactionInformation.Unit.HasValue && caseTransactionInformation.Unit.Value == CaseTransactionUnit.Year)
                return caseTransactionInformation.StartYear;

            // Mirrors the check in GetStartAge: only a null unit or Age reaches the conversion
            // from StartAge.
            if (caseTransactionInformation.Unit.HasValue && caseTransactionInformation.Unit.Value != CaseTransactionUnit.Age)
                return caseTransactionInformation.StartYear;

            if (!caseTransactionInformation.StartAge.HasValue)
                return caseTransactionInformation.StartYear;

            var referenceAnnuitant = annuityEntity.InsuredAnnuities
                .Select(ia => ia.Insured)
                .FirstOrDefault(i => i.IsReferenceAnnuitant());

            if (referenceAnnuitant == null)
                return caseTransactionInformation.StartYear;

            // A null birth date gives null, as in the CaseTransaction version.
            if (referenceAnnuitant.CalculatedDateOfBirth() == null)
                return null;

            // Example: a 1958 birth year and StartAge 67 give 31 Dec 1958 plus 67 years, so 2025.
            var referenceAnnuitantDate = new DateTime(referenceAnnuitant.CalculatedDateOfBirth().Value.Year, DATETIME_DEFAULT_MONTH, DATETIME_DEFAULT_DAY);

            return referenceAnnuitantDate.AddYears(caseTransactionInformation.StartAge.Value).Year;
        }

        /// <summary>
        /// Declared without this, so it is called as
        /// CaseTransactionInformationExtensions.GetEndAge(info, annuity) rather than as an
        /// extension. With StartYear 2030, EndYear 2035 and a derived start age of 62, it returns
        /// 67.
        /// </summary>
        public static int? GetEndAge(CaseTransactionInformation caseTransactionInformation, Annuity annuityEntity)
        {
            if (caseTransactionInformation.Unit.HasValue && caseTransactionInformation.Unit.Value == CaseTransactionUnit.Age)
                return caseTransactionInformation.EndAge;

            if (!caseTransactionInformation.EndYear.HasValue || !caseTransactionInformation.StartYear.HasValue)
                return caseTransactionInformation.EndAge;

            var differenceInYears = caseTransactionInformation.EndYear - caseTransactionInformation.StartYear;
            var startAge = caseTransactionInformation.GetStartAge(annuityEntity);
            return startAge + differenceInYears;
        }

        /// <summary>
        /// Needs both StartAge and EndAge; otherwise EndYear is returned unchanged, even when Unit
        /// is null.
        /// </summary>
        public static int? GetEndYear(this CaseTransactionInformation caseTransactionInformation, Annuity annuityEntity)
        {
            if (caseTransactionInformation.Unit.HasValue && caseTransactionInformation.Unit.Value == CaseTransactionUnit.Year)
                return caseTransactionInformation.EndYear;


            if (!caseTransactionInformation.StartAge.HasValue || !caseTransactionInformation.EndAge.HasValue)
                return caseTransactionInformation.EndYear;

            var differenceInYears = caseTransactionInformation.EndAge - caseTransactionInformation.StartAge;
            var startYear = caseTransactionInformation.GetStartYear(annuityEntity);
            return startYear + differenceInYears;
        }
    }
}
