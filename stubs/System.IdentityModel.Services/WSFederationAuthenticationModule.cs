// Stand-in for the .NET Framework's System.IdentityModel.Services.WSFederationAuthenticationModule
// (WIF), which Mono lacks: its settings, read from system.identityModel.services/federationConfiguration/wsFederation.
// No sign-in server runs here, so it sends nobody to one (passiveRedirectEnabled is not acted on).
using System.Configuration;
using System.IdentityModel.Services.Configuration;
using System.Web;

namespace System.IdentityModel.Services
{
    public class WSFederationAuthenticationModule : IHttpModule
    {
        public WSFederationAuthenticationModule()
        {
            var section = ConfigurationManager.GetSection(SystemIdentityModelServicesSection.SectionName) as SystemIdentityModelServicesSection;
            var settings = section != null ? section.FederationConfiguration.WsFederation : new WSFederationElement();
            PassiveRedirectEnabled = settings.PassiveRedirectEnabled;
            PersistentCookiesOnPassiveRedirects = settings.PersistentCookiesOnPassiveRedirects;
            Issuer = settings.Issuer;
            Realm = settings.Realm;
            RequireHttps = settings.RequireHttps;
        }

        public bool PassiveRedirectEnabled { get; set; }

        /// <summary>Whether the session cookies written after a sign-in outlive the browser session.</summary>
        public bool PersistentCookiesOnPassiveRedirects { get; set; }

        public string Issuer { get; set; }

        public string Realm { get; set; }

        public bool RequireHttps { get; set; }

        public void Init(HttpApplication context)
        {
        }

        public void Dispose()
        {
        }
    }
}
