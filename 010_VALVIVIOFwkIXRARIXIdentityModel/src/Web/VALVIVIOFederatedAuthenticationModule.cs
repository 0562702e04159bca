/*
 * HTTP module that adjusts WIF federated authentication. When the federation configuration is
 * created, it installs a session token handler whose cookies are compressed, then signed and
 * encrypted with the service certificate's RSA keys. When WS-Federation authorization fails for a
 * user who is already authenticated, it runs the configured custom error page for the response
 * status code.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Web
{
    using System.Collections.Generic;
    using System.IdentityModel;
    using System.IdentityModel.Services;
    using System.IdentityModel.Services.Configuration;
    using System.IdentityModel.Tokens;
    using System.Web;
    using System.Web.Configuration;

    public class VALVIVIOFederatedAuthenticationModule : IHttpModule
    {
        private CustomErrorsSection mCustomErrorsSection;

        public VALVIVIOFederatedAuthenticationModule()
        {
            // Read once per module instance. It is null if the section is missing or of another
            // type, and null turns off the error-page handling.
            mCustomErrorsSection = WebConfigurationManager.GetWebApplicationSection("system.web/customErrors")
                                                              as CustomErrorsSection;
        }

        public void Init(HttpApplication context)
        {
            FederatedAuthentication.WSFederationAuthenticationModule.AuthorizationFailed +=
                        WSFederationAuthenticationModule_AuthorizationFailed;

            FederatedAuthentication.FederationConfigurationCreated +=
                       ServiceConfiguration_Created;
        }

        public void Dispose()
        {
        }

        public void WSFederationAuthenticationModule_AuthorizationFailed(object sender,
                                                                        AuthorizationFailedEventArgs e)
        {
            // Only authenticated users get the error page. Anonymous failures keep the
            // WS-Federation module's own handling.
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                RedirectToCustomErrorPage(HttpContext.Current.Response.StatusCode.ToString());
            }
        }

        public void ServiceConfiguration_Created(object sender, FederationConfigurationCreatedEventArgs args)
        {
            List<CookieTransform> transforms = null;
            SessionSecurityTokenHandler sessionHandler = null;

            // Explicitly create the session handler
            transforms = new List<CookieTransform>();

            // Order matters: on write the cookie is deflated, then signed, then encrypted, and
            // reading undoes these steps in reverse. Reordering the list changes the cookie
            // format, and existing cookies would no longer be read.
            transforms.Add(new DeflateCookieTransform());
            transforms.Add(new RsaSignatureCookieTransform(args.FederationConfiguration.ServiceCertificate));
            transforms.Add(new RsaEncryptionCookieTransform(args.FederationConfiguration.ServiceCertificate));

            sessionHandler = new SessionSecurityTokenHandler(transforms.AsReadOnly());

            // AddOrReplace swaps out the handler already registered for session tokens, so this
            // handler processes every session cookie.
            args.FederationConfiguration.IdentityConfiguration.SecurityTokenHandlers.AddOrReplace(sessionHandler);
        }

        private void RedirectToCustomErrorPage(string statusCode)
        {
            // Only Mode On triggers a page; RemoteOnly and Off do nothing here.
            if ((mCustomErrorsSection != null) && (mCustomErrorsSection.Mode == CustomErrorsMode.On))
            {
                // The specified URL for this status code does not exist, redirect to default URL
                CustomError customError = mCustomErrorsSection.Errors.Get(statusCode);
                if (customError != null)
                {
                    // Server.Execute runs the error page inside the current request and then
                    // returns control to this code.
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
