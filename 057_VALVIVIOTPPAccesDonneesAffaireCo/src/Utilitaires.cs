#pragma warning disable VBNET_CS_COMPLEXITY_1
using VALVIVIO.TPP.Exceptions.Commun;
using VALVIVIO.TPP.Exceptions.Commun.Utilities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    /// <summary>
    /// Static helpers shared by the log and the validators: text padding, XML serialization and
    /// validation, number parsing and DataSet export.
    /// </summary>
    public class Utilitaires
    {
        public Utilitaires()
        {
        }

        #region Méthodes

        /// <summary>
        /// Remplir un champ en ajoutant des espaces si nécessaire pour qu'il arrive au nombre minimum de caractères requis.
        /// De plus si chaine de caractère est plus grande que le nombre requis, couper en fonction de l'alignement choisi.
        /// </summary>
        /// <param name="chaineARemplir"></param>
        /// <param name="requis"></param>
        /// <param name="alignementRemplissage"></param>
        /// <param name="alignementTrunc"></param>
        /// <param name="caractereRemplissage"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string RemplirEspaceOuTrunc(string chaineARemplir, int requis, TexteAlignement alignementRemplissage, TexteAlignement alignementTrunc, string caractereRemplissage)
        {
            // s'il y a trop de caractères
            if (chaineARemplir.Length > requis)
            {
                // Gauche keeps the rightmost characters: "ABCDEF" cut to 4 gives "CDEF". Any other
                // alignment keeps the leftmost characters, "ABCD".
                if (alignementTrunc == TexteAlignement.Left)
                {
                    chaineARemplir = chaineARemplir.Substring(chaineARemplir.Length - requis);
                }
                else
                {
                    chaineARemplir = chaineARemplir.Substring(0, requis);
                }
            }
            else
            {
                // Strings already at the required length pass through unchanged.
                chaineARemplir = RemplirEspace(chaineARemplir, requis, alignementRemplissage, caractereRemplissage);
            }

            return chaineARemplir;
        }

        /// <summary>
        /// Remplir une chaine avec des espaces pour atteindre un certain nombre de caractère
        /// </summary>
        /// <param name="chaineARemplir"></param>
        /// <param name="requis"></param>
        /// <param name="alignement"></param>
        /// <param name="caractereRemplissage"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string RemplirEspace(string chaineARemplir, int requis, TexteAlignement alignement, string caractereRemplissage)
        {
            int length = chaineARemplir.Length;
            // One fill string is added per missing character. With a fill string longer than one
            // character, the result is longer than requis.
            for (int i = length; i <= requis - 1; i++)
            {
                if (alignement == TexteAlignement.Left)
                {
                    // Inserting at the original length puts the fill on the right, so the text
                    // stays left-aligned.
                    chaineARemplir = chaineARemplir.Insert(length, caractereRemplissage);
                }
                else
                {
                    chaineARemplir = chaineARemplir.Insert(0, caractereRemplissage);
                }
            }

            return chaineARemplir;
        }

        /// <summary>
        /// Effectue la journalisation d'une exception
        /// </summary>
        /// <param name="exception"></param>
        /// <returns>Retourne l'exception donnée en paramètre</returns>
        /// <remarks></remarks>
        public static Exception JournaliserException(Exception exception)
        {
            // Pour l'utilisation générique de cette classe par plusieurs implantations
            // on convertit l'exception en TPPException si elle ne l'est pas déjà.

            if (!typeof(TPPException).IsInstanceOfType(exception))
            {
                // Wraps any other exception as TPPException 19999 so that the publisher always
                // receives one exception type.
                exception = new TPPException(19999, exception);
            }

            GestionnaireExceptions.Publish(exception);

            return exception;
        }

        /// <summary>
        /// Permet de sérialiser une instance d'un objet en XML afin d'extraire le XML obtenu dans un string
        /// </summary>
        /// <param name="objetASerialiser">Instance d'un objet à sérialiser</param>
        /// <param name="omitXmlDeclaration">Omettre ou non la déclaration du XML</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string SerialiserInstanceObjet(object objetASerialiser, bool omitXmlDeclaration)
        {
            // Strings are returned unchanged rather than being wrapped in a <string> element.
            if (objetASerialiser.GetType() == typeof(string))
            {
                return objetASerialiser.ToString();
            }

            string xmlString;

            // A new XmlSerializer is built on every call; the type must have a public
            // parameterless constructor.
            XmlSerializer serializer = new XmlSerializer(objetASerialiser.GetType());

            // On configure la sortie

            XmlWriterSettings settings = new XmlWriterSettings()
            {
                Indent = true,
                OmitXmlDeclaration = omitXmlDeclaration,
            };

            // On stream vers un StringWriter pour extraire le XML et le stocker dans un string

            StringWriter streamString = new StringWriter();

            using (XmlWriter xmlWriter = XmlWriter.Create(streamString, settings))
            {
                serializer.Serialize(xmlWriter, objetASerialiser);
            }

            xmlString = streamString.ToString();
            streamString.Dispose();

            return xmlString;
        }

        /// <summary>
        /// Déserialiser une chaîne vers un autre objet.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="stringADeserialiser"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static T DeserialiserVersObjet<T>(string stringADeserialiser)
        {
            XmlSerializer deserializer = new XmlSerializer(typeof(T));
            StringReader textReader = new StringReader(stringADeserialiser);
            T objetDeserialise = (T)deserializer.Deserialize(textReader);

            textReader.Close();
            textReader.Dispose();

            return objetDeserialise;
        }

        /// <summary>
        /// Valider le fichier XML avec le XSD
        /// </summary>
        /// <param name="xml">Chaîne de caractère contenant le contenu du XML à valider</param>
        /// <returns>Vrai si la validation est réussie, sinon faux</returns>
        /// <remarks></remarks>
        public static bool ValiderDocumentXmlAcord(string xml)
        {
            return ValiderDocumentXml(xml, CheminXsdAcord);
        }

        /// <summary>
        /// Valider le fichier XML avec le XSD
        /// </summary>
        /// <param name="xml">Chaîne de caractère contenant le contenu du XML à valider</param>
        /// <param name="cheminXsd">Chemin pour le fichier xsd</param>
        /// <returns>Vrai si la validation est réussie, sinon faux</returns>
        /// <remarks></remarks>
        public static bool ValiderDocumentXml(string xml, string cheminXsd)
        {
            if (ValidationXsdEstActive)
            {
                // The XSD file is read from disk again on every call.
                XmlTextReader xmlXsd = new XmlTextReader(cheminXsd);

                // ErreurValidationXsd throws, so a schema error surfaces as an exception from
                // Read, before the try below, and is not turned into false.
                XmlSchema schemaXsd = XmlSchema.Read(xmlXsd, ErreurValidationXsd);

                // Settings du reader

                XmlReaderSettings settings = new XmlReaderSettings()
                {
                    ValidationType = ValidationType.Schema,
                };

                settings.Schemas.Add(schemaXsd);
                settings.ValidationEventHandler += ErreurValidationXsd;

                // Initialiser le reader avec les validations

                XmlReader reader = XmlReader.Create(new StringReader(xml), settings);

                try
                {
                    // La validation se fait si on peut lire sans erreur

                    while (reader.Read()) ;

                    return true;
                }
                catch (Exception ex)
                {
                    JournaliserException(new TPPException(19992, ex));
                    return false;
                }
                finally
                {
                    xmlXsd.Close();
                    reader.Close();
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Gérer les erreurs de validation du XSD
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arguments"></param>
        /// <remarks></remarks>
        private static void ErreurValidationXsd(object sender, ValidationEventArgs arguments)
        {
            // Uses the non-short-circuit &, but both sides are plain null tests, so this behaves
            // the same as &&.
            if (sender != null & arguments != null)
            {
                // Assumes the sender is an XmlReader. This holds for the document reader, where
                // the sender is the reader itself.
                XmlReader reader = (XmlReader)sender;
                throw new TPPException("Element Name: " + reader.Name + " -> " + arguments.Message);
            }
        }

        /// <summary>
        /// Obtenir le chemin du XSD
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string CheminXsdAcord
        {
            get
            {
                if (ConfigurationManager.AppSettings["CheminXsdAcord"] == null)
                {
                    throw new TPPException(19995, "CheminXsdAcord");
                }
                else
                {
                    return ConfigurationManager.AppSettings["CheminXsdAcord"];
                }
            }
        }

        /// <summary>
        /// Gérer si la validation XSD est active
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public static bool ValidationXsdEstActive
        {
            get
            {
                if (ConfigurationManager.AppSettings["ValidationXsdEstActive"] == null)
                {
                    throw new TPPException(19995, "ValidationXsdEstActive");
                }
                else
                {
                    // ToUpper makes the test case-insensitive: "true", "True" and "TRUE" all
                    // enable validation.
                    return (string.Compare(ConfigurationManager.AppSettings["ValidationXsdEstActive"].ToUpper(), "TRUE", false) == 0);
                }
            }
        }

        /// <summary>
        /// Valider si la chaine est composée de numérique seulement
        /// </summary>
        /// <param name="nombre"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static bool EstNumerique(string nombre)
        {
            bool resultat = true;

            if (string.IsNullOrEmpty(nombre))
            {
                return false;
            }

            for (int i = 0; i <= nombre.Length - 1; i++)
            {
                // char.IsNumber also accepts non-ASCII digits and numeric signs such as '½', so a
                // string can pass here and still fail int.Parse.
                if (!char.IsNumber(nombre[i]))
                {
                    resultat = false;
                    break;
                }
            }

            return resultat;
        }

        /// <summary>
        /// Formater le nom pour que les caractères ne soient pas rejeté à cause d'heureux typos
        /// </summary>
        /// <param name="nom"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string FormaterNomPourTPP(string nom)
        {
            // Pour tous les caractères spéciaux, remplacer par un espace

            nom = new Regex(@"^[^a-zA-ZÀ-ÿ]{1,}").Replace(nom, "");
            nom = new Regex(@"[^a-zA-ZÀ-ÿ]{1,}$").Replace(nom, "");
            nom = new Regex(@"[^a-zA-ZÀ-ÿ\s\*\-\']").Replace(nom, " ");

            // Enlever espace multiple,étoile multiple, tiret multiple, apostrophe multiple

            return new Regex(@"[\s\*\-\']{2,}").Replace(nom, " ");
        }

        /// <summary>
        /// Permet de convertir une liste de chaîne ou d'entier en format csv
        /// </summary>
        /// <param name="list">Liste devant être convertie</param>
        /// <returns>Liste en format csv</returns>
        public static string ConvertirListeEnCsv(List<string> list)
        {
            var stringCsv = ",";
            return string.Join(stringCsv, list.Select(x => x).ToArray());
        }

        /// <summary>
        /// Permet de convertir une liste de chaîne ou d'entier en format csv
        /// </summary>
        /// <param name="list">Liste devant être convertie</param>
        /// <returns>Liste en format csv</returns>
        public static string ConvertirListeEnCsv(List<int> list)
        {
            var stringCsv = ",";
            return string.Join(stringCsv, list.Select(x => x.ToString()).ToArray());
        }

        /// <summary>
        /// Convertir une chaine hexa en string ascii.
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static string HexaVersAscii(string hex)
        {
            StringBuilder ascii = new StringBuilder();

            // Reads two hex digits at a time. An odd length makes the last Substring throw.
            // Example: "4142" gives "AB".
            for (int i = 0; i <= hex.Length - 1; i += 2)
            {
                int segment = Convert.ToInt32(hex.Substring(i, 2), 16);
                ascii.Append(Convert.ToChar(segment));
            }

            return ascii.ToString();
        }

        /// <summary>
        /// Vérifie si la valeur est true. Elle est true lorsque La chaine est censé etre "O"
        /// </summary>
        /// <param name="value">Valeur Booléenne à vérifier</param>
        /// <returns>True quand la valeur est true</returns>
        public static bool IsVraie(string value)
        {
            if (value == null)
            {
                return false;
            }
            else if (value.ToUpper().Equals("O"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Récupère le no client par rapport à son autresNoClient puisque ce sont eux qui commandent
        /// </summary>
        /// <param name="autresNoClientGAS">Liste des autres numéro client GAS concaténer par des virgules</param>
        /// <param name="noClientGAS">Numéro de client GAS seulement</param>
        /// <param name="autresNoClientTPP">Liste des autres numéro client TPP concaténer par des virgules</param>
        /// <param name="noClientTPP">Numéro de client TPP seulement</param>
        /// <returns>No de clien GAS ou TPP unique </returns>
        public static int ObtenirNoClient(string autresNoClientGAS, string noClientGAS, string autresNoClientTPP, string noClientTPP)
        {
            List<int> noAttribue = new List<int>();

            List<int> noAttribueTPP = new List<int>();

            // The value "0" means none. Each comma-separated part must parse as an int, or Convert
            // throws.
            if (!string.IsNullOrEmpty(autresNoClientGAS) && string.Compare(autresNoClientGAS, "0", false) != 0)
            {
                noAttribue.AddRange(from elem in autresNoClientGAS.Split(',') select Convert.ToInt32(elem));
            }

            if (!string.IsNullOrEmpty(noClientGAS) && string.Compare(noClientGAS, "0", false) != 0)
            {
                noAttribue.Add(int.Parse(noClientGAS));
            }

            if (noAttribue.Count > 0)
            {
                // GAS numbers take priority. The smallest GAS number is returned even when TPP
                // numbers exist.
                return noAttribue.Min();
            }
            else
            {
                if (!string.IsNullOrEmpty(autresNoClientTPP) && string.Compare(autresNoClientTPP, "0", false) != 0)
                {
                    noAttribueTPP.AddRange(from elem in autresNoClientTPP.Split(',') select Convert.ToInt32(elem));
                }

                // noClientTPP is parsed without the empty check used for the other values,
                // so a null or empty value throws here. "0" is kept only when no other TPP number exists.
                if (noAttribueTPP.Count == 0 || string.Compare(noClientTPP, "0", false) != 0)
                {
                    noAttribueTPP.Add(int.Parse(noClientTPP));
                }

                return noAttribueTPP.Min();
            }
        }

        /// <summary>
        /// Faire la méthode .substring mais en gérant pour que le string soit a null
        /// </summary>
        /// <param name="text"></param>
        /// <param name="nbChar"></param>
        /// <returns></returns>
        public static string Substring(string text, int nbChar)
        {
            // Returns null for null, and the whole string when it is shorter than nbChar.
            return text != null ? text.Substring(0, Math.Min(nbChar, text.Length)) : text;
        }

        /// <summary>
        /// Afin de pouvoir faire une redirection avec Birt Report Builder,
        /// nous écrivons le résultat du dataset dans un fichier temporaire Xml et celui-ci sera Lu par Birt.
        /// </summary>
        /// <param name="nomFichier"></param>
        /// <param name="datasetAEcrire"></param>
        public static void EcrireDataSetDansFichierXml(string nomFichier, DataSet datasetAEcrire)
        {
            XmlTextWriter formatteur = null;

            try
            {
                FileStream fichierSortie = new FileStream(nomFichier, FileMode.Create);
                formatteur = new XmlTextWriter(fichierSortie, System.Text.Encoding.UTF8);

                formatteur.Formatting = Formatting.Indented;
                formatteur.WriteStartDocument();

                // Il faudrait éviter de changer le namespace, mais si on ne le modifie pas, on va se retrouver avec les xmlns="..."
                // dans certaines balises.
                datasetAEcrire.Namespace = "";

                string elementCourant = "";

                datasetAEcrire.SchemaSerializationMode = System.Data.SchemaSerializationMode.ExcludeSchema;

                // The DataSet's XML is copied node by node so that date and amount values can be
                // reformatted on the way.
                System.Xml.XmlTextReader sauveurXML = new System.Xml.XmlTextReader(datasetAEcrire.GetXml(), XmlNodeType.Element, null);
                while (sauveurXML.Read())
                {
                    switch (sauveurXML.NodeType)
                    {
                        case XmlNodeType.Element:
                            // Write the start tag.
                            formatteur.WriteStartElement(sauveurXML.Name);
                            elementCourant = sauveurXML.Name;
                            if (sauveurXML.IsEmptyElement)
                            {
                                formatteur.WriteEndElement();
                            }

                            break;

                        case XmlNodeType.Text:
                            // Element names containing _date, date_ or _dt are treated as dates
                            // and written as "yyyy-MM-dd HH:mm:ss". Parsing uses the current
                            // culture.
                            if (elementCourant.ToLower().Contains("_date") || elementCourant.ToLower().Contains("date_") || elementCourant.ToLower().Contains("_dt"))
                            {
                                if (!string.IsNullOrEmpty(sauveurXML.Value))
                                {
                                    formatteur.WriteString(Convert.ToDateTime(sauveurXML.Value).ToString("yyyy-MM-dd HH:mm:ss"));
                                    // This break leaves the switch, so a date value is never also
                                    // run through the amount check below.
                                    break;
                                }
                            }

                            if (elementCourant.ToLower().Contains("_amount") && !string.IsNullOrEmpty(sauveurXML.Value))
                            {
                                // Amounts are written with two decimals in fr-CA format, with a
                                // comma as the decimal separator: 1234.5 becomes "1234,50".
                                formatteur.WriteString(Convert.ToDouble(sauveurXML.Value, CultureInfo.InvariantCulture).ToString("F2", CultureInfo.GetCultureInfo("fr-CA")));
                            }
                            else
                            {
                                formatteur.WriteString(sauveurXML.Value);
                            }

                            break;

                        case XmlNodeType.EndElement:
                            formatteur.WriteEndElement();
                            break;
                    }
                }

                formatteur.WriteEndDocument();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (!(formatteur == null))
                {
                    formatteur.Close();
                }
            }
        }

        #endregion Méthodes
    }
}
