/*
 * Contract over one in-memory XML document: load and save it by file name, read or replace its
 * markup, and create elements and attributes to append.
 */
using System.Xml;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces
{
    public interface IXmlDocumentWrapper
    {

        XmlElement ElementDocument { get;  }
        string XmlInterne { set; get; }

        void Charger(string filename);
        void Sauvegarder(string filename);
        void AjouterEnfant(XmlNode nouvelEnfant);
        XmlElement CreerElement(string nom);
        XmlAttribute CreerAttribut(string nom);
    }
}
