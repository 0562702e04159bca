/*
 * Attaches the internationalization inspector to both sides of an endpoint: the client runtime
 * when a proxy uses it, and the dispatch runtime when a service hosts it.
 */
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Behavior
{
    /// <summary>
    /// Branche InternationalizationMessageInspector sur le client (envoi de l'en-tête ws-i18n) et
    /// sur le service (application de la culture reçue).
    /// </summary>
    public class InternationalizationBehavior : IEndpointBehavior
    {
        public InternationalizationBehavior()
        {
        }

        /// <summary>
        /// This method adds no binding parameters, and Validate checks nothing, so any endpoint
        /// accepts the behaviour.
        /// </summary>
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Each runtime gets a new inspector, so the client and service sides never share an
            // instance.
            clientRuntime.MessageInspectors.Add(new InternationalizationMessageInspector());
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(new InternationalizationMessageInspector());
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
