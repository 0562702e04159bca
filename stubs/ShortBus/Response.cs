// Stand-in for the ShortBus package, not served by any registry here: only the members the code calls, written from its callers.
using System;
using System.Runtime.ExceptionServices;

namespace ShortBus
{
    /// <summary>What the mediator gives back: the exception a handler threw, if any.</summary>
    public class Response
    {
        public Exception Exception { get; set; }

        public bool HasException()
        {
            return Exception != null;
        }

        /// <summary>Throws the captured exception again, with its own type and stack trace.</summary>
        public void ThrowIfException()
        {
            if (Exception != null)
            {
                ExceptionDispatchInfo.Capture(Exception).Throw();
            }
        }
    }

    /// <summary>What the mediator gives back for a request: the handler's data, or its exception.</summary>
    public class Response<TResponseData> : Response
    {
        public TResponseData Data { get; set; }
    }
}
