using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace FendeVan.Clients.Quanedor.Core.Tools
{
    public class OutilValidationSignature : IOutilValidationSignature
    {
        /// <summary>
        /// Returns false when no Signature element exists; only the first one is checked, against
        /// the fixed RSA key below.
        /// </summary>
        public bool ValiderSignatureXML(string fichierXML)
        {
            //Charger le XML
            XmlDocument xmlDocument = new XmlDocument();
            // Whitespace must be kept exactly, or the signed digest no longer matches.
            xmlDocument.PreserveWhitespace = true;
            // No resolver, so external entities and DTDs are not fetched while loading.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(fichierXML);

            //Charger le certificat de public key
            RSACryptoServiceProvider providerRSA = new RSACryptoServiceProvider();
            RSAParameters cleExternalePublique = new RSAParameters()
            {
                Exponent = new byte[] { 1, 0, 1 },
                // PLACEHOLDER : modulus de la clé publique externe
                Modulus = new byte[128]
            };

            providerRSA.ImportParameters(cleExternalePublique);

            //Charger la signature contenu dans le premier noeud (normalement le seul) du XML
            XmlNodeList noeudsListe = xmlDocument.GetElementsByTagName("Signature");
            if (noeudsListe.Count == 0)
            {
                return false;
            }
            else
            {
                SignedXml signedXml = new SignedXml(xmlDocument);
                signedXml.LoadXml((XmlElement)noeudsListe[0]);

                return signedXml.CheckSignature(providerRSA);
            }
        }
    }
}
