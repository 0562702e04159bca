using FendeVan.Core.Models.Messages;
using System;

namespace FendeVan.Core.Workflows.Common.Exceptions
{
    /// <summary>
    /// Thrown by a workflow helper; the handler that catches it hands its message on in the
    /// response.
    /// </summary>
    public class HelperException : Exception
    {
        public Message ExceptionMessage { get; private set; }

        public HelperException(Message exceptionMessage)
            : base(exceptionMessage?.MessageId)
        {
            ExceptionMessage = exceptionMessage;
        }
    }
}
