/*
 * An HTTP module that runs just before headers are sent. For any request path containing
 * "/signalr/", ignoring case, it drops the forms-authentication cookie from the response, so those
 * responses set no forms cookie.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.HttpModules
{
    public class SignalRFormsAuthenticationCleanerModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.PreSendRequestHeaders += OnPreSendRequestHeaders;
        }

        public void Dispose()
        {

        }

        private bool ShouldCleanResponse(string path)
        {
            path = path.ToLower();
            var locationsToClean = new List<string> { "/signalr/" };
            foreach (var location in locationsToClean)
            {
                // This is a substring test: "/SignalR/hubs" matches, while "/signalr" without a
                // trailing slash does not.
                bool shouldCleanup = path.IndexOf(location, StringComparison.OrdinalIgnoreCase) > -1;
                if (shouldCleanup) return true;
            }
            return false;
        }

        protected void OnPreSendRequestHeaders(object sender, EventArgs e)
        {
            var context = ((HttpApplication)sender).Context;
            if (ShouldCleanResponse(context.Request.Path))
            {
                // Removing the cookie from the response collection drops its Set-Cookie header;
                // the cookie the browser already holds is left alone.
                context.Response.Cookies.Remove(FormsAuthentication.FormsCookieName);
            }
        }
    }
}
