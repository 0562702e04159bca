/*
 * Picks the key under which an illustration response is stored or read.
 */
using FendeVan.Core.Workflows.Illustration.Common;

namespace FendeVan.Core.Workflows.Illustration.Extensions
{
    public static class IllustrationResponseKeyExtension
    {
        public static string GetIllustrationResponseKey(this IllustrationResponseInformation information)
        {

            // A null or empty key gives "IllustrationResult"; for example, "" gives
            // "IllustrationResult", while "X" gives "X".
            if (string.IsNullOrEmpty(information.IllustrationResponseKey))
            {
                return "IllustrationResult";
            }

            return information.IllustrationResponseKey;
        }
    }
}
