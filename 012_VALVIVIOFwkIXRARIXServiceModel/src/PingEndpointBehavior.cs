/*
 * Adds a Ping operation at dispatch time to endpoints whose binding is
 * VALVIVIOWs2007FederationHttpBinding; the client, binding-parameter and validation hooks do
 * nothing. When the Ping action is not yet accepted, it widens the endpoint's action filter with
 * it and registers a matching DispatchOperation named Ping.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Collections.Generic;
using VALVIVIO.Fwk.IXRARIX.ServiceModel.Behavior;
using System.Linq;
using System.ServiceModel.Dispatcher;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel
{
    public class PingEndpointBehavior : IEndpointBehavior
    {
        #region Constructors

        public PingEndpointBehavior()
        {
        }

        #endregion

        public void AddBindingParameters(System.ServiceModel.Description.ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(System.ServiceModel.Description.ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        public void ApplyDispatchBehavior(System.ServiceModel.Description.ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            var actions = new List<string>();

            // S'il s'agit de federation se charger de la gestion de la méthode Ping
            if ((endpoint.Binding as Binding.VALVIVIOWs2007FederationHttpBinding) == null) return;
            // The cast assumes the contract filter is an ActionMessageFilter; its actions are
            // copied into a list because the filter is rebuilt from them below.
            actions = ((ActionMessageFilter)endpointDispatcher.ContractFilter).Actions.ToList();

            // S'il n'y a pas un action pour Ping, on l'ajoute
            if (!actions.Contains("http://valvivio/infrastructure/Ping"))
            {
                actions.Add("http://valvivio/infrastructure/Ping");

                // Replacing the filter lets messages carrying the Ping action through; without it
                // the dispatcher rejects them before operation selection.
                endpointDispatcher.ContractFilter = new ActionMessageFilter(actions.ToArray());

                // The reply action given here is the action of the response message sent for Ping.
                var op = new DispatchOperation(endpointDispatcher.DispatchRuntime,
                    "Ping",
                    "http://valvivio/infrastructure/Ping",
                    "http://valvivio/infrastructure/PingResponse");

                endpointDispatcher.DispatchRuntime.Operations.Add(op);
            }
        }

        public void Validate(System.ServiceModel.Description.ServiceEndpoint endpoint)
        {
        }
    }
}
