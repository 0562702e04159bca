/*
 * Writes objects as XML to a file with XmlSerializer, reads them back from a file with
 * XmlSerializer for type T, and writes them to a string with DataContractSerializer. The file and
 * string forms come from different serializers that follow different attribute rules, so their
 * output need not match.
 */
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers
{
    public class SerialisationXml : ISerialisationXml
    {
        public void Serialiser(object objet, string cheminFichier)
        {
            using (StreamWriter sw = new StreamWriter(cheminFichier))
            {
                // The serializer is built from the runtime type, so a derived object is written
                // with its own members.
                var NLTSerializer = new XmlSerializer(objet.GetType());
                NLTSerializer.Serialize(sw, objet);
            }
        }

        public T Deserialiser<T>(string cheminFichier)
        {
            using (StreamReader reader = new StreamReader(cheminFichier))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                return (T)serializer.Deserialize(reader);
            }
        }

        public string Serialiser(object objet)
        {
            DataContractSerializer serializer = new DataContractSerializer(objet.GetType());

            using (StringWriter textWriter = new StringWriter())
            {
                using (var xmlWriter = new XmlTextWriter(textWriter))
                {
                    serializer.WriteObject(xmlWriter, objet);
                    return textWriter.ToString();
                }
            }
        }

    }
}
