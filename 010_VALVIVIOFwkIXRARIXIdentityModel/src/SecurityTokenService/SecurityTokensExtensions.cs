/*
 * Turns a GenericXmlSecurityToken's XML back into a parsed token, or into a validated
 * ClaimsPrincipal, using the framework's default handler collection. Both public methods find a
 * certificate by subject name in the LocalMachine personal store and use it as the service token
 * resolver, so that encrypted tokens can be decrypted. ToClaimsPrincipal also registers the
 * metadata URI as a trusted issuer entry and requires the given audience. Tokens are read from
 * their outer XML with DTD processing prohibited, and an InvalidOperationException is thrown when
 * no handler recognizes the XML.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.IO;
using System.Security;
using System.Security.Claims;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using Microsoft.VisualBasic.CompilerServices;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.SecurityTokenService
{
    [StandardModule]
    public sealed class SecurityTokensExtensions
    {
        public static ClaimsPrincipal ToClaimsPrincipal(SecurityToken token, Uri metadata, Uri audienceUri, string decryptionCertificateName)
        {
            SecurityTokenHandlerConfiguration configuration = CreateStandardConfiguration(metadata);
            X509Certificate2 privateCertificate = GetPrivateCertificate(decryptionCertificateName);
            configuration.ServiceTokenResolver = CreateSecurityTokenResolver(privateCertificate);
            // With AudienceMode Always, validation requires the token's audience restriction to
            // match audienceUri.
            configuration.AudienceRestriction.AudienceMode = AudienceUriMode.Always;
            configuration.AudienceRestriction.AllowedAudienceUris.Add(audienceUri);
            SecurityTokenHandlerCollection securityTokenHandlers = SecurityTokenHandlerCollection.CreateDefaultSecurityTokenHandlerCollection(configuration);
            return ToClaimsPrincipal(token, securityTokenHandlers);
        }

        /// <summary>
        /// Only parses the token with the certificate resolver; no issuer registry or audience is
        /// set, and ValidateToken is not called.
        /// </summary>
        public static SecurityToken ToSecurityToken(GenericXmlSecurityToken token, string decryptionCertificateName)
        {
            SecurityTokenHandlerConfiguration configuration = new SecurityTokenHandlerConfiguration();
            X509Certificate2 privateCertificate = GetPrivateCertificate(decryptionCertificateName);
            configuration.ServiceTokenResolver = CreateSecurityTokenResolver(privateCertificate);
            SecurityTokenHandlerCollection securityTokenHandlers = SecurityTokenHandlerCollection.CreateDefaultSecurityTokenHandlerCollection(configuration);
            return ToSecurityToken(token, securityTokenHandlers);
        }

        private static SecurityToken ToSecurityToken(GenericXmlSecurityToken token, SecurityTokenHandlerCollection handler)
        {
            SecurityToken token2;
            XmlTextReader reader = new XmlTextReader(new StringReader(token.TokenXml.OuterXml));
            reader.DtdProcessing = DtdProcessing.Prohibit;
            if (handler.CanReadToken(reader))
            {
                token2 = handler.ReadToken(reader);
                return token2;
            }
            // Thrown when no default handler recognizes the token's root element.
            throw new InvalidOperationException("Type de jeton non supporté");
        }

        private static ClaimsPrincipal ToClaimsPrincipal(SecurityToken token, SecurityTokenHandlerCollection handler)
        {
            // The token must be a GenericXmlSecurityToken; any other type makes this cast throw
            // InvalidCastException.
            XmlTextReader reader = new XmlTextReader(new StringReader(((GenericXmlSecurityToken)token).TokenXml.OuterXml));
            reader.DtdProcessing = DtdProcessing.Prohibit;
            SecurityToken token2;
            if (handler.CanReadToken(reader))
            {
                token2 = handler.ReadToken(reader);
            }
            else
            {
                throw new InvalidOperationException("unsupported token Type");
            }
            // Validation uses the configured issuer registry and audience rules; failures surface
            // as exceptions, and the principal is built from every returned identity.
            ReadOnlyCollection<ClaimsIdentity> identitys = handler.ValidateToken(token2);
            return new ClaimsPrincipal(identitys);
        }

        internal static ConfigurationBasedIssuerNameRegistry CreateIssuerNameRegistry(Uri metadata)
        {
            string issuerNamesXml = "<trustedIssuers><add url=\"{0}\"/></trustedIssuers>";
            XmlDocument document = new XmlDocument();
            // The metadata URI is formatted into the url attribute of a single trustedIssuers
            // entry, and that XML is loaded into the registry.
            document.LoadXml(string.Format(issuerNamesXml, metadata));
            ValvivioIssuerNameRegistry registry = new ValvivioIssuerNameRegistry();
            registry.LoadCustomConfiguration(document.ChildNodes);
            return registry;
        }

        private static SecurityTokenResolver CreateSecurityTokenResolver(X509Certificate2 certificate)
        {
            return SecurityTokenResolver.CreateDefaultSecurityTokenResolver(new List<SecurityToken> { new X509SecurityToken(certificate) }.AsReadOnly(), true);
        }

        private static SecurityTokenHandlerCollection CreateDefaultHandlerCollection(SecurityTokenHandlerConfiguration configuration)
        {
            return SecurityTokenHandlerCollection.CreateDefaultSecurityTokenHandlerCollection(configuration);
        }

        private static SecurityTokenHandlerConfiguration CreateStandardConfiguration(Uri metadata)
        {
            SecurityTokenHandlerConfiguration handlerConfiguration = new SecurityTokenHandlerConfiguration
            {
                IssuerNameRegistry = CreateIssuerNameRegistry(metadata),
                SaveBootstrapContext = true
            };

            return handlerConfiguration;
        }

        private static X509Certificate2 GetPrivateCertificate(string certificatName)
        {
            X509Certificate2 privateCertificate;

            var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);

            try
            {
                store.Open(OpenFlags.ReadOnly);
                // The validOnly flag is true, so only certificates that pass chain validation
                // match; if several match, the first is used.
                X509Certificate2Collection certificates = store.Certificates.Find(X509FindType.FindBySubjectName, certificatName, true);

                if (certificates.Count > 0)
                {
                    privateCertificate = certificates[0];
                }
                else
                {
                    throw new SecurityException(string.Format("Certificate '{0}' introuvable. Vérifier votre configuration", certificatName));
                }
            }

            finally
            {
                // Runs on success and when the not-found exception is thrown, so the store is
                // closed either way.
                store.Close();
            }
            return privateCertificate;
        }
    }
}
