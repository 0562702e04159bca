using System.ServiceModel;
using System.ServiceModel.Channels;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.IXRARIXHeader
{
    /// <summary>
    /// The WCF message header IXRARIX_NumeroConfirmation that carries the journal's confirmation
    /// number from one service call to the next and back to the caller.
    /// </summary>
    public static class NumeroConfirmation
    {
        internal const string NumeroConfirmationHeaderName = "IXRARIX_NumeroConfirmation";
        internal const string NumeroConfirmationHeaderNamespaceURI = "http://valvivio.ca/ixrarix/nc";

        /// <summary>
        /// Needs an active OperationContext. Returns null when the incoming message has no such
        /// header.
        /// </summary>
        public static string Get()
        {
            MessageHeaders lHeaders = OperationContext.Current.IncomingMessageHeaders;
            int lIndex = lHeaders.FindHeader(NumeroConfirmationHeaderName, NumeroConfirmationHeaderNamespaceURI);
            return lIndex < 0 ? null : lHeaders.GetHeader<string>(lIndex);
        }

        /// <summary>
        /// Adds the header to the given message; calling it twice adds it twice.
        /// </summary>
        public static void Set(Message message, string numeroConfirmation)
        {
            message.Headers.Add(MessageHeader.CreateHeader(NumeroConfirmationHeaderName, NumeroConfirmationHeaderNamespaceURI, numeroConfirmation));
        }
    }
}
