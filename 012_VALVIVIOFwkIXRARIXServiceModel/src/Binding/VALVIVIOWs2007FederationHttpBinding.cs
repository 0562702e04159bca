/*
 * Builds the channel stack of the WS2007 federation binding, then swaps its security element for
 * the bootstrap security element held by the secure-conversation token parameters, in both message
 * and transport-with-message-credential modes. The constructors only forward to the base binding.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Security;
using System.ServiceModel.Security.Tokens;
using System.Security.Principal;
using System.Security.Cryptography;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Binding
{
    /// <summary>
    /// Classe effectuant un L'override des bindings federation
    /// </summary>
    public class VALVIVIOWs2007FederationHttpBinding : WS2007FederationHttpBinding
    {
        #region Constructors

        public VALVIVIOWs2007FederationHttpBinding(string configName) : base(configName)
        {

        }

        public VALVIVIOWs2007FederationHttpBinding() : base()
        {

        }

        public VALVIVIOWs2007FederationHttpBinding(WSFederationHttpSecurityMode securityMode) : base(securityMode)
        {
        }

        public VALVIVIOWs2007FederationHttpBinding(WSFederationHttpSecurityMode securityMode, bool reliableSessionEnabled) : base(securityMode, reliableSessionEnabled)
        {
        }

        #endregion

        public override BindingElementCollection CreateBindingElements()
        {
            var elems = base.CreateBindingElements();

            // Find returns the first SecurityBindingElement in the stack, and the branch below
            // picks its concrete type from Security.Mode.
            var security = elems.Find<SecurityBindingElement>();
            SecureConversationSecurityTokenParameters scstp;
            if (WSFederationHttpSecurityMode.Message == Security.Mode)
            {
                // In Message mode the security element is symmetric, and its protection token
                // parameters are cast to secure-conversation parameters; either cast throws
                // InvalidCastException if the base built another type.
                var scse = (SymmetricSecurityBindingElement)security;
                scstp = (SecureConversationSecurityTokenParameters)scse.ProtectionTokenParameters;
            }
            else if (WSFederationHttpSecurityMode.TransportWithMessageCredential == Security.Mode)
            {
                var scse = (TransportSecurityBindingElement)security;
                // Here the secure-conversation parameters come from the first endorsing supporting
                // token; an empty Endorsing list makes the indexer throw.
                scstp = ((SecureConversationSecurityTokenParameters)scse.EndpointSupportingTokenParameters.Endorsing[0]);
            }
            else
            {
                // Any other mode, such as None, stops the build with this exception.
                throw new NotSupportedException(string.Format("Mode de sécurité inconnu : {0}.", Security.Mode));
            }

            var index = elems.IndexOf(security);
            // The bootstrap element takes the same index, so the order of the other binding
            // elements stays unchanged.
            elems[index] = scstp.BootstrapSecurityBindingElement;
            return elems;
        }
        
    }
}
