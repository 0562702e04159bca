// Stand-in for the .NET Framework's System.IdentityModel.Services.Configuration.SystemIdentityModelServicesSection
// (WIF), which Mono lacks: the system.identityModel.services section of Web.config, with the
// settings the session and WS-Federation modules read (federationConfiguration: cookieHandler, wsFederation).
using System.Configuration;

namespace System.IdentityModel.Services.Configuration
{
    public sealed class SystemIdentityModelServicesSection : ConfigurationSection
    {
        public const string SectionName = "system.identityModel.services";

        [ConfigurationProperty("federationConfiguration")]
        public FederationConfigurationElement FederationConfiguration
        {
            get { return (FederationConfigurationElement)this["federationConfiguration"]; }
        }
    }

    public sealed class FederationConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("cookieHandler")]
        public CookieHandlerElement CookieHandler
        {
            get { return (CookieHandlerElement)this["cookieHandler"]; }
        }

        [ConfigurationProperty("wsFederation")]
        public WSFederationElement WsFederation
        {
            get { return (WSFederationElement)this["wsFederation"]; }
        }
    }

    public sealed class CookieHandlerElement : ConfigurationElement
    {
        [ConfigurationProperty("requireSsl", DefaultValue = true)]
        public bool RequireSsl
        {
            get { return (bool)this["requireSsl"]; }
        }
    }

    public sealed class WSFederationElement : ConfigurationElement
    {
        [ConfigurationProperty("passiveRedirectEnabled", DefaultValue = false)]
        public bool PassiveRedirectEnabled
        {
            get { return (bool)this["passiveRedirectEnabled"]; }
        }

        [ConfigurationProperty("persistentCookiesOnPassiveRedirects", DefaultValue = false)]
        public bool PersistentCookiesOnPassiveRedirects
        {
            get { return (bool)this["persistentCookiesOnPassiveRedirects"]; }
        }

        [ConfigurationProperty("issuer")]
        public string Issuer
        {
            get { return (string)this["issuer"]; }
        }

        [ConfigurationProperty("realm")]
        public string Realm
        {
            get { return (string)this["realm"]; }
        }

        [ConfigurationProperty("requireHttps", DefaultValue = true)]
        public bool RequireHttps
        {
            get { return (bool)this["requireHttps"]; }
        }
    }
}
