/*
 * Registers an ASP.NET module that, once the federation configuration has been created, replaces
 * the session security token handler with one whose cookies are deflated, RSA-signed and
 * RSA-encrypted using the configured service certificate. Init only subscribes to the
 * configuration event; the handler does the work when the event fires. AddOrReplace keeps one
 * session token handler in the collection even if the event handler runs more than once.
 */
using System.Collections.Generic;
using System.IdentityModel;
using System.IdentityModel.Services;
using System.IdentityModel.Services.Configuration;
using System.IdentityModel.Tokens;
using System.Web;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Web
{
    // Module permettant d'envoyer le cookie au client en passant par le CookieHandler de BD
    public class CookieTransformModule : IHttpModule
    {
        #region Création de la classe CookieTransformModule

        #region Constructeur

        public CookieTransformModule()
        {
        }

        #endregion

        public void Dispose()
        {
        }

        public void Init(HttpApplication context)
        {
            FederatedAuthentication.FederationConfigurationCreated += ServiceConfiguration_Created;
        }

        public void ServiceConfiguration_Created(object sender, FederationConfigurationCreatedEventArgs args)
        {
            List<CookieTransform> list = null;
            SessionSecurityTokenHandler transformHandler = null;

            list = new List<CookieTransform>();

            list.Add(new DeflateCookieTransform());
            // The transforms are applied in list order when a cookie is written and in reverse
            // when it is read.
            list.Add(new RsaSignatureCookieTransform(args.FederationConfiguration.ServiceCertificate));
            // Signing and encryption both need ServiceCertificate to be set in the federation
            // configuration.
            list.Add(new RsaEncryptionCookieTransform(args.FederationConfiguration.ServiceCertificate));
            transformHandler = new SessionSecurityTokenHandler(list.AsReadOnly());

            args.FederationConfiguration.IdentityConfiguration.SecurityTokenHandlers.AddOrReplace(transformHandler);
        }

        #endregion
    }
}
// Fin du namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Web
