namespace FendeVan.Core.Workflows.Illustration.Helpers
{
    /// <summary>
    /// Keys the illustration documents of a policy are stored under.
    /// </summary>
    public static class DocumentKey
    {
        public const string IllustrationRequest = "IllustrationRequest";
    }
}
