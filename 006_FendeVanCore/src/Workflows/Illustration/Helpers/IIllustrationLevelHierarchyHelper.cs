using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Illustration.Helpers
{
    /// <summary>
    /// IllustrationLevelHierarchy helper interface
    /// </summary>
    public interface IIllustrationLevelHierarchyHelper
    {
        /// <summary>
        /// Compares tow illustration levels:
        /// a) Positive number if <paramref name="illustrationLevel"/> is greater than <paramref name="neededIllustrationLevel"/>
        /// For e.g. Policy stop  is 3 years (level 1) but AAG is 8 years (level 2).
        /// <paramref name="illustrationLevel"/> = <see cref="IllustrationLevel.Level2"/>
        /// <paramref name="neededIllustrationLevel"/> = <see cref="IllustrationLevel.Level1"/>
        /// result = 2 - 1 = 1 (positive number)
        /// 
        /// b) Negative number if <paramref name="illustrationLevel"/> is less than <paramref name="neededIllustrationLevel"/>:
        /// For e.g. Policy stop is 15 years (level 3) but AAG is 10 years (level 2).
        /// <paramref name="illustrationLevel"/> = <see cref="IllustrationLevel.Level2"/>
        /// <paramref name="neededIllustrationLevel"/> = <see cref="IllustrationLevel.Level3"/>
        /// result = 2 - 3 = -1 (negative number)
        /// c) Zero if <paramref name="illustrationLevel"/> is equal to <paramref name="neededIllustrationLevel"/>
        /// </summary>
        /// <param name="illustrationLevel">The already existent illustration level</param>
        /// <param name="neededIllustrationLevel">The needed illustration level (used on the validation context)</param>
        /// <returns></returns>
        int Compare(string illustrationLevel, string neededIllustrationLevel);
    }
}
