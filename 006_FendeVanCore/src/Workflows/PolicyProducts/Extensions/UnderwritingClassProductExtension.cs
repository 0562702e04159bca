/*
 * Extension methods that narrow sets of underwriting class products to those that fit an insured,
 * and that build and parse short smoker-and-class identifier strings. The age, amount and
 * permanent table rating filters keep the query deferred. The tobacco, gender and class filters
 * enumerate the source and return an in-memory list wrapped as a queryable. Each Has method
 * applies the same test as its matching filter but stops at the first match. The two broader
 * filters resolve an IUnderwritingClassProductFilterHelper from the kernel returned by
 * BaseProductExtension.GetKernel on every call.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.UnderwritingClassProducts;
using Ninject;
namespace FendeVan.Core.Workflows.PolicyProducts.Extensions
{
    public static class UnderwritingClassProductExtension
    {
        /// <summary>
        /// The classes of the list that apply to the insured under the policy product, through the
        /// bound <see cref="IUnderwritingClassProductFilterHelper"/>.
        /// </summary>
        public static List<UnderwritingClassProductInfo> FilterByApplicableUnderwritingClasses(this List<UnderwritingClassProductInfo> list,
            PolicyProduct policyProduct, Insured insured)
        {
            var filterHelper = BaseProductExtension.GetKernel().Get<IUnderwritingClassProductFilterHelper>();
            // The helper call runs on a thread-pool thread while this method blocks until it
            // finishes. GetAwaiter().GetResult() rethrows the helper's own exception rather than
            // an AggregateException. The insured must be non-null because its InsuredId is read.
            return Task.Run(() => filterHelper.FilterByApplicableUnderwritingClasses(list, insured.InsuredId, policyProduct)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The classes of the list that fit the insured (retained age by the given method, permanent
        /// rating, gender, tobacco use, underwriting class) and the amount when one is given, through
        /// the bound <see cref="IUnderwritingClassProductFilterHelper"/>.
        /// </summary>
        public static IQueryable<UnderwritingClassProduct> FilterByInsuredInformationAndAmount(this IQueryable<UnderwritingClassProduct> list,
            Insured insured, AgeCalculationMethod ageCalculationMethod, decimal? amount = null)
        {
            var filterHelper = BaseProductExtension.GetKernel().Get<IUnderwritingClassProductFilterHelper>();
            // ToList runs the source query in full before the helper filters it. The result is an
            // in-memory list, so later query operators on it run as LINQ to Objects.
            return filterHelper.FilterByInsuredInformation(list.ToList(), insured, ageCalculationMethod, amount: amount).AsQueryable();
        }

        public static IQueryable<UnderwritingClassProduct> FilterByAge(this IQueryable<UnderwritingClassProduct> list,
            int age)
        {
            // Both bounds are inclusive and a missing bound is open. With MinIssueAge 18 and
            // MaxIssueAge 65, age 65 is kept and 66 is dropped, while a row with neither bound
            // always passes.
            return list.Where(uw => (!uw.MinIssueAge.HasValue || uw.MinIssueAge.Value <= age) &&
                                    (!uw.MaxIssueAge.HasValue || uw.MaxIssueAge.Value >= age));
        }

        public static bool HasAge(this IQueryable<UnderwritingClassProduct> list, int age)
        {
            // Same test as FilterByAge, answered with Any, so an empty source gives false.
            return list.Any(uw => (!uw.MinIssueAge.HasValue || uw.MinIssueAge.Value <= age) &&
                                  (!uw.MaxIssueAge.HasValue || uw.MaxIssueAge.Value >= age));
        }

        public static IQueryable<UnderwritingClassProduct> FilterByPermTableRating(
            this IQueryable<UnderwritingClassProduct> list, int? permTableRating)
        {
            // A null rating skips the filter and returns the source unchanged.
            if (permTableRating.HasValue)
            {
                // Only an upper limit is checked. A row with MaxPermTableRating 4 is dropped for
                // rating 6 and kept for 4, and a row with no limit stays.
                return list.Where(uw => !uw.MaxPermTableRating.HasValue || uw.MaxPermTableRating.Value >= permTableRating);
            }

            return list;
        }

        public static IQueryable<UnderwritingClassProduct> FilterByUnderwritingClass(
            this IQueryable<UnderwritingClassProduct> list, UnderwritingClassType underwritingClass)
        {
            List<UnderwritingClassProduct> newList = new List<UnderwritingClassProduct>();

            // Enumerating here runs the source query at once, so the returned queryable no longer
            // defers to the original provider.
            foreach (var uw in list)
            {
                // A null tc matches any class; otherwise it must equal the enum's numeric value as
                // text. For a class whose value is 3, only "3" passes, and an empty-string tc is
                // not null, so it is dropped.
                var uwClass = uw.UnderwritingClass.Attributes.tc;

                if (uwClass != null && !(uwClass == ((int)underwritingClass).ToString()))
                {
                    continue;
                }

                newList.Add(uw);
            }

            return newList.AsQueryable();
        }

        public static bool HasUnderwritingClass(this IQueryable<UnderwritingClassProduct> list,
            UnderwritingClassType underwritingClass)
        {
            foreach (var uw in list)
            {
                // Mirrors FilterByUnderwritingClass but returns true at the first kept row and
                // false for an empty source.
                var uwClass = uw.UnderwritingClass.Attributes.tc;
                
                if (uwClass != null && !(uwClass == ((int)underwritingClass).ToString()))
                {
                    continue;
                }
                
                return true;
            }
            
            return false;
        }

        public static IQueryable<UnderwritingClassProduct> FilterByTobaccoPremiumBasis(
            this IQueryable<UnderwritingClassProduct> list, bool tobaccoUse)
        {
            List<UnderwritingClassProduct> newList = new List<UnderwritingClassProduct>();

            foreach (var uw in list)
            {
                // Tobacco use is coded "2" and non-use "1". A null tc passes either way, and any
                // other code is dropped.
                var tobaccoPremiumBasis = uw.TobaccoPremiumBasis.Attributes.tc;

                if (tobaccoPremiumBasis != null && !(tobaccoPremiumBasis == (tobaccoUse ? "2" : "1")))
                {
                    continue;
                }

                newList.Add(uw);
            }

            return newList.AsQueryable();
        }

        public static bool HasTobaccoPremiumBasis(this IQueryable<UnderwritingClassProduct> list, bool tobaccoUse)
        {
            foreach (var uw in list)
            {
                // Same rule as FilterByTobaccoPremiumBasis, stopping at the first row it would
                // keep.
                var tobaccoPremiumBasis = uw.TobaccoPremiumBasis.Attributes.tc;

                if (tobaccoPremiumBasis != null && !(tobaccoPremiumBasis == (tobaccoUse ? "2" : "1")))
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        public static IQueryable<UnderwritingClassProduct> FilterByGender(this IQueryable<UnderwritingClassProduct> list,
            string gender)
        {
            // A null or blank gender returns the source untouched and still deferred, unlike
            // HasGender, which runs its loop with an empty code.
            if (string.IsNullOrWhiteSpace(gender))
            {
                return list;
            }

            List<UnderwritingClassProduct> newList = new List<UnderwritingClassProduct>();

            var genderCode = string.Empty;

            // Any gender other than "M" or "F" leaves genderCode empty, so only rows whose tc is null or
            // empty are kept.
            switch (gender)
            {
                case "M":
                    genderCode = "1";
                    break;
                case "F":
                    genderCode = "2";
                    break;
            }

            foreach (var uw in list)
            {
                // "M" maps to "1" and "F" to "2", and a null tc keeps the row for any gender.
                var genderAttr = uw.IssueGender.Attributes.tc;

                if (genderAttr != null && !(genderAttr == genderCode))
                {
                    continue;
                }

                newList.Add(uw);
            }

            return newList.AsQueryable();
        }

        public static bool HasGender(this IQueryable<UnderwritingClassProduct> list, string gender)
        {
            var genderCode = string.Empty;

            // A null, blank or unknown gender leaves genderCode empty, so this returns true only if some
            // row has a null or empty tc.
            switch (gender)
            {
                case "M":
                    genderCode = "1";
                    break;
                case "F":
                    genderCode = "2";
                    break;
            }

            foreach (var uw in list)
            {
                // Stops at the first row that FilterByGender would keep for the same non-blank
                // gender.
                var genderAttr = uw.IssueGender.Attributes.tc;

                if (genderAttr != null && !(genderAttr == genderCode))
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        public static IQueryable<UnderwritingClassProduct> FilterByAmount(this IQueryable<UnderwritingClassProduct> list,
            decimal amount)
        {
            // Bounds are inclusive and missing bounds are open, as for ages. With MinIssueAmt
            // 10000 and MaxIssueAmt 50000, 50000 passes and 50000.01 fails.
            return list.Where(uw =>
                (!uw.MinIssueAmt.HasValue || uw.MinIssueAmt.Value <= amount) &&
                (!uw.MaxIssueAmt.HasValue || uw.MaxIssueAmt.Value >= amount));
        }

        public static IQueryable<UnderwritingClassProduct> FilterByAmount(this IQueryable<UnderwritingClassProduct> list,
            decimal? amount)
        {
            // A null amount skips the filter rather than excluding every row.
            if (!amount.HasValue)
            {
                return list;
            }

            // The amount has a value here, so the lifted comparisons behave like those in the
            // non-nullable overload.
            return list.Where(uw =>
                (!uw.MinIssueAmt.HasValue || uw.MinIssueAmt.Value <= amount) &&
                (!uw.MaxIssueAmt.HasValue || uw.MaxIssueAmt.Value >= amount));
        }

        public static bool HasAmount(this IQueryable<UnderwritingClassProduct> list, decimal amount)
        {
            // Any over the FilterByAmount test, so an empty source gives false.
            return list.Any(uw =>
                (!uw.MinIssueAmt.HasValue || uw.MinIssueAmt.Value <= amount) &&
                (!uw.MaxIssueAmt.HasValue || uw.MaxIssueAmt.Value >= amount));
        }

        public static string UnderwritingClassProductIdentifier(Insured insured)
        {
            // Takes tobacco use and class from the insured and writes UwClass as its numeric enum
            // value.
            return UnderwritingClassProductIdentifierFormat(insured.TobaccoUse,
                ((int)insured.UwClass.Value).ToString());
        }

        public static string UnderwritingClassProductIdentifier(this UnderwritingClassProduct underwritingClassProduct)
        {
            // A tobacco tc of "2" marks a smoker, and anything else, null included, marks a
            // non-smoker. A null class tc gives an identifier ending in the underscore, such as
            // "NS_", which ExtractUnderwritingClassProductFromIdentifier turns into null.
            return UnderwritingClassProductIdentifierFormat(
                underwritingClassProduct.TobaccoPremiumBasis.Attributes.tc == "2",
                underwritingClassProduct.UnderwritingClass.Attributes.tc);
        }

        public static string UnderwritingClassProductIdentifier(this bool smoker,
            UnderwritingClassType underwritingClass)
        {
            return UnderwritingClassProductIdentifierFormat(smoker, ((int)underwritingClass).ToString());
        }
        
        public static string UnderwritingClassProductIdentifier(this bool smoker, string underwritingClass)
        {
            return UnderwritingClassProductIdentifierFormat(smoker, underwritingClass);
        }

        public static int? ExtractUnderwritingClassProductFromIdentifier(this string identifier)
        {
            // "NS_" must be removed before "S_". For "NS_3" the reverse order would leave "N3" and
            // fail to parse, while this order leaves "3". Replace removes every occurrence, not
            // only a leading one.
            var uwClassString = identifier.Replace($"NS{'_'}", string.Empty).Replace($"S{'_'}", string.Empty);

            var uwClass = 0;

            // Any leftover text that is not a whole integer, including an empty string, yields
            // null instead of throwing.
            if (!int.TryParse(uwClassString, out uwClass))
            {
                return null;
            }

            return uwClass;
        }

        private static string UnderwritingClassProductIdentifierFormat(bool smoker,
            string underwritingClass)
        {
            // Smoker true with class "3" gives "S_3", and false gives "NS_3", which is the form
            // the extract method strips back to 3.
            return $"{(smoker ? "S" : "NS")}{'_'}{underwritingClass}";
        }
    }
}
