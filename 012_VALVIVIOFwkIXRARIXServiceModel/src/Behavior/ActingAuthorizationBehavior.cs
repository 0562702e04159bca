/*
 * Stamps every outgoing client request with an authorizeOnActor SOAP header whose value is true.
 * On the service side, IsAuthorizeOnActor reads that header back from the current operation's
 * incoming message. The parameter-inspector and reply hooks do nothing.
 */
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Behavior
{
    public class ActingAuthorizationBehavior : IParameterInspector, IClientMessageInspector
    {
        public void AfterCall(string operationName, object[] outputs, object returnValue, object correlationState)
        {
        }

        public object BeforeCall(string operationName, object[] inputs)
        {
            return null;
        }

        /// <summary>
        /// Scans the incoming headers of the current operation for the name and namespace pair
        /// written by BeforeSendRequest and returns the header's boolean value, or false when no
        /// such header exists. It reads OperationContext.Current, so it only works while a service
        /// call is in progress.
        /// </summary>
        private static bool IsAuthorizeOnActor()
        {
            MessageHeaders headers = OperationContext.Current.IncomingMessageHeaders;
            foreach (MessageHeaderInfo header in headers)
            {
                if (header.Name == "authorizeOnActor" && header.Namespace == "urn:ixrarixAuthorizeOnActor")
                {
                    return headers.GetHeader<bool>(header.Name, header.Namespace);
                }
            }
            return false;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            request.Headers.Add(MessageHeader.CreateHeader("authorizeOnActor", "urn:ixrarixAuthorizeOnActor", true));
            return null;
        }
    }
}
