using System.IO;
using System.Xml;

namespace VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent.Reponse
{
    /// <summary>
    /// Réponse de la création du fichier ZIP DSign_P.
    /// </summary>
    public interface ICreerZipReponse
    {
        string NomFichier { get; set; }

        MemoryStream contenuFichierZip { get; set; }

        XmlDocument XmlDsignP { get; set; }
    }
}
