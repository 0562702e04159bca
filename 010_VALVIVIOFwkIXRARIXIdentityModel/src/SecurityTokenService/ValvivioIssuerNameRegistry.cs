using System.IdentityModel.Metadata;
using System.IdentityModel.Tokens;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.SecurityTokenService
{
    /// <summary>
    /// Issuer registry filled from the token service's federation metadata instead of from
    /// thumbprints in the configuration: each &lt;add url="..."/&gt; under &lt;trustedIssuers&gt;
    /// names a metadata document, and every signing certificate of its token service roles is
    /// trusted under the metadata's entity id.
    /// </summary>
    public class ValvivioIssuerNameRegistry : ConfigurationBasedIssuerNameRegistry
    {
        public override void LoadCustomConfiguration(XmlNodeList nodelist)
        {
            foreach (XmlElement trustedIssuers in nodelist.OfType<XmlElement>())
            {
                foreach (XmlElement add in trustedIssuers.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "add"))
                {
                    AjouterEmetteursMetadata(add.GetAttribute("url"));
                }
            }
        }

        private void AjouterEmetteursMetadata(string url)
        {
            EntityDescriptor entity;
            using (XmlReader reader = XmlReader.Create(url))
            {
                entity = (EntityDescriptor)new MetadataSerializer().ReadMetadata(reader);
            }
            foreach (SecurityTokenServiceDescriptor role in entity.RoleDescriptors.OfType<SecurityTokenServiceDescriptor>())
            {
                foreach (KeyDescriptor key in role.Keys.Where(k => k.Use != KeyType.Encryption))
                {
                    foreach (X509RawDataKeyIdentifierClause clause in key.KeyInfo.OfType<X509RawDataKeyIdentifierClause>())
                    {
                        string thumbprint = new X509Certificate2(clause.GetX509RawData()).Thumbprint;
                        // The same certificate may be listed by several roles; it is registered once.
                        if (!ConfiguredTrustedIssuers.ContainsKey(thumbprint))
                        {
                            AddTrustedIssuer(thumbprint, entity.EntityId.Id);
                        }
                    }
                }
            }
        }
    }
}
