/*
 * Makes the dispatcher call a PingInvoker, in place of the default invoker, for the operation this
 * behaviour is attached to.
 */
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel
{
    /// <summary>
    /// Gives the generated Ping operation its invoker, so that it answers without a service
    /// instance.
    /// </summary>
    public class PingOperationBehavior : IOperationBehavior
    {
        public PingOperationBehavior()
        {
        }

        public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
        {
        }

        /// <summary>
        /// The client side is left unchanged; only dispatch is affected.
        /// </summary>
        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        {
        }

        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            // Once the invoker is replaced, calls to the operation go through PingInvoker rather
            // than through the service method.
            dispatchOperation.Invoker = new PingInvoker();
        }

        public void Validate(OperationDescription operationDescription)
        {
        }
    }
}
