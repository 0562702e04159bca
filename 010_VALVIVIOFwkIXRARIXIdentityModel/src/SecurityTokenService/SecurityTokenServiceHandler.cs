/*
 * Obtains WS-Trust security tokens from an issuing service and keeps them in one process-wide
 * MemoryCache so that repeated requests reuse a token that is still valid. Every public overload
 * leads into one of two cache methods. The Windows path keys on the STS host, the audience, the
 * current thread principal's name and the passed token's id plus request type. The username path
 * keys on the auth host, the username and a SHA-256 hash of the password. On a miss, or when the
 * cached token expires within five minutes, a RequestSecurityToken is built and issued through a
 * WSTrustChannelFactory, and the result is cached with a five-minute sliding expiration.
 */
using System;
using System.IdentityModel.Protocols.WSTrust;
using System.IdentityModel.Tokens;
using System.Runtime.Caching;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.Text;
using System.Threading;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Utility;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.WSTrust;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.SecurityTokenService
{
    public class SecurityTokenServiceHandler : ISecurityTokenServiceHandler
    {
        public SecurityTokenServiceHandler()
        {
        }

        /// <summary>
        /// Static, so every handler instance and both cache methods share the same entries; only
        /// the key format decides which requests reuse a token.
        /// </summary>
        private static MemoryCache _tokenCache = new MemoryCache("SecurityTokenServiceCache");

        // Methods
        public SecurityToken GetSecurityToken(Uri stsUri, string stsSpnIdentity, Uri audience)
        {
            // The string overloads wrap the name with CreateSpnIdentity, so their identity carries
            // the SPN claim type and later selects the Kerberos binding in
            // CreateChannelFactoryWithWindowsBinding.
            return GetSecurityTokenFromCache(stsUri, EndpointIdentity.CreateSpnIdentity(stsSpnIdentity), audience, null, null);
        }

        public SecurityToken GetSecurityToken(Uri stsUri, string stsSpnIdentity, Uri audience, RequestClaimCollection requestClaims)
        {
            return GetSecurityTokenFromCache(stsUri, EndpointIdentity.CreateSpnIdentity(stsSpnIdentity), audience, null, requestClaims);
        }

        public SecurityToken GetSecurityToken(Uri stsUri, string stsSpnIdentity, Uri audience, SecurityToken actAs)
        {
            // Through the default ActAs type, the passed token ends up in the request's ActAs
            // element.
            return GetSecurityTokenFromCache(stsUri, EndpointIdentity.CreateSpnIdentity(stsSpnIdentity), audience, actAs, null);
        }

        public SecurityToken GetSecurityToken(Uri stsUri, string stsSpnIdentity, Uri audience, SecurityToken actAs, RequestClaimCollection requestClaims)
        {
            return GetSecurityTokenFromCache(stsUri, EndpointIdentity.CreateSpnIdentity(stsSpnIdentity), audience, actAs, requestClaims);
        }


        public SecurityToken GetSecurityToken(Uri stsUri, EndpointIdentity stsIdentity, Uri audience)
        {
            return GetSecurityTokenFromCache(stsUri, stsIdentity, audience, null, null);
        }

        public SecurityToken GetSecurityToken(Uri stsUri, EndpointIdentity stsIdentity, Uri audience, RequestClaimCollection requestClaims)
        {
            return GetSecurityTokenFromCache(stsUri, stsIdentity, audience, null, requestClaims);
        }

        public SecurityToken GetSecurityToken(Uri stsUri, EndpointIdentity stsIdentity, Uri audience, SecurityToken actAs)
        {
            return GetSecurityTokenFromCache(stsUri, stsIdentity, audience, actAs, null);
        }

        public SecurityToken GetSecurityToken(Uri stsUri, EndpointIdentity stsIdentity, Uri audience, SecurityToken actAs, RequestClaimCollection requestClaims)
        {
            return GetSecurityTokenFromCache(stsUri, stsIdentity, audience, actAs, requestClaims);
        }

        protected internal SecurityToken GetOnBehalfOfSecurityToken(Uri stsUri, EndpointIdentity stsIdentity, Uri audience, SecurityToken actAs)
        {
            // Same cache path with OnBehalfOf, so the token goes into the request's OnBehalfOf
            // element, and the key suffix differs from an ActAs request carrying the same token.
            return GetSecurityTokenFromCache(stsUri, stsIdentity, audience, actAs, null, SecurityTokenType.OnBehalfOf);
        }

        protected internal SecurityToken GetOnBehalfOfSecurityToken(Uri stsUri, EndpointIdentity stsIdentity, Uri audience, SecurityToken actAs, RequestClaimCollection requestClaims)
        {
            return GetSecurityTokenFromCache(stsUri, stsIdentity, audience, actAs, requestClaims, SecurityTokenType.OnBehalfOf);
        }

        public SecurityToken GetSecurityTokenExtranet(string username, string password, string urlAuth)
        {           
            // No token is passed, so GetRequestSecurityToken sets neither ActAs nor OnBehalfOf;
            // the Extranet type only changes the cache key suffix.
            return GetSecurityTokenFromCacheExtranet(username, password, urlAuth, null, null, SecurityTokenType.Extranet);
        }

        private static SecurityToken GetSecurityTokenFromCache(Uri stsUri, EndpointIdentity identity, Uri audience, SecurityToken token, RequestClaimCollection requestClaims, SecurityTokenType tokenType = SecurityTokenType.ActAs)
        {
            // The token id is joined to the enum name; with no token GetTokenId returns an empty
            // id, so every tokenless request of one type shares this suffix.
            string valueOf = GetTokenId(token) + ":" + tokenType;            
            // The key has the shape host:audience:principalName:tokenId:type; including the thread
            // principal's name keeps the cached tokens of different callers apart.
            string key = string.Format("{0}:{1}:{2}:{3}", stsUri.Host, audience.AbsoluteUri, Thread.CurrentPrincipal.Identity.Name, valueOf);
            SecurityToken sToken = null;
            CacheItem value = _tokenCache.GetCacheItem(key);

            //On verifie si le jeton est encore valide
            if (value != null)
            {
                sToken = (SecurityToken)value.Value;
                // A cached null is treated as expired, and so is a token whose ValidTo is less
                // than five minutes after now. For example, at 10:00 UTC a ValidTo of 10:03 makes
                // Compare negative, so the entry is removed and a new token is issued.
                if(sToken == null || System.DateTime.Compare(sToken.ValidTo, System.DateTime.UtcNow + System.TimeSpan.FromMinutes(5)) < 0)
                {
                    Tracing.Verbose("GetSecurityTokenFromCache", $"Clé {key}: Token id: {sToken.GetHashCode()} has expired. Valid to:{sToken.ValidTo.ToLocalTime()} ");
                    // le jeton a expire, on le retire du cache
                    _tokenCache.Remove(key);
                }
                else
                {
                    Tracing.Verbose("GetSecurityTokenFromCache", $"Clé {key}: Obtention du STS Token a partir du Cache. Token id: {sToken.GetHashCode()} Valid to:{sToken.ValidTo.ToLocalTime()} ");
                }
            }

            // Checked after the possible Remove, so this is true both on a plain miss and after an
            // expiring entry was dropped; a valid hit skips the STS call and returns the cached
            // token.
            if(!_tokenCache.Contains(key))
            {
                Tracing.Verbose("GetSecurityTokenFromSTS", $"Obtention du jeton pour la Clé {key}");
                // Any exception from the issue call propagates, and nothing is cached for this
                // key.
                sToken = GetSecurityTokenFromSTS(stsUri, identity, audience, token, requestClaims, tokenType);
                CacheItemPolicy policy = new CacheItemPolicy();
                // The sliding expiration drops entries that go unused for five minutes; it is
                // separate from the token's own ValidTo, which is checked above.
                policy.SlidingExpiration = System.TimeSpan.FromMinutes(5);

                var item = new CacheItem(key, sToken);
                // MemoryCache.Add does not replace an existing key; if another thread stored this
                // key first, its entry stays, while this call still returns the token it just
                // issued.
                _tokenCache.Add(item, policy);
            }
            
            return sToken;
        }

        private SecurityToken GetSecurityTokenFromCacheExtranet(string username, string password, string urlAuth, SecurityToken token, RequestClaimCollection requestClaims, SecurityTokenType tokenType = SecurityTokenType.ActAs)
        {
            string passwordHashCode;
            using (SHA256 sha = SHA256.Create())
            {
                // The password reaches the key only as a Base64 SHA-256 hash, so a changed
                // password misses the cache and gets a fresh token.
                passwordHashCode = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
            }
          
            string valueOf = GetTokenId(token) + ":" + tokenType;
            string key = string.Format("{0}:{1}:{2}:{3}:{4}", urlAuth, "serviceSTS", username, passwordHashCode, valueOf);
            // Same as key but without the password hash; only this form is written to the trace
            // messages.
            string logKey = string.Format("{0}:{1}:{2}:{3}", urlAuth, "serviceSTS", username, valueOf);
            SecurityToken sToken = null;
            CacheItem value = _tokenCache.GetCacheItem(key);

            //On verifie si le jeton est encore valide
            if (value != null)
            {
                sToken = (SecurityToken)value.Value;
                if (sToken == null || System.DateTime.Compare(sToken.ValidTo, System.DateTime.UtcNow + System.TimeSpan.FromMinutes(5)) < 0)
                {
                    Tracing.Verbose("GetSecurityTokenFromCacheExtranet", $"Clé {logKey}: Token id: {sToken.GetHashCode()} has expired. Valid to:{sToken.ValidTo.ToLocalTime()} ");
                    // le jeton a expire, on le retire du cache
                    _tokenCache.Remove(key);
                }
                else
                {
                    Tracing.Verbose("GetSecurityTokenFromCacheExtranet", $"Clé {logKey}: Obtention du STS Token a partir du Cache. Token id: {sToken.GetHashCode()} Valid to:{sToken.ValidTo.ToLocalTime()} ");
                }
            }

            if (!_tokenCache.Contains(key))
            {
                Tracing.Verbose("GetSecurityTokenFromCacheExtranet", $"Obtention du jeton pour la Clé {logKey}");
                sToken = GetSecurityTokenFromAuth(username, password, urlAuth, token, requestClaims, tokenType);
                CacheItemPolicy policy = new CacheItemPolicy();
                policy.SlidingExpiration = System.TimeSpan.FromMinutes(5);

                var item = new CacheItem(key, sToken);
                _tokenCache.Add(item, policy);
            }

            return sToken;
        }

        /// <summary>
        /// For a GenericXmlSecurityToken the id comes from its internal token reference; other
        /// tokens use Id; null gives an empty string.
        /// </summary>
        private static string GetTokenId(SecurityToken token)
        {
            GenericXmlSecurityToken gtoken = token as GenericXmlSecurityToken;

            string tokenId = string.Empty;

            if (gtoken != null)
            {
                tokenId = gtoken.InternalTokenReference.Id;
            }
            else if (token != null)
            {
                tokenId = token.Id;
            }

            return tokenId;
        }

        private static SecurityToken GetSecurityTokenFromSTS(Uri stsUri, EndpointIdentity identity, Uri audience, SecurityToken actAs, RequestClaimCollection requestClaims, SecurityTokenType tokenType)
        {
            RequestSecurityToken requestSecurityToken = GetRequestSecurityToken(audience, requestClaims, actAs, tokenType);
            using (WSTrustChannelFactory factory = CreateChannelFactoryWithWindowsBinding(new EndpointAddress(stsUri, identity, new AddressHeader[0])))
            {
                // The factory is disposed when the using block ends, after Issue has returned the
                // token.
                return factory.CreateChannel().Issue(requestSecurityToken);
            }
        }

        private static SecurityToken GetSecurityTokenFromAuth(string username, string password, string urlAuth, SecurityToken actAs, RequestClaimCollection requestClaims, SecurityTokenType tokenType)
        {
            // The username path always uses this fixed AppliesTo URI, whatever urlAuth is.
            Uri uri = new Uri("http://serviceSTS");
            RequestSecurityToken requestSecurityToken = GetRequestSecurityToken(uri, requestClaims, actAs, tokenType);

            // urlAuth is inserted as the host part of an HTTPS address, so it must not carry a
            // scheme or a path.
            EndpointAddress address = new EndpointAddress($"https://{urlAuth}/issue/wstrust/mixed/username");

            using (WSTrustChannelFactory factory = CreateChannelFactoryWithUserNameBinding(username, password, address))
            {
                return factory.CreateChannel().Issue(requestSecurityToken);
            }
        }

        /// <summary>
        /// Builds an Issue request scoped to audience. A non-null token is placed only for the
        /// ActAs and OnBehalfOf types; any other type leaves it out. Requested claims are copied
        /// one by one together with their dialect.
        /// </summary>
        private static RequestSecurityToken GetRequestSecurityToken(Uri audience, RequestClaimCollection requestClaims, SecurityToken token, SecurityTokenType tokenType = SecurityTokenType.ActAs)
        {
            RequestSecurityToken token2 = new RequestSecurityToken
            {
                RequestType = RequestTypes.Issue,
                AppliesTo = new EndpointReference(audience.AbsoluteUri)
            };
            if (token != null)
            {
                switch (tokenType)
                {
                    case SecurityTokenType.ActAs:
                        {
                            token2.ActAs = new SecurityTokenElement(token);
                            break;
                        }
                    case SecurityTokenType.OnBehalfOf:
                        {
                            token2.OnBehalfOf = new SecurityTokenElement(token);
                            break;
                        }
                }
            }
            if (requestClaims != null)
            {
                token2.Claims.Dialect = requestClaims.Dialect;
                foreach (RequestClaim current in requestClaims)
                {
                    token2.Claims.Add(current);
                }
            }
            return token2;
        }

        private static WSTrustChannelFactory CreateChannelFactoryWithWindowsBinding(EndpointAddress issuerAddress)
        {
            System.ServiceModel.Channels.Binding binding = null;
            // Identities with the SPN claim type get the Kerberos binding, and all others get the
            // Windows binding; both use message security.
            if (string.Compare(issuerAddress.Identity.IdentityClaim.ClaimType, "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/spn", StringComparison.Ordinal) == 0)
            {
                binding = new KerberosWSTrustBinding(SecurityMode.Message);
            }
            else
            {
                binding = new WindowsWSTrustBinding(SecurityMode.Message);
            }
            WSTrustChannelFactory factory2 = new WSTrustChannelFactory(binding, issuerAddress)
            {
                Credentials = {
                    SupportInteractive = false
                }
            };
            return factory2;
        }

        private static WSTrustChannelFactory CreateChannelFactoryWithUserNameBinding(string username, string password, EndpointAddress issuer)
        {
            // The username and password travel as message credentials over an HTTPS transport, and
            // the requests use WS-Trust 1.3.
            UserNameWSTrustBinding userNameBinding = new UserNameWSTrustBinding(SecurityMode.TransportWithMessageCredential);
            userNameBinding.TrustVersion = System.ServiceModel.Security.TrustVersion.WSTrust13;

            WSTrustChannelFactory factory = new WSTrustChannelFactory(userNameBinding, issuer)
            {
                Credentials =
                {
                    UserName =
                    {
                        UserName = username,
                        Password = password
                    }
                }
            };

            return factory;
        }

    }
}
