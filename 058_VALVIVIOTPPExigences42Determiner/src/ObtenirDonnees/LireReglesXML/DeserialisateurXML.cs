/*
 * Deserializes an XML string into an object of a type chosen at run time, using
 * DataContractSerializer; callers cast the returned object.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.Serialization;
using System.Xml;
using Microsoft.VisualBasic.CompilerServices;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.LireReglesXML
{
    public class DeserialisateurXML : IDeserialisateurXML
    {
        public DeserialisateurXML()
        {
        }

        public object Deserialiser(string valeurXml, Type typeRetour)
        {
            object deserializedObject;
            DataContractSerializer serializer = new DataContractSerializer(typeRetour);
            // The string is encoded as UTF-8 bytes and read from memory, not from a file or
            // network stream.
            using (XmlTextReader reader = new XmlTextReader(new MemoryStream(Encoding.UTF8.GetBytes(valeurXml))))
            {
                // A document containing a DTD is rejected, and with no resolver set no external
                // resource is fetched.
                reader.DtdProcessing = DtdProcessing.Prohibit;
                reader.XmlResolver = null;
                try
                {
                    deserializedObject = serializer.ReadObject(reader);
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    // Any read failure is rethrown as a plain Exception carrying the same message.
                    throw new Exception(ex.Message);
                }
            }

            return deserializedObject;
        }

    }
}
