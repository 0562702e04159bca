/*
 * Declares one check that takes an XML string argument and returns true or false.
 */
using System.IdentityModel.Selectors;
using System.Security.Cryptography.X509Certificates;

namespace FendeVan.Clients.Quanedor.Core.Tools
{
    public interface IOutilValidationSignature
    {
        bool ValiderSignatureXML(string fichierXML);
    }
}
