// Stand-in for the .NET Framework's System.IdentityModel.Services.WSFederationAuthenticationModule
// (WIF), which Mono lacks: its settings, read from system.identityModel.services/federationConfiguration/wsFederation;
// with passiveRedirectEnabled, an anonymous visitor refused (401) is sent to the identity provider
// (wsignin1.0, with the address asked in wctx); the sign-in response the provider posts back
// (wresult) is read: its SAML 2.0 assertion must be signed by a trusted issuer, be for one of the
// audience URIs and within its lifetime; its claims become the session (SessionAuthenticationModule)
// and the visitor goes back to the address asked. The audience URIs and the trusted issuers are those
// of Web.config's system.identityModel/identityConfiguration (Mono has no type for that section):
// each issuerNameRegistry/trustedIssuers/add url names a federation metadata document whose token
// service signing certificates are trusted under its entity id (as the site's issuer registry reads them).
// With identityConfiguration's saveBootstrapContext, the identity keeps the token received (the
// assertion's XML) as its BootstrapContext, which the session cookie then carries.
using System.Collections.Generic;
using System.Configuration;
using System.IdentityModel.Services.Configuration;
using System.IdentityModel.Tokens;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Web;
using System.Xml;
using System.Xml.Linq;

namespace System.IdentityModel.Services
{
    using Reference = System.Security.Cryptography.Xml.Reference;  // not System.IdentityModel's own
    using SignedXml = System.Security.Cryptography.Xml.SignedXml;

    public class WSFederationAuthenticationModule : IHttpModule
    {
        private const string Saml2 = "urn:oasis:names:tc:SAML:2.0:assertion";
        private static readonly TimeSpan MaxClockSkew = TimeSpan.FromMinutes(5);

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
            context.AuthenticateRequest += (sender, e) => OnAuthenticateRequest((HttpApplication)sender);
            context.EndRequest += (sender, e) => OnEndRequest((HttpApplication)sender);
        }

        public void Dispose()
        {
        }

        /// <summary>A sign-in response (POST wa=wsignin1.0 with wresult): the session is written and the visitor sent back.</summary>
        private void OnAuthenticateRequest(HttpApplication application)
        {
            var form = application.Request.Unvalidated.Form;
            if (application.Request.HttpMethod != "POST" || form["wa"] != "wsignin1.0" || string.IsNullOrEmpty(form["wresult"])) return;

            DateTime validFrom, validTo;
            var principal = new ClaimsPrincipal(ValidateToken(form["wresult"], out validFrom, out validTo));
            var sessionModule = FederatedAuthentication.SessionAuthenticationModule;
            sessionModule.WriteSessionTokenToCookie(sessionModule.CreateSessionSecurityToken(principal, null, validFrom, validTo, PersistentCookiesOnPassiveRedirects));

            var returnUrl = HttpUtility.ParseQueryString(form["wctx"] ?? string.Empty)["ru"];
            var local = !string.IsNullOrEmpty(returnUrl) && returnUrl.StartsWith("/") && !returnUrl.StartsWith("//") && !returnUrl.StartsWith("/\\");
            application.Response.Redirect(local ? returnUrl : HttpRuntime.AppDomainAppVirtualPath ?? "/", false);
            application.CompleteRequest();
        }

        /// <summary>An anonymous visitor refused (401) is sent to the identity provider.</summary>
        private void OnEndRequest(HttpApplication application)
        {
            var context = application.Context;
            if (!PassiveRedirectEnabled || context.Response.StatusCode != 401) return;
            if (context.User != null && context.User.Identity.IsAuthenticated) return;

            var wctx = "rm=0&id=passive&ru=" + HttpUtility.UrlEncode(context.Request.RawUrl);
            var signIn = Issuer + (Issuer.Contains("?") ? "&" : "?") + "wa=wsignin1.0&wtrealm=" + HttpUtility.UrlEncode(Realm) + "&wctx=" + HttpUtility.UrlEncode(wctx);
            context.Response.ClearContent();
            context.Response.Redirect(signIn, false);
        }

