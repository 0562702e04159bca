/*
 * Lets a service operation be marked so that both the client side and the dispatcher side
 * serialize its messages with object references preserved. The client and dispatch hooks each
 * build a ReferencePreservingDataContractSerializerOperationBehavior for the operation and pass
 * the call on to it. Binding parameters and validation are left as empty hooks.
 */
using System;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace Attributes
{
    public class ReferencePreservingDataContractFormatAttribute : Attribute, System.ServiceModel.Description.IOperationBehavior
    {
        void System.ServiceModel.Description.IOperationBehavior.AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
        {
            
        }

        void System.ServiceModel.Description.IOperationBehavior.ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        {
            // A new inner behavior is created on each call, so the client path and the dispatch
            // path share no serializer state.
            IOperationBehavior innerBehavior = new Behaviors.ReferencePreservingDataContractSerializerOperationBehavior(operationDescription);
            innerBehavior.ApplyClientBehavior(operationDescription, clientOperation);
        }

        void System.ServiceModel.Description.IOperationBehavior.ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            IOperationBehavior innerBehavior = new Behaviors.ReferencePreservingDataContractSerializerOperationBehavior(operationDescription);
            innerBehavior.ApplyDispatchBehavior(operationDescription, dispatchOperation);
        }

        void System.ServiceModel.Description.IOperationBehavior.Validate(OperationDescription operationDescription)
        {
            
        }
    }
}
