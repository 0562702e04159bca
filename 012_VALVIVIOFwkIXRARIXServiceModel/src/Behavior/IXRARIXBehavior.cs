/*
 * Hooks a Ping operation and logging into a WCF service at the service, endpoint and operation
 * levels. At service level it requires the Ping request and response bodies to be signed and
 * encrypted. It also injects a Ping operation into endpoints that use the federation binding and
 * attaches itself to each endpoint. At endpoint level it repeats the Ping injection, then adds an
 * error handler, a logging message inspector and itself to each operation; at operation level it
 * adds the logging inspector as a parameter inspector. The action URIs in the protection
 * requirements must stay equal to those of the generated Ping messages.
 */
using System;
using System.Collections.ObjectModel;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Security;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Behavior
{
    public class IXRARIXBehavior : IServiceBehavior, IEndpointBehavior, IOperationBehavior
    {
        public IXRARIXBehavior()
        {
        }

        /// <summary>
        /// Service-level binding parameters require the body of the incoming Ping action and of the
        /// outgoing PingResponse action to be signed and encrypted; MessagePartSpecification(true)
        /// selects the message body. Unlike the endpoint overload, this adds a new requirements
        /// object without checking whether one is already in the collection.
        /// </summary>
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
            ChannelProtectionRequirements channelReq = new ChannelProtectionRequirements();
            // Demande de chiffrement du message
            channelReq.IncomingSignatureParts.AddParts(new MessagePartSpecification(true), "http://valvivio/infrastructure/Ping");
            channelReq.IncomingEncryptionParts.AddParts(new MessagePartSpecification(true), "http://valvivio/infrastructure/Ping");
            channelReq.OutgoingSignatureParts.AddParts(new MessagePartSpecification(true), "http://valvivio/infrastructure/PingResponse");
            channelReq.OutgoingEncryptionParts.AddParts(new MessagePartSpecification(true), "http://valvivio/infrastructure/PingResponse");
            bindingParameters.Add(channelReq);
        }

        /// <summary>
        /// Injects Ping into each qualifying endpoint, then attaches this behavior to each endpoint
        /// that lacks it; the Contains check stops repeated application from adding a second copy.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            //Generate a method 'Ping' for service
            GeneratePingMethodForAllEndpoints(serviceDescription);

            foreach (ServiceEndpoint endPoint in serviceDescription.Endpoints)
            {
                if (!endPoint.Behaviors.Contains(typeof(IXRARIXBehavior)))
                {
                    endPoint.Behaviors.Add(new IXRARIXBehavior());
                }
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }


        /// <summary>
        /// Endpoint-level counterpart of the service overload. BindingParameterCollection holds at
        /// most one object per type, so when a ChannelProtectionRequirements is already present,
        /// the same Ping parts are added to that existing object and the newly built one is
        /// dropped.
        /// </summary>
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
            ChannelProtectionRequirements channelReq = new ChannelProtectionRequirements();
            // Demande de chiffrement du message
            channelReq.IncomingSignatureParts.AddParts(new MessagePartSpecification(true), "http://valvivio/infrastructure/Ping");
            channelReq.IncomingEncryptionParts.AddParts(new MessagePartSpecification(true), "http://valvivio/infrastructure/Ping");
            channelReq.OutgoingSignatureParts.AddParts(new MessagePartSpecification(true), "http://valvivio/infrastructure/PingResponse");
            channelReq.OutgoingEncryptionParts.AddParts(new MessagePartSpecification(true), "http://valvivio/infrastructure/PingResponse");

            if (!bindingParameters.Contains(typeof(ChannelProtectionRequirements)))
            {
                bindingParameters.Add(channelReq);
            }
            else
            {
                channelReq = (ChannelProtectionRequirements)bindingParameters[typeof(ChannelProtectionRequirements)];
                channelReq.IncomingSignatureParts.AddParts(new MessagePartSpecification(true), "http://valvivio/infrastructure/Ping");
                channelReq.IncomingEncryptionParts.AddParts(new MessagePartSpecification(true), "http://valvivio/infrastructure/Ping");
                channelReq.OutgoingSignatureParts.AddParts(new MessagePartSpecification(true), "http://valvivio/infrastructure/PingResponse");
                channelReq.OutgoingEncryptionParts.AddParts(new MessagePartSpecification(true), "http://valvivio/infrastructure/PingResponse");
            }
        }

        /// <summary>
        /// Ping injection runs again here; the Find check in GeneratePingMethodForEndpoint keeps
        /// the contract from getting a second Ping operation. It then registers an
        /// IXRARIXErrorHandler on the channel dispatcher and a JournalisationMessageInspector on
        /// this endpoint's dispatch runtime. Finally it attaches this behavior to each contract
        /// operation so that ApplyDispatchBehavior_OperationBehavior runs for them.
        /// </summary>
        public void ApplyDispatchBehavior_EndpointBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            //Ajout d'un méthode Ping pour le endPoint
            GeneratePingMethodForEndpoint(endpoint);

            endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(new IXRARIXErrorHandler());
            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(new JournalisationMessageInspector());

            foreach (OperationDescription operation in endpoint.Contract.Operations)
            {
                if (!operation.Behaviors.Contains(typeof(IXRARIXBehavior)))
                {
                    operation.Behaviors.Add(new IXRARIXBehavior());
                }
            }
        }

        /// <summary>
        /// Explicit interface implementation that only forwards to the public named method; the
        /// other explicit members below follow the same pattern.
        /// </summary>
        void IEndpointBehavior.ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            ApplyDispatchBehavior_EndpointBehavior(endpoint, endpointDispatcher);
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        public void Validate_OperationBehavior(OperationDescription operationDescription)
        {
        }

        void IOperationBehavior.Validate(OperationDescription operationDescription)
        {
            Validate_OperationBehavior(operationDescription);
        }

        public void AddBindingParameters_OperationBehavior(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
        {
        }

        void IOperationBehavior.AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
        {
            AddBindingParameters_OperationBehavior(operationDescription, bindingParameters);
        }

        public void ApplyClientBehavior_OperationBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        {
        }

        void IOperationBehavior.ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        {
            ApplyClientBehavior_OperationBehavior(operationDescription, clientOperation);
        }

        /// <summary>
        /// Each dispatched operation gets its own JournalisationMessageInspector as a parameter
        /// inspector, in addition to the message-level instance added per endpoint.
        /// </summary>
        public void ApplyDispatchBehavior_OperationBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            dispatchOperation.ParameterInspectors.Add(new JournalisationMessageInspector());
        }

        void IOperationBehavior.ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            ApplyDispatchBehavior_OperationBehavior(operationDescription, dispatchOperation);
        }

        /// <summary>
        /// Ping is added only to endpoints using VALVIVIOWs2007FederationHttpBinding; other
        /// endpoints are left untouched.
        /// </summary>
        private void GeneratePingMethodForEndpoint(ServiceEndpoint endp)
        {
            if (endp.Binding is Binding.VALVIVIOWs2007FederationHttpBinding)
            {
                ContractDescription contractDescription = endp.Contract;
                // Setting EncryptAndSign on the contract affects every operation of this contract,
                // not only Ping. It is set even when Ping already exists.
                contractDescription.ProtectionLevel = ProtectionLevel.EncryptAndSign;

                // Compose new operation for Metadata.
                OperationDescription omOperation = new OperationDescription("Ping", contractDescription);
                omOperation.ProtectionLevel = ProtectionLevel.EncryptAndSign;

                //Input de l'opération
                MessageDescription msgReq = new MessageDescription("http://valvivio/infrastructure/Ping", MessageDirection.Input);
                // The request action equals the one listed in the protection requirements, and the
                // body has a wrapper but no parts, so Ping takes no arguments.
                msgReq.Body.WrapperName = "myRequest";
                msgReq.Body.WrapperNamespace = "http://valvivio/infrastructure";
                msgReq.ProtectionLevel = ProtectionLevel.EncryptAndSign;
                //Output de l'opération
                MessageDescription msgRep = new MessageDescription("http://valvivio/infrastructure/PingResponse", MessageDirection.Output);
                msgRep.Body.WrapperName = "myResponse";
                msgRep.Body.WrapperNamespace = "http://valvivio/infrastructure";

                // The response wraps a single return value, PingResult, typed as DateTime.
                MessagePartDescription retVal = new MessagePartDescription("PingResult", "http://valvivio/infrastructure");
                retVal.Type = typeof(System.DateTime);
                msgRep.Body.ReturnValue = retVal;
                msgRep.ProtectionLevel = ProtectionLevel.EncryptAndSign;

                // Input is added before output, the order WCF expects for a request-reply
                // operation.
                omOperation.Messages.Add(msgReq);
                omOperation.Messages.Add(msgRep);

                // required to call DataContractSerialize to serialize
                omOperation.Behaviors.Add(new DataContractSerializerOperationBehavior(omOperation));
                omOperation.Behaviors.Add(new PingOperationBehavior());

                // The operation is built on every call but added only when the contract has no
                // operation named Ping yet, so calls from both service and endpoint level leave a
                // single Ping.
                if (contractDescription.Operations.Find("Ping") == null)
                {
                    contractDescription.Operations.Add(omOperation);
                }

                // PingEndpointBehavior is attached at most once per endpoint, guarded by its type.
                if (!endp.Behaviors.Contains(typeof(PingEndpointBehavior)))
                {
                    endp.Behaviors.Add(new PingEndpointBehavior());
                }
            }
        }

        /// <summary>
        /// Runs GeneratePingMethodForEndpoint for each endpoint of the service; endpoints with
        /// other bindings are skipped inside that method.
        /// </summary>
        private void GeneratePingMethodForAllEndpoints(ServiceDescription serviceDesc)
        {
            foreach (ServiceEndpoint endp in serviceDesc.Endpoints)
            {
                GeneratePingMethodForEndpoint(endp);
            }
        }
    }
}
