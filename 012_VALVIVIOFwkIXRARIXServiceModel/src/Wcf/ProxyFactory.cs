using VALVIVIO.Fwk.IXRARIX.IdentityModel;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Claims;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.SecurityTokenService;
using VALVIVIO.Fwk.IXRARIX.ServiceModel.Utility;
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.IdentityModel.Protocols.WSTrust;
using System.IdentityModel.Services;
using System.IdentityModel.Tokens;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Claims;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security.Tokens;
using System.Threading;
using System.Xml;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Wcf
{
    using Binding = System.ServiceModel.Channels.Binding;

    /// <summary>
    /// Proxy factory, based on ChannelFactory, that provides ready to use channel for services called with the lates WIF/WCF standard.
    /// All channel will be generated through a SecurityTokenService over WS-Trust protocol.
    /// </summary>
    /// <typeparam name="TChannel">The ServiceContract type</typeparam>
    public class ProxyFactory<TChannel> : IProxyFactory<TChannel> where TChannel : class
    {
        /// <summary>
        /// Static per closed generic type, so every ProxyFactory built for the same TChannel shares
        /// these factories across instances and threads. The key holds the endpoint name, the STS
        /// URI and the proxy address, but not the SPN identity, so two instances that differ only
        /// by SPN get the same factory.
        /// </summary>
        static private ConcurrentDictionary<ChannelCacheKey, ChannelFactory> _listOfCreatedFactories = new ConcurrentDictionary<ChannelCacheKey, ChannelFactory>();

        private IClientChannel _clientChannel;
        private string _endpointConfigurationName;
        private IPAddress _proxyIPAddress = null;
        private string _StsUri = String.Empty;
        private string _StsSpnIdentity = String.Empty;
        private bool _disposed;

        #region /* PUBLIC CONSTRUCTOR */

        /// <summary>
        /// During intialisation the factory will search in the configuration if an endpoint with the specified name exists
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint name</param>
        public ProxyFactory(string endpointConfigurationName)
        {

            if (String.IsNullOrEmpty(endpointConfigurationName)) { throw new ArgumentNullException("endpointConfigurationName"); };

            Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Ajout du endpoint {0} au constructeur", endpointConfigurationName));

            this._endpointConfigurationName = endpointConfigurationName;
        }

        /// <summary>
        /// During intialisation the factory will search in the configuration if an endpoint with the specified name exists
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint name</param>
        /// <param name="proxyIPAddress">The proxy address</param>
        public ProxyFactory(string endpointConfigurationName, IPAddress proxyIPAddress)
            : this(endpointConfigurationName)
        {
            if (proxyIPAddress == null) { throw new ArgumentNullException("proxyIPAddress"); };
            this._proxyIPAddress = proxyIPAddress;
        }


        /// <summary>
        /// During intialisation the factory will search in the configuration if an endpoint with the specified name exists
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint name</param>
        /// <param name="proxyIP">The proxy addresse</param>
        public ProxyFactory(string endpointConfigurationName, string proxyIP)
            : this(endpointConfigurationName, IPAddress.Parse(proxyIP))
        {
        }


        /// <summary>
        /// During intialisation the factory will search in the configuration if an endpoint with the specified name exists
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint name</param>
        /// <param name="stsUri">The Security Token Service name</param>
        /// <param name="stsSpnIdentity">The STS spn identity</param>
        public ProxyFactory(string endpointConfigurationName, string stsUri, string stsSpnIdentity)
        {

            Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Ajout du endpoint {0} au constructeur avec adresse du sts {1} et comme identité du spn {2}", endpointConfigurationName, stsUri, stsSpnIdentity));

            this._endpointConfigurationName = endpointConfigurationName;
            this._StsUri = stsUri;
            this._StsSpnIdentity = stsSpnIdentity;
        }
        #endregion

        /// <summary>
        /// All the created proxy
        /// </summary>
        protected class ChannelCacheKey : Tuple<string, string, string>
        {
            /// <summary>
            /// A null proxy becomes an empty string, so all proxy-less instances for one endpoint
            /// and STS URI compare equal under Tuple's value equality and share one cached factory.
            /// </summary>
            public ChannelCacheKey(string endpointName, string stsUri, IPAddress proxyAdresse) : base(endpointName, stsUri, (proxyAdresse != null) ? proxyAdresse.ToString() : string.Empty)
            {
            }
        }

        #region /* PROTECTED, VIRTUAL PROPERTY */

        /// <summary>
        /// Every token request and channel creation goes through this property, so the first access
        /// per key pays the cost of reading the endpoint configuration and applying the proxy.
        /// </summary>
        public virtual ChannelFactory<TChannel> ChannelProxy
        {
            get
            {
                //look in the cache for a channel factory based on the EndPointConfigurationName, the StsUri and the proxyIPAddress
                ChannelCacheKey cacheKey = new ChannelCacheKey(_endpointConfigurationName, _StsUri, _proxyIPAddress);
                // ContainsKey followed by TryAdd is not atomic. Two threads can both build a
                // factory here, but TryAdd keeps only the first one stored, and the indexer below
                // always returns that stored one, so callers end up sharing the same factory.
                if(!_listOfCreatedFactories.ContainsKey(cacheKey))
                {
                    //didn't find it create and put it to cache
                    _listOfCreatedFactories.TryAdd(cacheKey, GetChannelFactory());
                }

                //return  the cached channel factory
                return (ChannelFactory<TChannel>)_listOfCreatedFactories[cacheKey];
            }
        }

        /// <summary>
        /// Create a ChannelFactory based on the endpoint name and the proxy IP address. If the proxy IP address is null, only the endpoint name is used.
        /// </summary>
        /// <returns>The Channel Factory</returns>
        private ChannelFactory<TChannel> GetChannelFactory()
        {
            //create the channel factory base on the endpoint name
            var tResult = new ChannelFactory<TChannel>(_endpointConfigurationName);

            //if the proxy is not null update the channelfactory endpoint binding to use the new proxy
            if (_proxyIPAddress != null)
            {
                var binding = tResult.Endpoint.Binding; //get the configured binding of the endpoint
                if (typeof(WSHttpBindingBase).IsAssignableFrom(binding.GetType()))
                {
                    //if the binding is a WSHttpBindingBase just set the new proxy Ip address
                    var newProxyBinding = (WSHttpBindingBase)binding; //cast the requested binding
                    newProxyBinding.ProxyAddress = new Uri("http://" + _proxyIPAddress.ToString() + ":80"); //set the address
                    // With BypassProxyOnLocal set to false, even local addresses go through the
                    // given proxy.
                    newProxyBinding.BypassProxyOnLocal = false; //set the bypass for local object
                    newProxyBinding.UseDefaultWebProxy = false; //disable the use of default web proxy
                }
                else if (typeof(CustomBinding).IsAssignableFrom(binding.GetType()))
                {
                    //if the binding is a custom binding search for the http binding element
                    BindingElementCollection bindingElements = ((CustomBinding)binding).Elements;
                    // A custom binding without an HTTP transport element keeps its configured
                    // proxy settings unchanged.
                    BindingElement bEl = bindingElements.FirstOrDefault(e => e is HttpTransportBindingElement);
                    if (bEl != null)
                    {
                        //ensure there is an http binding element and then set the proxy ip, cast the binding element and afeect to a specific type.
                        var newProxyBinding = (HttpTransportBindingElement)bEl;
                        newProxyBinding.ProxyAddress = new Uri("http://" + _proxyIPAddress.ToString() + ":80"); //set the address
                        newProxyBinding.BypassProxyOnLocal = false;     //set the bypass for local object
                        newProxyBinding.UseDefaultWebProxy = false;     //disable the use of default web bending proxy...
                    }
                }
            }

            //return the channel factory
            return tResult;
        }

        #endregion

        #region /* PUBLIC METHODS IMPLEMENTATION*/

        /// <summary>
        /// Gets the inner channel
        /// </summary>
        public virtual IClientChannel InnerChannel
        {
            get
            {
                return _clientChannel;
            }
        }

        /// <summary>
        /// Changing the name after construction changes the cache key, so the next ChannelProxy
        /// access uses or builds a different factory. An already opened channel is kept.
        /// </summary>
        public string EndPointConfigurationName
        {
            get
            {
                return _endpointConfigurationName;
            }

            set
            {
                _endpointConfigurationName = value;
            }
        }

        public void Abort()
        {
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Fermeture abrupte du channel");

            // Safe to call before any channel exists; aborting an already closed or faulted
            // channel does not throw.
            if (_clientChannel != null)
            {
                _clientChannel.Abort();
            }
        }

        public void Close()
        {
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Fermeture du channel");
            _clientChannel.Close();
        }

        /// <summary>
        /// Create a ServiceChannel to the current issuer. The transfert between the issuer and this proxy will be a Security Token over WS-Trust standard.
        /// </summary>
        /// <returns>The Client Channel</returns>
        public TChannel CreateChannel()
        {
            Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Creation du channel via la configuration du endpoint {0}", _endpointConfigurationName));

            SecurityToken securityToken;
            // The STS passed to the constructor is used only when both the URI and the SPN are
            // non-empty. Otherwise the issuer is read from the endpoint's binding configuration.
            // The same rule appears in every CreateChannel variant.
            if (string.IsNullOrEmpty(_StsUri) || string.IsNullOrEmpty(_StsSpnIdentity))
            {
                securityToken = GetDelegatedToken(false);
            }
            else
            {
                securityToken = GetDelegatedToken(_StsUri, _StsSpnIdentity, false);
            }

            //open client channel.
            if (_clientChannel == null || _clientChannel.State != CommunicationState.Opened)
            {
                TChannel channel = default(TChannel);
                channel = ChannelProxy.CreateChannelWithIssuedToken(securityToken);
                // Channels produced by a ChannelFactory implement IClientChannel, which lets the
                // same object be opened, closed and returned as TChannel.
                _clientChannel = channel as IClientChannel;

                // Opening here means STS and connection errors are raised by CreateChannel rather
                // than by the first service call.
                _clientChannel.Open();
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Ouverture du channel ");
            }

            return (TChannel)_clientChannel;
        }

        /// <summary>
        /// Create a ServiceChannel to the current issuer. The transfert between the issuer and this proxy will be a Security Token over WS-Trust standard. The VALVIVIOClaimTypes.InformationSupplementaire claim will be added with the value 'EnforceDelegation'
        /// </summary>
        /// <returns>The Client Channel</returns>
        public TChannel CreateChannelWithDelegatedToken()
        {
            Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Creation du channel via la configuration du endpoint {0}", _endpointConfigurationName));

            SecurityToken securityToken;
            if (string.IsNullOrEmpty(_StsUri) || string.IsNullOrEmpty(_StsSpnIdentity))
            {
                //always enforce delegation
                securityToken = GetDelegatedToken(true);
            }
            else
            {
                securityToken = GetDelegatedToken(_StsUri, _StsSpnIdentity, true);
            }

            //open client channel.
            if (_clientChannel == null || _clientChannel.State != CommunicationState.Opened)
            {
                TChannel channel = default(TChannel);
                channel = ChannelProxy.CreateChannelWithIssuedToken(securityToken);
                _clientChannel = channel as IClientChannel;

                _clientChannel.Open();
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Ouverture du channel ");
            }

            return (TChannel)_clientChannel;
        }


        /// <summary>
        /// Create a ServiceChannel to the current issuer using ActAs credential
        /// </summary>
        /// <param name="actAs">The ActAs Token</param>
        /// <returns>The Client Channel</returns>
        public TChannel CreateChannelActAs(SecurityToken actAs)
        {
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Creation du channel en ActAs");

            SecurityToken securityToken;
            if (string.IsNullOrEmpty(_StsUri) || string.IsNullOrEmpty(_StsSpnIdentity))
            {
                securityToken = GetDelegatedToken(actAs);
            }
            else
            {
                securityToken = GetDelegatedToken(actAs, _StsUri, _StsSpnIdentity);
            }

            //an opened channel is bound to the previous token, close it so the new token is used
            if (_clientChannel != null && _clientChannel.State == CommunicationState.Opened)
            {
                _clientChannel.Close();
            }

            //open client channel.
            if (_clientChannel == null || _clientChannel.State != CommunicationState.Opened)
            {
                TChannel channel = default(TChannel);
                channel = ChannelProxy.CreateChannelWithIssuedToken(securityToken);
                _clientChannel = channel as IClientChannel;

                _clientChannel.Open();
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Ouverture du channel");
            }

            return (TChannel)_clientChannel;
        }

        /// <summary>
        /// Create a ServiceChannel to the current issuer from current logged in principal using ActAs credential
        /// </summary>
        /// <returns>The Client Channel</returns>
        public TChannel CreateChannelActAsLoggedInUser()
        {
            SecurityToken actAs = null;
            Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Creation du channel selon la configuration sur le endpoint {0} avec ActAs sur l'identité courante", _endpointConfigurationName));

            try
            {
                // This throws InvalidCastException if the current principal is not a
                // ClaimsPrincipal, and NullReferenceException if it is null. Both are caught below
                // and rethrown as SecurityTokenException.
                var user = (ClaimsPrincipal)Thread.CurrentPrincipal;
                Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Identité courrante {0}", user.Identity.Name));

                // Only the first identity's bootstrap context is used. It is present only when the
                // host is configured to save bootstrap contexts; otherwise the dereference below
                // throws and is wrapped.
                var actingToken = (BootstrapContext)user.Identities.First().BootstrapContext;
                Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("BootstrapContext.Token présent : {0}", !string.IsNullOrWhiteSpace(actingToken.Token)));

                //test to null as bug on WIF 4.5
                if (actingToken.SecurityToken != null)
                {
                    actAs = actingToken.SecurityToken;
                }
                else if (!string.IsNullOrWhiteSpace(actingToken.Token))
                {
                    Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("BootstrapContext.SecurityToken est Null. (Bug WIF 4.5) référence : https://stackoverflow.com/questions/13514553/wif-4-5-bootstrapcontext-security-token-null"));

                    //read the security token based on the available Security Token handler
                    SecurityTokenHandlerCollection securityTokenHandlers = FederatedAuthentication.FederationConfiguration.IdentityConfiguration.SecurityTokenHandlers;
                    // The handler collection comes from the web federation configuration, so this
                    // parsing path relies on the process having WIF federation configured.
                    using (StringReader stringReader = new StringReader(actingToken.Token))
                    {
                        using (XmlTextReader reader = new XmlTextReader(stringReader))
                        {
                            actAs = securityTokenHandlers.ReadToken(reader);
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                Tracing.Erreur(MethodBase.GetCurrentMethod().Name, exc, "Impossible d'obtenir l'identité courante, le Thread.CurrentPrincipal est vide");
                throw new SecurityTokenException("Impossible d'obtenir l'identité courante, le Thread.CurrentPrincipal est vide", exc);
            }

            return CreateChannelActAs(actAs);
        }

        /// <summary>
        /// Create a ServiceChannel to the current issuer over a OnBehalfOf token.
        /// </summary>
        /// <param name="onBehalfOf">The onBehalfOf Token</param>
        /// <returns>The Client Channel</returns>
        public TChannel CreateChannelOnBehalfOf(SecurityToken onBehalfOf)
        {
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Creation du channel en ActAs");

            SecurityToken securityToken;
            if (string.IsNullOrEmpty(_StsUri) || string.IsNullOrEmpty(_StsSpnIdentity))
            {
                securityToken = GetOnBehalfOfToken(onBehalfOf);
            }
            else
            {
                securityToken = GetOnBehalfOfToken(onBehalfOf, _StsUri, _StsSpnIdentity);
            }
            //an opened channel is bound to the previous token, close it so the new token is used
            if (_clientChannel != null && _clientChannel.State == CommunicationState.Opened)
            {
                _clientChannel.Close();
            }

            //open client channel.
            if (_clientChannel == null || _clientChannel.State != CommunicationState.Opened)
            {
                TChannel channel = default(TChannel);
                channel = ChannelProxy.CreateChannelWithIssuedToken(securityToken);
                _clientChannel = channel as IClientChannel;

                _clientChannel.Open();
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Ouverture du channel");
            }

            return (TChannel)_clientChannel;
        }

        /// <summary>
        /// Gets a SecurityToken from the sts
        /// </summary>
        /// <param name="enforceDelegatation">When true, the VALVIVIOClaimTypes.InformationSupplementaire claim is supplied with the value 'EnforceDelegation'</param>
        public virtual SecurityToken GetDelegatedToken(bool enforceDelegatation = false)
        {
            //get the token based on the endpoint
            Binding binding = this.ChannelProxy.Endpoint.Binding;
            // Both lookups run before the null check, so a WS2007FederationHttpBinding without an
            // issuer throws from GetIssuer, while other binding types reach the
            // EndpointNotFoundException below.
            EndpointAddress issuer = GetIssuer(binding);
            //get the claims from the binding implementation of the proxy endpoint
            RequestClaimCollection claimsRequestInformations = GetRequestClaimCollection(binding);

            //if the endpoint is not found throw an exception
            if (issuer == null)
            {
                throw new EndpointNotFoundException(string.Format("Aucun binding n'a été trouvé pour le endpoint {0}", _endpointConfigurationName));
            }

            //enforce delegation of the token
            if (enforceDelegatation)
            {
                // The authclaims dialect is set only when the binding supplied no claims. If the
                // binding already has a collection, the EnforceDelegation claim is appended under
                // whatever dialect that collection has.
                claimsRequestInformations = claimsRequestInformations ?? new RequestClaimCollection() { Dialect = "http://docs.oasis-open.org/wsfed/authorization/200706/authclaims" };
                // The claim is marked optional (true), with the value "EnforceDelegation".
                claimsRequestInformations.Add(new RequestClaim(VALVIVIOClaimTypes.InformationSupplementaire, true, "EnforceDelegation"));
            }

            //call the STS to get the token
            //the call is made over the endpoint issuer with WS-Trust protocol. Because we setup the SecurityTokenServiceConfiguration at proxy initialization 
            //the WIF framework will be use to perform the call. The claims and the port requested are based on the endpoint configuration.
            //https://msdn.microsoft.com/en-us/library/ff650608.aspx
            var sts = new SecurityTokenServiceHandler();
            // The audience is the service endpoint address, so the issued token is scoped to the
            // service this channel calls, not to the STS.
            Uri wantedAudience = this.ChannelProxy.Endpoint.Address.Uri;
            Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Obtention d'un jeton au STS {0} pour l'audience {1}", issuer.Uri.ToString(), wantedAudience.ToString()));
            return sts.GetSecurityToken(issuer.Uri, issuer.Identity, wantedAudience, claimsRequestInformations);
        }

        /// <summary>
        /// Gets a SecurityToken from the sts with ActAs
        /// </summary>
        /// <param name="actAs">The ActAs Token</param>
        public virtual SecurityToken GetDelegatedToken(SecurityToken actAs)
        {
            //get the token based on the endpoint
            Binding binding = this.ChannelProxy.Endpoint.Binding;
            // Same issuer and claim resolution as the overload above. The binding's requested
            // claims are sent alongside the ActAs token.
            EndpointAddress issuer = GetIssuer(binding);
            //get the claims from the binding implementation of the proxy endpoint
            RequestClaimCollection claimsRequestInformations = GetRequestClaimCollection(binding);

            //if the endpoint is not found throw an exception
            if (issuer == null)
            {
                throw new EndpointNotFoundException(string.Format("Aucun binding n'a été trouvé pour le endpoint {0}", _endpointConfigurationName));
            }

            //call the STS to get the token
            //the call is made over the endpoint issuer with WS-Trust protocol. Because we setup the SecurityTokenServiceConfiguration at proxy initialization 
            //the WIF framework will be use to perform the call. The claims and the port requested are based on the endpoint configuration.
            //https://msdn.microsoft.com/en-us/library/ff650608.aspx
            var sts = new SecurityTokenServiceHandler();
            Uri wantedAudience = this.ChannelProxy.Endpoint.Address.Uri;
            Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Obtention d'un jeton au STS {0} pour l'audience {1}", issuer.Uri.ToString(), wantedAudience.ToString()));
            // With an ActAs token, the issued token represents the actAs subject as acted upon by
            // the caller.
            return sts.GetSecurityToken(issuer.Uri, issuer.Identity, wantedAudience, actAs, claimsRequestInformations);
        }

        /// <summary>
        /// Gets a SecurityToken from the sts
        /// </summary>
        /// <param name="stsUri">The URI of the STS</param>
        /// <param name="stsSpnIdentity">The SPN Identity of the STS</param>
        /// <param name="enforceDelegatation">When true, the VALVIVIOClaimTypes.InformationSupplementaire claim is supplied with the value 'EnforceDelegation'</param>
        /// <returns>A propagated token based on current token</returns>
        public virtual SecurityToken GetDelegatedToken(string stsUri, string stsSpnIdentity, bool enforceDelegatation = false)
        {
            //get the token based on the endpoint
            var sts = new SecurityTokenServiceHandler();
            Uri wantedAudience = this.ChannelProxy.Endpoint.Address.Uri;   //Audience is the URI of the address where the token will be used usually point to the current web service.
            // This throws UriFormatException for a malformed or relative STS URI; it is only
            // reached with non-empty values from the constructor.
            Uri stsUriAdd = new Uri(stsUri);
            // No claims are taken from the binding in this overload; the only claim ever sent is
            // EnforceDelegation, and null means no claims element.
            RequestClaimCollection claimCollection = null;
            if (enforceDelegatation)
            {
                claimCollection = new RequestClaimCollection() { Dialect = "http://docs.oasis-open.org/wsfed/authorization/200706/authclaims" };
                claimCollection.Add(new RequestClaim(VALVIVIOClaimTypes.InformationSupplementaire, true, "EnforceDelegation"));
            }
            //call the STS to get the token
            //the call is made over the endpoint issuer with WS-Trust protocol. Because we setup the SecurityTokenServiceConfiguration at proxy initialization 
            //the WIF framework will be use to perform the call. The claims and the port requested are based on the endpoint configuration.
            //https://msdn.microsoft.com/en-us/library/ff650608.aspx
            Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Obtention d'un jeton au STS {0} avec l'identité SPN {1} pour l'audience {2} sans ActAs", stsUriAdd.ToString(), stsSpnIdentity, wantedAudience.ToString()));
            // The SPN is passed as a plain string here, whereas the OnBehalfOf overload below
            // wraps it in an EndpointIdentity; each matches a different handler signature.
            return sts.GetSecurityToken(stsUriAdd, stsSpnIdentity, wantedAudience, claimCollection);
        }


        /// <summary>
        /// Gets a SecurityToken from the sts
        /// </summary>
        /// <param name="actAs">The ActAs Token</param>
        /// <param name="stsUri">The URI of the STS</param>
        /// <param name="stsSpnIdentity">The SPN Identity of the STS</param>
        /// <returns>A propagated token based on current token</returns>
        public virtual SecurityToken GetDelegatedToken(SecurityToken actAs, string stsUri, string stsSpnIdentity)
        {
            //get the token based on the endpoint
            var sts = new SecurityTokenServiceHandler();
            Uri wantedAudience = this.ChannelProxy.Endpoint.Address.Uri;   //Audience is the URI of the address where the token will be used usually point to the current web service.
            Uri stsUriAdd = new Uri(stsUri);

            //call the STS to get the token
            //the call is made over the endpoint issuer with WS-Trust protocol. Because we setup the SecurityTokenServiceConfiguration at proxy initialization 
            //the WIF framework will be use to perform the call. The claims and the port requested are based on the endpoint configuration. Under ActAs modality, the claims are add by the sts under security delegation
            //https://msdn.microsoft.com/en-us/library/ff650608.aspx
            Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Obtention d'un jeton au STS {0} avec l'identité SPN {1} pour l'audience {2} avec ActAs", stsUriAdd.ToString(), stsSpnIdentity, wantedAudience.ToString()));
            // No request claims are sent with this ActAs request, not even those configured on the
            // binding.
            return sts.GetSecurityToken(stsUriAdd, stsSpnIdentity, wantedAudience, actAs);
        }


        /// <summary>
        /// Gets a SecurityToken from the sts with OnBehalfOf
        /// </summary>
        /// <param name="onBehalfOf">The onBehalfOf Token</param>
        /// <returns>A propagated token based on current token</returns>
        protected internal SecurityToken GetOnBehalfOfToken(SecurityToken onBehalfOf)
        {
            //get the token based on the endpoint
            Binding binding = this.ChannelProxy.Endpoint.Binding;
            EndpointAddress issuer = GetIssuer(binding);
            //get the claims from the binding implementation of the proxy endpoint
            RequestClaimCollection claimsRequestInformations = GetRequestClaimCollection(binding);

            //if the endpoint is not found throw an exception
            if (issuer == null)
            {
                throw new EndpointNotFoundException(string.Format("Aucun binding n'a été trouvé pour le endpoint {0}", _endpointConfigurationName));
            }

            //call the STS to get the token
            //the call is made over the endpoint issuer with WS-Trust protocol. Because we setup the SecurityTokenServiceConfiguration at proxy initialization 
            //the WIF framework will be use to perform the call. The claims and the port requested are based on the endpoint configuration. 
            //https://msdn.microsoft.com/en-us/library/ff650608.aspx
            var sts = new SecurityTokenServiceHandler();
            Uri wantedAudience = this.ChannelProxy.Endpoint.Address.Uri;
            Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Obtention d'un jeton au STS {0} pour l'audience {1} avec OnBehalfOf", issuer.Uri.ToString(), wantedAudience.ToString()));
            // OnBehalfOf, unlike ActAs, asks for a token for the onBehalfOf subject directly, with
            // the binding's configured claims.
            return sts.GetOnBehalfOfSecurityToken(issuer.Uri, issuer.Identity, wantedAudience, onBehalfOf, claimsRequestInformations);
        }

        /// <summary>
        /// Gets a SecurityToken from the sts with onBehalfOf
        /// </summary>
        /// <param name="onBehalfOf">The onBehalfOf Token</param>
        /// <param name="stsUri">The URI of the STS</param>
        /// <param name="stsSpnIdentity">The SPN Identity of the STS</param>
        protected internal SecurityToken GetOnBehalfOfToken(SecurityToken onBehalfOf, string stsUri, string stsSpnIdentity)
        {
            //get the token based on the endpoint
            var sts = new SecurityTokenServiceHandler();
            Uri wantedAudience = this.ChannelProxy.Endpoint.Address.Uri;   //Audience is the URI of the address where the token will be used usually point to the current web service.
            Uri stsUriAdd = new Uri(stsUri);
            // This builds an SPN-type identity, which the handler can use for Kerberos
            // authentication to the STS.
            EndpointIdentity spnIdentity = EndpointIdentity.CreateSpnIdentity(stsSpnIdentity);

            //call the STS to get the token
            //the call is made over the endpoint issuer with WS-Trust protocol. Because we setup the SecurityTokenServiceConfiguration at proxy initialization 
            //the WIF framework will be use to perform the call. The claims and the port requested are based on the endpoint configuration. 
            //https://msdn.microsoft.com/en-us/library/ff650608.aspx
            Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Obtention d'un jeton au STS {0} avec l'identité SPN {1} pour l'audience {2} avec OnBehalfOf", stsUriAdd.ToString(), stsSpnIdentity, wantedAudience.ToString()));
            // No request claims are sent on this path, even if the binding declares some.
            return sts.GetOnBehalfOfSecurityToken(stsUriAdd, spnIdentity, wantedAudience, onBehalfOf);
        }

        /// <summary>
        /// Gets the endpoint issuer
        /// </summary>
        /// <param name="binding">The binding of the current client endpoint</param>
        /// <returns>The endpoint issuer address</returns>
        public virtual EndpointAddress GetIssuer(Binding binding)
        {
            // Only WS2007FederationHttpBinding and CustomBinding are recognised. Any other binding
            // returns null, which the callers turn into EndpointNotFoundException.
            if (binding is WS2007FederationHttpBinding)
            {
                // A federation binding without Security/Message/IssuerAddress is treated as
                // misconfigured and throws at once, instead of returning null.
                if (((WS2007FederationHttpBinding)binding).Security == null || ((WS2007FederationHttpBinding)binding).Security.Message == null || ((WS2007FederationHttpBinding)binding).Security.Message.IssuerAddress == null)
                {
                    throw new EndpointNotFoundException(string.Format("Le binding DSFWS2007FederationHttpBinding associé au endpoint {0} ne contient pas la section Security/Message/Issuer", _endpointConfigurationName));
                }

                Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Binding DSFWS2007FederationHttpBinding avec l'IssuerAddress {0}", ((WS2007FederationHttpBinding)binding).Security.Message.IssuerAddress.ToString()));
                return ((WS2007FederationHttpBinding)binding).Security.Message.IssuerAddress;

            }
            else if (binding is CustomBinding)
            {
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Binding de type CustsomBinding");
                CustomBinding custBinding = binding as CustomBinding;

                //get security element
                TransportSecurityBindingElement transportSecurity = custBinding.Elements.Find<TransportSecurityBindingElement>();
                // For a custom binding, the transport security element is checked first, then the
                // symmetric one. When both exist, the first match wins.
                if (transportSecurity != null)
                {
                    Collection<SecurityTokenParameters> signSecurityTokenParams = transportSecurity.EndpointSupportingTokenParameters.Signed;
                    if (signSecurityTokenParams != null && signSecurityTokenParams.Count > 0)
                    {
                        // Only the first signed endpoint-supporting token is examined. If it is
                        // not an issued token, the search moves on to the symmetric element.
                        IssuedSecurityTokenParameters issuedToken = signSecurityTokenParams.First() as IssuedSecurityTokenParameters;
                        if (issuedToken != null)
                        {
                            Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Obtention de l'IssuerAddress {0}", issuedToken.IssuerAddress.ToString()));
                            return issuedToken.IssuerAddress;
                        }
                    }
                }

                SymmetricSecurityBindingElement symetricBinding = custBinding.Elements.Find<SymmetricSecurityBindingElement>();
                if (symetricBinding != null)
                {
                    // Secure conversation case: the issued token sits inside the bootstrap binding
                    // element, one level deeper than in the transport case.
                    var scParam = symetricBinding.ProtectionTokenParameters as SecureConversationSecurityTokenParameters;
                    if (scParam != null)
                    {
                        var bootstrapElem = scParam.BootstrapSecurityBindingElement as SymmetricSecurityBindingElement;
                        if (bootstrapElem != null)
                        {
                            var issuedToken = bootstrapElem.ProtectionTokenParameters as IssuedSecurityTokenParameters;
                            if (issuedToken != null)
                            {
                                Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Obtention de l'IssuerAddress {0}", issuedToken.IssuerAddress.ToString()));
                                return issuedToken.IssuerAddress;
                            }
                        }
                    }
                }

            }

            return null;
        }

        /// <summary>
        /// Gets the request claims informations
        /// </summary>
        /// <param name="binding">The binding of the current client endpoint</param>
        /// <returns>A collection based on the Request Security Token response element</returns>
        public virtual RequestClaimCollection GetRequestClaimCollection(Binding binding)
        {
            // Same binding types and search order as GetIssuer, so the claims come from the same
            // issued-token parameters as the issuer address. A binding with no parameters yields
            // null.
            if (binding is WS2007FederationHttpBinding && ((WS2007FederationHttpBinding)binding).Security != null && ((WS2007FederationHttpBinding)binding).Security.Message != null && ((WS2007FederationHttpBinding)binding).Security.Message.TokenRequestParameters != null)
            {
                return GetRequestClaimCollection(((WS2007FederationHttpBinding)binding).Security.Message.TokenRequestParameters);
            }
            else if (binding is CustomBinding)
            {
                CustomBinding custBinding = binding as CustomBinding;

                //get security element
                TransportSecurityBindingElement transportSecurity = custBinding.Elements.Find<TransportSecurityBindingElement>();
                if (transportSecurity != null)
                {
                    Collection<SecurityTokenParameters> signSecurityTokenParams = transportSecurity.EndpointSupportingTokenParameters.Signed;
                    if (signSecurityTokenParams != null && signSecurityTokenParams.Count > 0)
                    {
                        IssuedSecurityTokenParameters issuedToken = signSecurityTokenParams.First() as IssuedSecurityTokenParameters;
                        if (issuedToken != null)
                        {
                            return GetRequestClaimCollection(issuedToken.AdditionalRequestParameters);
                        }
                    }
                }

                SymmetricSecurityBindingElement symetricBinding = custBinding.Elements.Find<SymmetricSecurityBindingElement>();
                if (symetricBinding != null)
                {
                    var scParam = symetricBinding.ProtectionTokenParameters as SecureConversationSecurityTokenParameters;
                    if (scParam != null)
                    {
                        var bootstrapElem = scParam.BootstrapSecurityBindingElement as SymmetricSecurityBindingElement;
                        if (bootstrapElem != null)
                        {
                            var issuedToken = bootstrapElem.ProtectionTokenParameters as IssuedSecurityTokenParameters;
                            if (issuedToken != null)
                            {
                                return GetRequestClaimCollection(issuedToken.AdditionalRequestParameters);
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only the first XmlElement is read. When it is not a ws-trust 200512 Claims element, the
        /// result is an empty collection rather than null, and that empty collection is sent.
        /// </summary>
        public virtual RequestClaimCollection GetRequestClaimCollection(Collection<XmlElement> xml)
        {
            if (xml == null || xml.Count == 0)
            {
                return null;
            }

            var claimsCollection = new RequestClaimCollection();
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Recherche de claims sur le binding");
            //read the xml nodes
            using (XmlReader reader = XmlReader.Create(new StringReader(xml.First().OuterXml)))
            {
                //test if a claim collection exists
                if (reader.IsStartElement("Claims", "http://docs.oasis-open.org/ws-sx/ws-trust/200512"))
                {
                    //set the dielct
                    claimsCollection.Dialect = reader.GetAttribute("Dialect");

                    string claimNamespace = "http://docs.oasis-open.org/wsfed/authorization/200706";
                    // IsEmptyElement has to be captured before ReadStartElement, because after
                    // that call the reader has already moved past the start tag.
                    bool isEmpty = reader.IsEmptyElement;
                    reader.ReadStartElement("Claims", "http://docs.oasis-open.org/ws-sx/ws-trust/200512");
                    if (!isEmpty)
                    {
                        // The loop ends at the first node that is not a ClaimType in the
                        // authorization namespace, so any other child stops the claim scan.
                        while (reader.IsStartElement("ClaimType", claimNamespace))
                        {
                            bool isEmptyClaimElement = reader.IsEmptyElement;
                            string uri = reader.GetAttribute("Uri");
                            // Every ClaimType must carry a Uri; a missing or empty one rejects the
                            // whole parameter set.
                            if (string.IsNullOrEmpty(uri))
                            {
                                throw new WSTrustSerializationException("TokenRequestParameters invalid");
                            }

                            bool isOptional = false;
                            string attribute = reader.GetAttribute("Optional");
                            if (!string.IsNullOrEmpty(attribute))
                            {
                                // XmlConvert accepts only "true", "false", "1" or "0", and throws
                                // FormatException on any other value. An absent attribute means
                                // the claim is required.
                                isOptional = XmlConvert.ToBoolean(attribute);
                            }

                            // This moves past the ClaimType start tag. For an empty element it
                            // lands on the next sibling, which is why the end tag is read only in
                            // the non-empty case.
                            reader.Read();
                            reader.MoveToContent();

                            string claimValue = null;

                            if (!isEmptyClaimElement)
                            {
                                if (reader.IsStartElement("Value", claimNamespace))
                                {
                                    // A claim Value is only allowed under the authclaims dialect;
                                    // under any other dialect it is rejected instead of being
                                    // ignored.
                                    if (!StringComparer.Ordinal.Equals(claimsCollection.Dialect, "http://docs.oasis-open.org/wsfed/authorization/200706/authclaims"))
                                    {
                                        throw new WSTrustSerializationException("TokenRequestParameters invalid");
                                    }

                                    //.net reads the element of the redeclared namespace causing elements with default namespace to be read 
                                    claimValue = reader.ReadElementContentAsString("Value", claimNamespace);
                                }

                                // This consumes the ClaimType end tag. If the element holds
                                // anything other than one optional Value, this throws
                                // XmlException.
                                reader.ReadEndElement();
                            }

                            Tracing.Information(MethodBase.GetCurrentMethod().Name, String.Format("Ajout du claims '{0}' - '{1}'", uri, claimValue));
                            // A ClaimType without a Value is added with a null value, meaning any
                            // value of that type is requested.
                            claimsCollection.Add(new RequestClaim(uri, isOptional, claimValue));
                        }
                        // This consumes the Claims end tag; it runs only when Claims had children.
                        reader.ReadEndElement();
                    }
                }
            }

            return claimsCollection;
        }
        #endregion

        /// <summary>
        /// Releases resources of dependency objects: ChannelFactory &lt; TChannel &gt;, IChannel
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                if (_clientChannel != null)
                {
                    // Close on a faulted channel throws, so a faulted channel is aborted instead.
                    // The cached factory is left open because other instances share it.
                    if (_clientChannel.State == CommunicationState.Faulted)
                    {
                        _clientChannel.Abort();
                    }
                    else
                    {
                        _clientChannel.Close();
                    }
                }

                // This makes a second Dispose a no-op. The instance itself stays usable, and a
                // later CreateChannel can still open a new channel.
                _disposed = true;
            }
        }
    }
}
