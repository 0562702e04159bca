using System;

namespace FendeVan.Shared.Exceptions
{
    /// <summary>
    /// A call to a remote host failed; the inner exception tells why.
    /// </summary>
    public class CommunicationException : Exception
    {
        public CommunicationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
