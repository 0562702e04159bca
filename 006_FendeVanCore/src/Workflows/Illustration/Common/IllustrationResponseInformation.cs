/*
 * Identifies a stored illustration response by policy, key and level; an empty key falls back to
 * the default key.
 */
namespace FendeVan.Core.Workflows.Illustration.Common
{
    public class IllustrationResponseInformation
    {
        public int PolicyId { get; set; }
        public string IllustrationResponseKey { get; set; }
        public string IllustrationLevel { get; set; }
    }
}
