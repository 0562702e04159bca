/*
 * Checks that a rules document's stored checksum matches one generated from its content. The
 * stored value is read from the Valeur attribute of the Checksum element, and that element is
 * removed before the new checksum is generated.
 */
using System;
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using VALVIVIO.TPP.Exigences.Commun;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.LireReglesXML
{
    /// <summary>
    /// Permet de valider le checksum d'un fichier XML.
    /// </summary>
    public class ValidateurChecksumReglesXML : IValidateurChecksumReglesXML
    {
        private readonly IXmlDocumentWrapper _xmlDoc;
        private readonly IGenerateurChecksum _generateurChecksum;
        private readonly IPathReglesXML _pathReglesXML;
        private const Int32 IdErreurXml = 1;

        public ValidateurChecksumReglesXML(IXmlDocumentWrapper xmlDoc, IGenerateurChecksum generateurChecksum, IPathReglesXML pathReglesXML)
        {
            _xmlDoc = xmlDoc;
            _generateurChecksum = generateurChecksum;
            _pathReglesXML = pathReglesXML;
        }

        /// <summary>
        /// Permet de déterminer si le checksum d'un document de règles est le même que le checksum stocké dans le document.
        /// </summary>
        public Boolean ValiderChecksum(IXmlDocumentWrapper xmlDoc)
        {
            // C# evaluates arguments left to right, so ObtenirOldChecksum removes the Checksum
            // element before GenererChecksum reads XmlInterne. The comparison is ordinal, so any
            // difference in case counts as a mismatch.
            return String.Compare(ObtenirOldChecksum(xmlDoc), _generateurChecksum.GenererChecksum(xmlDoc.XmlInterne), StringComparison.Ordinal) == 0;
        }

        private String ObtenirOldChecksum(IXmlDocumentWrapper xmlDoc)
        {
            try
            {
                return GererOldCheckSum(xmlDoc);
            }
            catch (Exception ex)
            {
                // Any failure while reading or removing the stored checksum is wrapped in
                // TPPXmlException with code IdErreurXml and the rules file path.
                throw new Exceptions.Commun.TPPXmlException(IdErreurXml, ex, _pathReglesXML.ObtenirPath());
            }
        }

        private String GererOldCheckSum(IXmlDocumentWrapper xmlDoc)
        {
            var checkSumElement = xmlDoc.ElementDocument.SelectSingleNode("Checksum");
            var valeurCheckSum = checkSumElement.Attributes["Valeur"].Value;
            // The removal changes the document passed in by the caller.
            xmlDoc.ElementDocument.RemoveChild(checkSumElement);
            return valeurCheckSum;
        }
    }
}
