/*
 * Holds an XML string and answers lookups of element text or attribute values by element name and
 * occurrence. Each lookup reads forward with one XmlReader over a StringReader, then rebuilds both
 * from the stored string so the next lookup starts again at the top. A failure while reading
 * returns null instead of throwing.
 */
using System;
using System.IO;
using System.Xml;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    #region : RequeteXML
    public class RequeteXML : IRequeteXML
    {
        #region : constructeurs

        public RequeteXML(string xml)
        {
            this._xml = xml;
            InitXmlReader();
        }

        #endregion

        #region : propriétés

        private string _xml;
        private XmlReader _xmlReader;
        private StringReader _StringReader;

        public string requete
        {
            get { return _xml; }
            set
            {
                this._xml = value;
                this.InitXmlReader();
            }
        }
        #endregion

        #region : méthodes

        public string GetValeur(String nomElement, String nomAttribut = null, int index = 1)
        {
            if (nomAttribut == null)
            {
                return this.GetTexteElement(nomElement, index);
            }
            else
            {
                string s;
                try
                {
                    // index counts occurrences in document order: 2 calls ReadToFollowing twice
                    // and lands on the second matching element; when none is found GetAttribute
                    // gives null.
                    for (int i = index; i >= 1; i--)
                        _xmlReader.ReadToFollowing(nomElement);

                    s = _xmlReader.GetAttribute(nomAttribut);
                }
                catch (Exception ex)
                {
                    s = null;
                }

                this.InitXmlReader();

                return s;

            }

        }

        private string GetTexteElement(string NomElement, int index = 1)
        {
            String s;
            try
            {
                for (int i = index; i >= 1; i--)
                    _xmlReader.ReadToFollowing(NomElement);

                // Throws, and so yields null, when the element is missing or has child elements.
                s = _xmlReader.ReadElementContentAsString();
            }
            catch (Exception ex)
            {
                s = null;
            }

            this.InitXmlReader();

            return s;
        }

        private void InitXmlReader()
        {
            // Closes the previous readers before new ones are made; on the first call both are
            // null and nothing is closed.
            if (_xmlReader != null & _StringReader != null)
            {
                _xmlReader.Close();
                _StringReader.Close();
            }

            _StringReader = new StringReader(requete);
            _xmlReader = XmlReader.Create(_StringReader);
        }

        #endregion








    }
    #endregion
}
