namespace VALVIVIO.IPA.Desktop.Providers
{
    /// <summary>
    /// Interface for the command line provider.
    /// </summary>
    public interface ICommandLineProvider
    {
        /// <summary>
        /// Culture name taken from the command line; settable so it can be overridden after
        /// parsing.
        /// </summary>
        string NomCulture { get; set; }
    }
}
