/*
 * Provides extension methods on Insured and on insured queries. They derive birth dates and ages,
 * build underwriting class identifiers, check backdating and substandard ratings, and filter or
 * order insured queries. Age methods use the participant's date of birth when it has one and
 * otherwise return the stated age. The services they need are resolved from the static Ninject
 * kernel, and the date tool and date-time helper are cached in static fields after first use. The
 * rating check loads the policy product and its default values and compares the insured's ratings
 * with the product's standard amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using FendeVan.Core.Engines.DefaultValues;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.Insureds.Helpers.Information;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Infrastructure.Helpers;

namespace FendeVan.Core.Workflows.Insureds.Extensions
{
    public static class InsuredExtension
    {
        /// <summary>
        /// Holds the date tool once GetDateTool resolves it; it is shared by every caller for the
        /// life of the process.
        /// </summary>
        private static IDateTool _dateTool;
        /// <summary>
        /// Holds the date-time helper once GetDateTimeHelper resolves it, shared in the same way.
        /// </summary>
        private static IDateTimeHelper _dateTimeHelper;

        /// <summary>
        /// Calculates the insured date of birth with the current date and the date of birth
        /// </summary>
        /// <param name="insuredEntity"></param>
        /// <returns></returns>
        public static DateTime? CalculatedDateOfBirth(this Insured insuredEntity)
        {
            // A real date of birth wins over any stated age.
            if (insuredEntity.Participant.HasDateOfBirth)
            {
                return insuredEntity.Participant.DateOfBirth;
            }

            if (insuredEntity.Participant.Age == null)
            {
                return null;
            }

            // The birth date is estimated back from the policy effective date, or from today when
            // the policy has none.
            var effectiveDate = insuredEntity.Policy.EffectiveDate ?? DateTime.Today;

            var birthYear = effectiveDate.AddYears(-insuredEntity.Participant.Age.Value).Year;
            // The month comes from the effective date.
            var birthMonth = effectiveDate.Month;

            // The day is clamped to the length of the birth month. For example, with an effective
            // date of 29 Feb 2024 and age 1, the birth year is 2023, February 2023 has 28 days,
            // and the result is 28 Feb 2023.
            var birthDay = effectiveDate.Day;
            var maxDaysInMonth = DateTime.DaysInMonth(birthYear, birthMonth);
            if (birthDay > maxDaysInMonth)
            {
                birthDay = maxDaysInMonth;
            }

            return new DateTime(birthYear, birthMonth, birthDay);            
        }

        /// <summary>
        /// Calculates the actual age of the insured
        /// </summary>
        /// <param name="insuredEntity"></param>
        /// <param name="dateTool"> </param>
        /// <param name="refDate"> </param>
        /// <returns></returns>
        public static int? ActualAge(this Insured insuredEntity, IDateTool dateTool, DateTime refDate)
        {
            var dateTimeHelper = GetDateTimeHelper();
            // Without a date of birth, the stated age is returned unchanged, and it may be null.
            if (!insuredEntity.Participant.HasDateOfBirth)
            {
                return insuredEntity.Participant.Age;
            }

            // The age runs from the date of birth to the caller's reference date. If the
            // date-of-birth flag is set but no date is stored, the current time stands in for the
            // birth date.
            return dateTool.GetActualAge(insuredEntity.Participant.DateOfBirth ?? dateTimeHelper.GetNow(), refDate);
        }

        /// <summary>
        /// Calculates the insured age according to effectiveDate
        /// </summary>
        /// <param name="insuredEntity"></param>
        /// <param name="ageCalculationMethod"></param>
        /// <param name="dateTool"></param>
        /// <returns></returns>
        public static int? EffectiveAge(this Insured insuredEntity, AgeCalculationMethod ageCalculationMethod, IDateTool dateTool)
        {
            var dateTimeHelper = GetDateTimeHelper();
            if (!insuredEntity.Participant.HasDateOfBirth)
            {
                return insuredEntity.Participant.Age;
            }

            // Unlike ActualAge, the age here is measured to today's local date, using the given
            // calculation method.
            return dateTool.GetAge(ageCalculationMethod, insuredEntity.Participant.DateOfBirth ?? dateTimeHelper.GetNow(), DateTime.Today);
        }

        /// <summary>
        /// Calculates the insured age today with the given method: from the date of birth when the
        /// insured has one, else the stated age (0 when none).
        /// </summary>
        public static int CalculatedAge(this Insured insuredEntity, AgeCalculationMethod ageCalculationMethod)
        {
            // Uses the date tool cached in the static field, so the caller does not need one.
            return insuredEntity.EffectiveAge(ageCalculationMethod, GetDateTool()) ?? default(int);
        }

        /// <summary>
        /// The same age, with the date tool the caller holds (the IPA services' form).
        /// </summary>
        public static int CalculatedAge(this Insured insuredEntity, IDateTool dateTool, AgeCalculationMethod ageCalculationMethod)
        {
            return insuredEntity.EffectiveAge(ageCalculationMethod, dateTool) ?? default(int);
        }

        /// <summary>
        /// Calculates the effective age
        /// </summary>
        /// <param name="ageCalculationMethod"></param>
        /// <param name="dateTool"></param>
        /// <param name="hasDateOfBirth"></param>
        /// <param name="dateOfBirth"></param>
        /// <param name="age"></param>
        /// <returns></returns>
        public static int? EffectiveAge(AgeCalculationMethod ageCalculationMethod, IDateTool dateTool, bool hasDateOfBirth, int? age, DateTime? dateOfBirth)
        {
            // Works like the Insured overload, but on loose values, so callers without an entity
            // can reuse the same rule.
            var dateTimeHelper = GetDateTimeHelper();
            if (!hasDateOfBirth)
            {
                return age;
            }

            return dateTool.GetAge(ageCalculationMethod, dateOfBirth ?? dateTimeHelper.GetNow(), DateTime.Today);
        }

        /// <summary>
        /// Retained age
        /// </summary>
        /// <param name="insuredEntity"></param>
        /// <param name="ageCalculationMethod"></param>
        /// <returns></returns>
        public static int RetainedAge(this Insured insuredEntity, AgeCalculationMethod ageCalculationMethod)
        {
            // Builds the age inputs from the participant and its policy, and leaves the
            // retained-age rule to the helper resolved from the kernel on every call.
            var insuredAgeHelper = FendeVanStaticKernel.GetInstance<IInsuredAgeHelper>();

            var insuredEntityInformation = new InsuredRetainedAgeInformation
            {
                AgeCalculationMethod = ageCalculationMethod,
                Age = insuredEntity.Participant.Age,
                HasDateOfBirth = insuredEntity.Participant.HasDateOfBirth,
                DateOfBirth = insuredEntity.Participant.DateOfBirth,
                EffectiveDate = insuredEntity.Policy.EffectiveDate
            };

            return insuredAgeHelper.GetRetainedAge(insuredEntityInformation);
        }

        /// <summary>
        /// Retained age calculator
        /// </summary>
        /// <param name="dateOfBirth"></param>
        /// <param name="age"></param>
        /// <param name="policyEffectiveDate"></param>
        /// <param name="ageCalculationMethod"></param>
        /// <returns></returns>
        public static int RetainedAge(DateTime? dateOfBirth, int? age, DateTime? policyEffectiveDate, AgeCalculationMethod ageCalculationMethod)
        {
            // The helper is resolved from the kernel on every call and is not taken from the
            // cached field.
            var dateTimeHelper = FendeVanStaticKernel.GetInstance<IDateTimeHelper>();
            if (!dateOfBirth.HasValue)
            {
                // With no date of birth, the stated age is used, or 0 when there is none.
                return age ?? default(int);
            }

            // The age is measured to the policy effective date, or to today when the policy has
            // none.
            return GetDateTool().GetAge(ageCalculationMethod, dateOfBirth ?? dateTimeHelper.GetNow(), policyEffectiveDate ?? DateTime.Today);
        }

        /// <summary>
        /// Gets the UwClass from an insured
        /// </summary>
        /// <param name="insured"></param>
        /// <returns></returns>
        public static string GetUnderwritingRiskClass(this Insured insured)
        {
            // With no underwriting class, an empty string is returned instead of an identifier.
            if (!insured.UwClass.HasValue)
            {
                return string.Empty;
            }

            // The identifier comes from the tobacco-use value combined with the underwriting
            // class.
            return insured.TobaccoUse.UnderwritingClassProductIdentifier(insured.UwClass.Value);
        }

        /// <summary>
        /// Gets the UnderwritingClassProductInfo form an insured
        /// </summary>
        /// <param name="insured"></param>
        /// <param name="policyProductCode"></param>
        /// <returns></returns>
        public static UnderwritingClassProductInfo GetUnderwritingClassProductInfo(this Insured insured, string policyProductCode)
        {
            // Uses the same identifier rule as GetUnderwritingRiskClass, paired with the given
            // product code.
            var underwritingClassProductInfo = new UnderwritingClassProductInfo
            {
                UnderwritingClassProductIdentifier = !insured.UwClass.HasValue ? string.Empty : insured.TobaccoUse.UnderwritingClassProductIdentifier(insured.UwClass.Value),
                PolicyProductCode = policyProductCode
            };

            return underwritingClassProductInfo;
        }

        /// <summary>
        /// Calculates if the insured age at the backdated effective date differs from the current age.
        /// </summary>
        /// <param name="insured"></param>
        /// <param name="dateTool"></param>
        /// <param name="ageCalculationMethod"></param>
        /// <returns></returns>
        public static bool IsRetained(this Insured insured, IDateTool dateTool, AgeCalculationMethod ageCalculationMethod)
        {
            // Only a policy that allows backdating and has an effective date can have a retained
            // age.
            if ((!insured.Policy.AllowBackDating) || (!insured.Policy.EffectiveDate.HasValue))
            {
                return false;
            }

            // A stated age alone cannot be retained; a date of birth is needed to compare two
            // dates.
            if (!insured.Participant.HasDateOfBirth)
            {
                return false;
            }
            var dateTimeHelper = FendeVanStaticKernel.GetInstance<IDateTimeHelper>();
            // The current age is measured to the UTC now of the date-time helper, and the
            // effective age is measured to the policy effective date. The result is true only when
            // the two ages differ.
            var actualAge = dateTool.GetAge(ageCalculationMethod, insured.Participant.DateOfBirth.GetValueOrDefault(), dateTimeHelper.GetUtcNow());

            var effectiveAge = dateTool.GetAge(ageCalculationMethod, insured.Participant.DateOfBirth.GetValueOrDefault(), insured.Policy.EffectiveDate.Value);
            return actualAge != effectiveAge;
        }

        ///  <summary>
        ///  Gets if the insured has substandard coverages
        ///  </summary>
        /// <param name="insured"></param>
        /// <param name="defaultValuesFactory"></param>
        ///  <returns></returns>
        public static bool HasSubstandardRating(this Insured insured, IDefaultValuesFactory defaultValuesFactory)
        {
            // Only entries whose coverage type is Coverage are checked. A null collection gives
            // false, and so does an empty one, because Any finds nothing.
            return insured.InsuredCoverages != null && insured.InsuredCoverages.Where(ic=>ic.Coverage.CoverageType == CoverageType.Coverage)
                .Any(insuredCoverage => insured.HasSubstandardRating(defaultValuesFactory, insuredCoverage.Coverage));
        }

        /// <summary>
        ///  Gets if the insured has substandard coverages
        /// </summary>
        /// <param name="insured"></param>
        /// <param name="defaultValuesFactory"></param>
        /// <param name="coverage">The coverage</param>
        ///  <returns></returns>
        public static bool HasSubstandardRating(this Insured insured, IDefaultValuesFactory defaultValuesFactory, Coverage coverage)
        {
            // Only an explicit false short-circuits here. A null InsuredHasRating goes on to the
            // checks below.
            if (insured.InsuredHasRating == false)
            {
                return false;
            }

            if (insured.InsuredCoverages == null || !insured.InsuredCoverages.Any())
            {
                return false;
            }

            if (insured.Policy == null)
            {
                return false;
            }

            // Coverage options never count as substandard.
            if (coverage.CoverageType == CoverageType.CovOption)
            {
                return false;
            }

            var policyProductHelper = GetPolicyProductHelper();

            var policyEntity = insured.Policy;
            PolicyProduct policyProduct = policyProductHelper.GetPolicyProduct(policyEntity.PolicyProductCode, policyEntity.IssueStateCode);

            // The defaults stay at 0 when no factory is given or it returns no default values, so
            // any nonzero rating then differs from the default.
            var defaultTableRating = 0;
            var defaultTempFlatExtraDuration = 0;

            if (defaultValuesFactory != null)
            {
                var defaultValues = defaultValuesFactory.GetDefaultValues(policyProduct);
                if (defaultValues != null)
                {
                    defaultTableRating = defaultValues.PermTableRating;
                    defaultTempFlatExtraDuration = defaultValues.TempFlatExtraDuration;
                }
            }

            // Finds the product definition for this coverage. A coverage unknown to the product
            // gives false.
            var coverageProduct = policyProduct.LifeProduct.CoverageProductList.AsQueryable()
                .FilterByCoverageUniqueIdentifier(coverage.CoverageProductIdentifier())
                .FirstOrDefault();

            if (coverageProduct == null)
            {
                return false;
            }

            // The permanent rating is substandard when the insured's flat extra differs from the
            // product's flat extra basis, or its table rating differs from the default. This check
            // runs only when a table rating is stored.
            if (insured.PermTableRating != null)
            {
                if (Convert.ToDecimal(coverageProduct.SubstandardRating.FlatExtraPremBasis.Value) != insured.PermFlatExtra ||
                    insured.PermTableRating != defaultTableRating)
                {
                    return true;
                }
            }

            if (insured.TempFlatExtraDuration == null)
            {
                return false;
            }

            // A temporary flat extra that equals both the product amount and the default duration
            // is standard.
            if (Convert.ToDecimal(coverageProduct.SubstandardRating.TempFlatExtraAmt) == insured.TempFlatExtra &&
                    insured.TempFlatExtraDuration == defaultTempFlatExtraDuration)
            {
                return false;
            }

            // Otherwise, the temporary rating counts only when both duration and amount are
            // nonzero. For example, with a default duration of 0, a duration of 5 and an amount of
            // 2.5 give true, while a duration of 5 with an amount of 0 gives false.
            if (insured.TempFlatExtraDuration != null && insured.TempFlatExtraDuration != 0)
            {
                if (insured.TempFlatExtra != null && insured.TempFlatExtra != 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Filter the insureds by available
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IQueryable<Insured> FilterByAvailableInsuredsForCoverages(this IQueryable<Insured> list)
        {
            // Excludes owner insureds and additional insureds; a null IsOwner counts as not an
            // owner. FilterByAvailableInsuredsForCovOptions applies the same predicate.
            return list.Where(
               i => (!i.IsOwner.HasValue || (i.IsOwner.Value == false))
                    && i.InsuredType != InsuredType.Additional);
        }

        /// <summary>
        /// Filter the insureds by available
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IQueryable<Insured> FilterByAvailableInsuredsForCovOptions(this IQueryable<Insured> list)
        {
            return list.Where(
               i => (!i.IsOwner.HasValue || (i.IsOwner.Value == false))
                    && i.InsuredType != InsuredType.Additional);
        }

        /// <summary>
        /// Filter the insureds by available for TermInsuranceBenefit
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IQueryable<Insured> FilterByAvailableInsuredsForTermInsuranceBenefit(this IQueryable<Insured> list)
        {
            // Adds a table-rating bound to the coverage filter. A null PermTableRating makes the
            // comparison false, so those insureds are excluded.
            return list.Where(
               i => (!i.IsOwner.HasValue || (i.IsOwner.Value == false))
                    && i.InsuredType != InsuredType.Additional
                    && i.PermTableRating < 10000);
        }

        /// <summary>
        /// Order by InsuredId
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IQueryable<Insured> OrderedByInsuredIdAsc(this IQueryable<Insured> list)
        {
            return list.OrderBy(i => i.InsuredId);
        }

        /// <summary>
        /// Find by policyId
        /// </summary>
        /// <param name="list"></param>
        /// <param name="policyId"></param>
        /// <returns></returns>
        public static IQueryable<Insured> FindBy(this IQueryable<Insured> list, int policyId)
        {
            // Filters only; the order is left to the caller, for example OrderedByInsuredIdAsc.
            return list.Where(i => i.PolicyId == policyId);
        }

        private static IPolicyProductHelper GetPolicyProductHelper()
        {
            // Resolved on each call, without caching.
            return FendeVanStaticKernel.GetInstance<IPolicyProductHelper>();
        }
		
		private static IDateTool GetDateTool()
        {
            // Resolves the date tool once, then returns the cached instance.
            return _dateTool ?? (_dateTool = FendeVanStaticKernel.GetInstance<IDateTool>());
        }
        private static IDateTimeHelper GetDateTimeHelper()
        {
            // Resolves the date-time helper once, then returns the cached instance.
            return _dateTimeHelper ?? (_dateTimeHelper = FendeVanStaticKernel.GetInstance<IDateTimeHelper>());
        }
    }
}