        /// <summary>The identity of the SAML 2.0 assertion of a RequestSecurityTokenResponse, once checked.</summary>
        private static ClaimsIdentity ValidateToken(string wresult, out DateTime validFrom, out DateTime validTo)
        {
            var document = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            using (var reader = XmlReader.Create(new StringReader(wresult), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
            {
                document.Load(reader);
            }
            var names = new XmlNamespaceManager(document.NameTable);
            names.AddNamespace("saml", Saml2);
            names.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);
            var assertion = document.SelectSingleNode("//saml:Assertion", names) as XmlElement;
            var signature = assertion == null ? null : assertion.SelectSingleNode("ds:Signature", names) as XmlElement;
            if (signature == null)
            {
                throw new SecurityTokenValidationException("The sign-in response holds no signed SAML 2.0 assertion.");
            }

            // The signature must cover this assertion (its one reference is the assertion's ID) and be
            // made with the certificate of a trusted issuer.
            var signed = new SignedXml(assertion);
            signed.LoadXml(signature);
            var certificateData = signature.SelectSingleNode("ds:KeyInfo/ds:X509Data/ds:X509Certificate", names);
            var id = assertion.GetAttribute("ID");
            if (certificateData == null || signed.SignedInfo.References.Count != 1 || string.IsNullOrEmpty(id)
                || ((Reference)signed.SignedInfo.References[0]).Uri != "#" + id
                || document.SelectNodes("//*[@ID='" + id.Replace("'", string.Empty) + "']").Count != 1)
            {
                throw new SecurityTokenValidationException("The assertion's signature does not cover the assertion.");
            }
            var certificate = new X509Certificate2(Convert.FromBase64String(certificateData.InnerText.Trim()));
            var configuration = IdentityConfiguration();
            string issuer;
            if (!TrustedIssuers(configuration).TryGetValue(certificate.Thumbprint, out issuer))
            {
                throw new SecurityTokenValidationException("ID4175: The issuer of the security token was not recognized by the IssuerNameRegistry.");
            }
            if (!signed.CheckSignature(certificate, true))
            {
                throw new SecurityTokenValidationException("The assertion's signature is not valid.");
            }

            var conditions = (XmlElement)assertion.SelectSingleNode("saml:Conditions", names);
            validFrom = Time(conditions, "NotBefore") ?? DateTime.UtcNow;
            validTo = Time(conditions, "NotOnOrAfter") ?? DateTime.MaxValue;
            var now = DateTime.UtcNow;
            if (validFrom - MaxClockSkew > now || validTo + MaxClockSkew <= now)
            {
                throw new SecurityTokenExpiredException("The security token is not valid at this time.");
            }
            var audiences = configuration == null ? Enumerable.Empty<string>()
                : configuration.Elements("audienceUris").Elements("add").Select(a => (string)a.Attribute("value"));
            if (!assertion.SelectNodes("saml:Conditions/saml:AudienceRestriction/saml:Audience", names).Cast<XmlNode>()
                    .Any(a => audiences.Contains(a.InnerText.Trim(), StringComparer.OrdinalIgnoreCase)))
            {
                throw new SecurityTokenValidationException("ID1038: The AudienceRestrictionCondition was not valid: no audience is one of the audienceUris.");
            }

            var claims = new List<Claim>();
            foreach (XmlElement attribute in assertion.SelectNodes("saml:AttributeStatement/saml:Attribute", names))
            {
                foreach (XmlElement value in attribute.SelectNodes("saml:AttributeValue", names))
                {
                    claims.Add(new Claim(attribute.GetAttribute("Name"), value.InnerText, ClaimValueTypes.String, issuer));
                }
            }
            var nameId = assertion.SelectSingleNode("saml:Subject/saml:NameID", names);
            if (nameId != null && claims.All(c => c.Type != ClaimTypes.NameIdentifier))
            {
                claims.Add(new Claim(ClaimTypes.NameIdentifier, nameId.InnerText, ClaimValueTypes.String, issuer));
            }
            var authentication = (XmlElement)assertion.SelectSingleNode("saml:AuthnStatement", names);
            if (authentication != null)
            {
                var method = authentication.SelectSingleNode("saml:AuthnContext/saml:AuthnContextClassRef", names);
                if (method != null) claims.Add(new Claim(ClaimTypes.AuthenticationMethod, method.InnerText, ClaimValueTypes.String, issuer));
                claims.Add(new Claim(ClaimTypes.AuthenticationInstant, authentication.GetAttribute("AuthnInstant"), ClaimValueTypes.DateTime, issuer));
            }
            var identity = new ClaimsIdentity(claims, "Federation");
            if (configuration != null && (bool?)configuration.Attribute("saveBootstrapContext") == true)
            {
                identity.BootstrapContext = new BootstrapContext(assertion.OuterXml);
            }
            return identity;
        }

        private static DateTime? Time(XmlElement element, string attribute)
        {
            var value = element == null ? null : element.GetAttribute(attribute);
            return string.IsNullOrEmpty(value) ? (DateTime?)null : XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Utc);
        }

        /// <summary>system.identityModel/identityConfiguration of the application's Web.config.</summary>
        private static XElement IdentityConfiguration()
        {
            var path = Path.Combine(HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory, "Web.config");
            var identityModel = XDocument.Load(path).Root.Element("system.identityModel");
            return identityModel == null ? null : identityModel.Element("identityConfiguration");
        }

        /// <summary>Thumbprint to issuer name: the signing certificates of the token services of each trusted metadata document.</summary>
        private static Dictionary<string, string> TrustedIssuers(XElement configuration)
        {
            XNamespace metadata = "urn:oasis:names:tc:SAML:2.0:metadata", xsi = "http://www.w3.org/2001/XMLSchema-instance", ds = SignedXml.XmlDsigNamespaceUrl;
            var issuers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var urls = configuration == null ? Enumerable.Empty<string>()
                : configuration.Elements("issuerNameRegistry").Elements("trustedIssuers").Elements("add").Select(a => (string)a.Attribute("url")).Where(u => !string.IsNullOrEmpty(u));
            foreach (var url in urls)
            {
                XDocument entity;
                using (var reader = XmlReader.Create(url))
                {
                    entity = XDocument.Load(reader);
                }
                var entityId = (string)entity.Root.Attribute("entityID");
                var keys = entity.Root.Elements(metadata + "RoleDescriptor")
                    .Where(r => ((string)r.Attribute(xsi + "type") ?? string.Empty).EndsWith("SecurityTokenServiceType"))
                    .Elements(metadata + "KeyDescriptor").Where(k => (string)k.Attribute("use") != "encryption");
                foreach (var data in keys.Descendants(ds + "X509Certificate"))
                {
                    issuers[new X509Certificate2(Convert.FromBase64String(data.Value.Trim())).Thumbprint] = entityId;
                }
            }
            return issuers;
        }
    }
}
