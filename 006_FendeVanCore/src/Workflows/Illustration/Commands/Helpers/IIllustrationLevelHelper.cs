using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Illustration.Commands.Helpers
{
    /// <summary>
    /// Illustration level helper interface
    /// </summary>
    public interface IIllustrationLevelHelper
    {
        /// <summary>
        /// Method that converts to an illustration level
        /// </summary>
        /// <param name="generateMultipleScenarios"></param>
        /// <param name="illustrationStopYears"></param>
        /// <returns></returns>
        Task<string?> Convert(bool generateMultipleScenarios, int? illustrationStopYears);
    }
}
