/*
 * Declares a check that a loaded XML document's checksum is valid.
 */
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.LireReglesXML
{
    public interface IValidateurChecksumReglesXML
    {
        bool ValiderChecksum(IXmlDocumentWrapper xmlDoc);
    }
}
