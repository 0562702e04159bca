using System;

namespace FendeVan.Engine.Library.Exceptions.Rate
{
    /// <summary>
    /// The rate file exists but holds no rate for the criteria asked.
    /// </summary>
    public class MissingRateException : Exception
    {
        public MissingRateException(string message)
            : base(message)
        {
        }
    }
}
