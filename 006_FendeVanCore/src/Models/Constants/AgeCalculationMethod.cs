using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Numbers are explicit codes; keep them when adding members.
    /// </summary>
    public enum AgeCalculationMethod
    {
        /// <summary>
        /// Valid codes run from 1 to 10; Unknown sits at int.MaxValue so it never collides with a
        /// real code.
        /// </summary>
        /// <summary>
        /// No method read yet (the default value).
        /// </summary>
        NotSet = 0,
        AgeNextBirthday = 1,
        AgeLastBirthday = 2,
        AgeNearestInDays = 3,
        AgeNearestInMonths = 4,
        AgeAdjusted = 5,
        AgeOnDecember31 = 6,

        /// <summary>
        /// Exact age, and age on the policy's inception date: the fallbacks that the income payout
        /// options and the insured override take before the product names its own method.
        /// </summary>
        Exact = 7,
        AgeOnPolicyInceptionDate = 8,
        BirthDayToPolicyDate = 9,
        MajorityAnniversaryMonth = 10,

        /// <summary>
        /// This value is merely used when Age Calculation Method value from FIM is <see langword="null"/>.
        /// </summary>
        Unknown = int.MaxValue,
    }
}
