/*
 * Returns the result of building a zip: the file name, the zip contents in a MemoryStream, and an
 * accompanying XmlDocument.
 */
using System.IO;
using System.Xml;

using VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent.Reponse;

namespace VALVIVIO.IPA.Service.Propo.BusinessEntity.Reponse
{
    public class CreerZipReponse : ICreerZipReponse
    {
        public string NomFichier { get; set; }
        public MemoryStream contenuFichierZip { get; set; }
        public XmlDocument XmlDsignP { get; set; }
    }
}
