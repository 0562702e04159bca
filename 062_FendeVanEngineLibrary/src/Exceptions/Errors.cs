namespace FendeVan.Engine.Library.Exceptions
{
    /// <summary>
    /// Error ids that generated code raises; each id is its own name.
    /// </summary>
    public static class Errors
    {
        public const string ERRID_RATE_FILE_NOT_FOUND = "ERRID_RATE_FILE_NOT_FOUND";
        public const string ERRID_RATE_NOT_ON_RATE_FILE = "ERRID_RATE_NOT_ON_RATE_FILE";
    }
}
