namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Web
{
    using System.Collections.Generic;
    using System.IdentityModel;
    using System.IdentityModel.Services;
    using System.IdentityModel.Services.Configuration;
    using System.IdentityModel.Tokens;
    using System.Web;
    using System.Web.Configuration;
    using VALVIVIO.Fwk.IXRARIX.IdentityModel.Utility;

    /// <summary>
    /// Same cookie protection and error pages as VALVIVIOFederatedAuthenticationModule, plus session
    /// tokens kept in the database through BDSecurityTokenCache in reference mode.
    /// </summary>
    public class VALVIVIOFederatedAuthenticationModuleBDCache : IHttpModule
    {
        private CustomErrorsSection mCustomErrorsSection;

        public VALVIVIOFederatedAuthenticationModuleBDCache()
        {
            mCustomErrorsSection = WebConfigurationManager.GetWebApplicationSection("system.web/customErrors")
                                                      as CustomErrorsSection;
        }

        public void Init(HttpApplication context)
        {
            // Indique qu'après que le service ait chargé sa configuration,
            // elle soit modifié pour utiliser le stockage de session sur BD.
            FederatedAuthentication.FederationConfigurationCreated +=
                       ServiceConfiguration_Created;

            FederatedAuthentication.WSFederationAuthenticationModule.AuthorizationFailed +=
                       WSFederationAuthenticationModule_AuthorizationFailed;

            FederatedAuthentication.WSFederationAuthenticationModule.SecurityTokenValidated +=
                       WSFederationAuthenticationModule_SecurityTokenValidated;

            FederatedAuthentication.SessionAuthenticationModule.SessionSecurityTokenCreated +=
                       SessionAuthenticationModule_SessionSecurityTokenCreated;
        }

        public void Dispose()
        {
        }

        public void ServiceConfiguration_Created(object sender, FederationConfigurationCreatedEventArgs args)
        {
            // Explicitly create the session handler
            var serviceCert = args.FederationConfiguration.ServiceCertificate;
            // Order matters: compress, then sign, then encrypt on write; reading reverses it. The
            // service certificate needs its private key to sign and to decrypt.
            var transforms = new List<CookieTransform> { new DeflateCookieTransform(),
                                                         new RsaSignatureCookieTransform(serviceCert),
                                                         new RsaEncryptionCookieTransform(serviceCert) };
            var sessionHandler = new SessionSecurityTokenHandler(transforms.AsReadOnly());

            // Replaces the built-in session handler for session tokens.
            args.FederationConfiguration.IdentityConfiguration.SecurityTokenHandlers.AddOrReplace(sessionHandler);

            BDSecurityTokenCache cacheTokenSessionDB = new BDSecurityTokenCache();
            // In reference mode the cookie holds only a key, and the token itself is read back
            // from this cache.
            sessionHandler.Configuration.Caches.SessionSecurityTokenCache = cacheTokenSessionDB;

            // Utilisation d'un référence-mode indique au service
            // que le token de sécurité est enregistré à l'endroit persistant
            FederatedAuthentication.SessionAuthenticationModule.IsReferenceMode = true;
        }

        public void WSFederationAuthenticationModule_AuthorizationFailed(object sender,
                                                                        AuthorizationFailedEventArgs e)
        {
            // Anonymous users keep the default flow to the identity provider; only signed-in users
            // get the error page.
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                RedirectToCustomErrorPage(HttpContext.Current.Response.StatusCode.ToString());
            }
        }

        /// <summary>
        /// Reapplied on every validated sign-in token, which comes before the session token is
        /// created.
        /// </summary>
        public void WSFederationAuthenticationModule_SecurityTokenValidated(object sender,
                                                                           SecurityTokenValidatedEventArgs e)
        {
            // Utilisation d'un référence-mode indique au service
            // que le token de sécurité est enregistré à l'endroit persistant
            FederatedAuthentication.SessionAuthenticationModule.IsReferenceMode = true;
        }

        public void SessionAuthenticationModule_SessionSecurityTokenCreated(object sender, SessionSecurityTokenCreatedEventArgs e)
        {
            SessionSecurityToken sessionToken = e.SessionToken;

            // Set on the token itself, so each new session token is written by reference whatever
            // the module flag holds.
            sessionToken.IsReferenceMode = true;
            // Traces the token through ToStringFormat, at verbose level only.
            Tracing.Verbose(System.Reflection.MethodBase.GetCurrentMethod().Name, sessionToken.ToStringFormat());
        }

        private void RedirectToCustomErrorPage(string statusCode)
        {
            if ((mCustomErrorsSection != null) && (mCustomErrorsSection.Mode == CustomErrorsMode.On))
            {
                // The specified URL for this status code does not exist, redirect to default URL
                CustomError customError = mCustomErrorsSection.Errors.Get(statusCode);
                if (customError != null)
                {
                    HttpContext.Current.Server.Execute(customError.Redirect);
                }
                else
                {
                    HttpContext.Current.Server.Execute(mCustomErrorsSection.DefaultRedirect);
                }
            }
        }
    }
}
