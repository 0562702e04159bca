/*
 * Wraps one XmlDocument created with the wrapper, so every member reads or changes that same
 * document: loading or setting XmlInterne replaces its content, and nodes built by CreerElement or
 * CreerAttribut belong to it and can then be appended.
 */
using System.Xml;
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers
{
    public class XmlDocumentWrapper : IXmlDocumentWrapper
    {
        private XmlDocument _xmlDoc;

        public XmlDocumentWrapper()
        {
            _xmlDoc = new XmlDocument();
        }

        /// <summary>
        /// Null until the document has a root element, for example before any load.
        /// </summary>
        public XmlElement ElementDocument => _xmlDoc.DocumentElement; 
        

        public string XmlInterne
        {
            get
            {
                return _xmlDoc.InnerXml;
            }
            set
            {
                _xmlDoc.InnerXml = value;
            }
        }

        public void Charger(string filename) => _xmlDoc.Load(filename);

        public void Sauvegarder(string filename) => _xmlDoc.Save(filename);

        public void AjouterEnfant(XmlNode nouvelEnfant) => _xmlDoc.AppendChild(nouvelEnfant);
        
        public XmlElement CreerElement(string nom) => _xmlDoc.CreateElement(nom);
       
        public XmlAttribute CreerAttribut(string nom) => _xmlDoc.CreateAttribute(nom);
    }
}
