using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Illustration.Helpers
{
    /// <summary>
    /// Ranks illustration levels from AllScenariosFull down through Scenario1Full to
    /// Scenario1FirstYearOnly.
    /// </summary>
    [Bind]
    public class IllustrationLevelHierarchyHelper : IIllustrationLevelHierarchyHelper
    {
        /// <summary>
        ///  Returns 0 if illustration levels are equal, -1 if illustration level is lower than the needed level, and 1
        ///  if the illustration level is higher than the needed level.
        /// </summary>
        public int Compare(string illustrationLevel, string neededIllustrationLevel)
        {
            // A null or empty level on either side ranks as higher. Any stored row then satisfies
            // an unspecified request, and an unleveled row satisfies any request.
            if (string.IsNullOrEmpty(illustrationLevel) || string.IsNullOrEmpty(neededIllustrationLevel))
            {
                return 1;
            }

            if (illustrationLevel == neededIllustrationLevel)
            {
                return 0;
            }

            if (illustrationLevel == IllustrationLevel.AllScenariosFull)
            {
                return (neededIllustrationLevel == IllustrationLevel.Scenario1Full ||
                    neededIllustrationLevel == IllustrationLevel.Scenario1FirstYearOnly) ? 1 : -1;
            }

            if (illustrationLevel == IllustrationLevel.Scenario1Full)
            {
                return (neededIllustrationLevel == IllustrationLevel.Scenario1FirstYearOnly) ? 1 : -1;
            }

            // Unrecognized levels, and Scenario1FirstYearOnly against anything different, rank
            // lower. Two unknown levels that differ never match.
            return -1;
        }
    }
}
