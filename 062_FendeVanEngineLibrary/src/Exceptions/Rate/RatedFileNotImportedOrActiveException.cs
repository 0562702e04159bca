using System;

namespace FendeVan.Engine.Library.Exceptions.Rate
{
    /// <summary>
    /// No imported and active rate file answers the rate description at the dates asked.
    /// </summary>
    public class RatedFileNotImportedOrActiveException : Exception
    {
        public RatedFileNotImportedOrActiveException(string message)
            : base(message)
        {
        }
    }
}
