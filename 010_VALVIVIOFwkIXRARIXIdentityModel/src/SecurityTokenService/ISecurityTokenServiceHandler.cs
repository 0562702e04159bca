/*
 * Declares how callers obtain a security token from a token service at a given URI for a given
 * audience. The overloads vary in three ways: the service identity is given as an SPN string or as
 * an EndpointIdentity, an actAs token is optional, and a WS-Trust RequestClaimCollection is
 * optional. A separate method takes a username, password and URL instead.
 */
using System;
using System.IdentityModel.Protocols.WSTrust;
using System.IdentityModel.Tokens;
using System.ServiceModel;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.SecurityTokenService
{
    public interface ISecurityTokenServiceHandler
    {
        SecurityToken GetSecurityToken(Uri stsUri, string stsSpnIdentity, Uri audience, SecurityToken actAs);

        SecurityToken GetSecurityToken(
            Uri stsUri,
            string stsSpnIdentity,
            Uri audience,
            SecurityToken actAs,
            RequestClaimCollection requestClaims);

        SecurityToken GetSecurityToken(Uri stsUri, string stsSpnIdentity, Uri audience);

        SecurityToken GetSecurityToken(
            Uri stsUri,
            string stsSpnIdentity,
            Uri audience,
            RequestClaimCollection requestClaims);

        SecurityToken GetSecurityToken(
            Uri stsUri,
            EndpointIdentity stsIdentity,
            Uri audience,
            SecurityToken actAs);

        SecurityToken GetSecurityToken(
            Uri stsUri,
            EndpointIdentity stsIdentity,
            Uri audience,
            SecurityToken actAs,
            RequestClaimCollection requestClaims);

        SecurityToken GetSecurityToken(Uri stsUri, EndpointIdentity stsIdentity, Uri audience);

        SecurityToken GetSecurityToken(
            Uri stsUri,
            EndpointIdentity stsIdentity,
            Uri audience,
            RequestClaimCollection requestClaims);

        /// <summary>
        /// Unlike the other methods, it takes plain credentials and an authentication URL rather
        /// than a service URI and an audience.
        /// </summary>
        SecurityToken GetSecurityTokenExtranet(string username, string password, string urlAuth);
    }
}
