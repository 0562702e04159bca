/*
 * Supplies the illustration level string that keys saved documents and cached responses; this
 * implementation ignores both arguments and gives the same result on every call.
 */
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Illustration.Commands.Helpers
{
  [BindAttribute]
  public class IllustrationLevelHelper : IIllustrationLevelHelper
  {
    public async Task<string> Convert(bool generateMultipleScenarios, int? illustrationStopYears)
    {
      return string.Empty;
    }
  }
}
