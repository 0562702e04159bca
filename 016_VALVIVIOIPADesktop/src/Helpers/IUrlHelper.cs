namespace VALVIVIO.IPA.Desktop.Helpers
{
    /// <summary>
    ///     Interface for url helper.
    /// </summary>
    public interface IUrlHelper
    {
        /// <summary>
        /// Returns true when the given url is to be treated as external.
        /// </summary>
        bool VerifierSiUrlExterne(string url);
    }
}
