/*
 * Builds one text block wrapped in an <XML> root. Coverage data is serialized with an XmlWriter
 * into the same StringBuilder, and then two caller-supplied strings are appended verbatim. The
 * coverage part is an ElementTravail tree: Global columns, then one Couverture per coverage
 * holding its Tableau columns and its DonneesCouverture rate rows. Every numeric list goes through
 * Value, so all numbers share one invariant format.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using System.IO;
using System.Xml;
using System.Text;
using System.Globalization;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Assembleurs.Sortie
{
    /// <summary>
    /// Adapté le résultat à la sortie contenir le XML. Notez qu’il n’y a pas de schéma défini.
    /// </summary>
    public class AsXml : IAsXml
    {
        /// <summary>
        /// Transforme le calcul en un fichier xml spécial
        /// </summary>
        /// <param name="retourCalcul">Résultat du calcul</param>
        /// <param name="couvertures">Balisage pour les fichiers de couvertures</param>
        /// <returns>Une chaîne représentant le XML</returns>
        public string ToXml(string retourCalcul, string xml111, VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures couvertures)
        {
            var xml = new StringBuilder();
            xml.Append("<XML>");
            // The StringWriter writes into the same builder, so the serialized coverages land
            // right after the opening <XML> tag.
            using (var strWriter = new StringWriter(xml))
            {
                var settings = new XmlWriterSettings
                {
                    Indent = true,
                    IndentChars = "    ",
                    NewLineChars = "\r\n",
                    NewLineHandling = NewLineHandling.Replace,
                };

                // Disposing the writer flushes it, so the appends below must stay after this block
                // or they could land before buffered XML.
                using (var writer = XmlWriter.Create(strWriter, settings))
                {
                    // With null coverages nothing is written here, and the result holds only the
                    // two appended strings inside <XML>.
                    if (couvertures != null)
                    {
                        writer.WriteStartDocument();
                        // Explicit cast to the VieUniverselle coverage interface; an object that
                        // does not implement it throws InvalidCastException.
                        AjoutCouvertures(writer, (ICouvertures)couvertures);
                        writer.WriteEndDocument();
                    }
                }
            }
            // retourCalcul and xml111 are appended without escaping, so they must already be
            // well-formed markup for the whole result to parse.
            xml.AppendLine().AppendLine(retourCalcul);
            xml.AppendLine().AppendLine(xml111);
            xml.Append("</XML>");
            // WriteStartDocument emitted the UTF-16 declaration, because a StringWriter reports
            // UTF-16, and it sits after <XML>. Removing this exact text keeps a declaration out of
            // the middle of the document.
            xml.Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "");
            return xml.ToString();
        }

        /// <summary>
        /// Writes one column as a Colonnes element keyed by its Id, with PartyID only when IAss is
        /// non-empty.
        /// </summary>
        private void Colonnes(XmlWriter writer, VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.IColonne col)
        {
            writer.WriteStartElement("Colonnes");
            writer.WriteAttributeString("key", col.Id);
            if (!string.IsNullOrEmpty(col.IAss))
            {
                writer.WriteAttributeString("PartyID", col.IAss);
            }
            Value(writer, col.Elements);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Prints each decimal with up to 30 decimals, trailing zeros dropped and a dot separator.
        /// One value 1.50 gives "1.5", the values 1.5 and 2 give "[1.5, 2]", and an empty list
        /// gives an empty element.
        /// </summary>
        private void Value(XmlWriter writer, List<decimal> listeElement)
        {
            writer.WriteStartElement("Value");

            var str = new StringBuilder();
            if (listeElement.Count == 1)
            {
                str.Append(listeElement[0].ToString("0.##############################", CultureInfo.InvariantCulture));
            }
            else if (listeElement.Count > 1)
            {
                str.Append("[");
                foreach (decimal elem in listeElement)
                {
                    str.Append(elem.ToString("0.##############################", CultureInfo.InvariantCulture)).Append(", ");
                }
                // Drops the ", " left after the last value. This branch runs only with two or more
                // values, so those two characters are always present.
                str.Remove(str.Length - 2, 2);
                str.Append("]");
            }

            writer.WriteString(str.ToString());
            writer.WriteEndElement();
        }

        private void AjoutCouvertures(XmlWriter writer, ICouvertures couvertures)
        {

            writer.WriteStartElement("ElementTravail");
            writer.WriteStartElement("Global");

            foreach (VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.IColonne col in couvertures.DonneesCouvs.TableauColonne.ColonneElements)
            {
                Colonnes(writer, col);
            }

            // Global is closed before the coverages so each Couverture is its sibling inside
            // ElementTravail, which is closed after the list.
            writer.WriteEndElement();

            AjoutListeCouverture(writer, couvertures.DonneesCouvs, couvertures.DonneesCouvs.ListeCouvertures);

            writer.WriteEndElement();
        }

        private void AjoutListeCouverture(XmlWriter writer, IDonneesCouvertures donneeCouvs, List<ICouverture> couvs)
        {
            foreach (var couver in couvs)
            {
                writer.WriteStartElement("Couverture");
                writer.WriteAttributeString("ID", couver.DonneesCouvCourante.IDCouverture);

                writer.WriteStartElement("Tableau");

                foreach (VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.IColonne col in couver.DonneesCouvCourante.TableauColonne.ColonneElements)
                {
                    Colonnes(writer, col);
                }

                writer.WriteEndElement();

                writer.WriteStartElement("DonneesCouverture");
                AjoutDonneesCouverture(writer, donneeCouvs, couver.DonneesCouvCourante);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }

        private void AjoutDonneesCouverture(XmlWriter writer, IDonneesCouvertures donneeCouvs, IDonneesCouverture donneesCouvCourante)
        {
            // Each insured adds three Element rows tagged with its IDInsured as PartyID, so rows
            // for different insured share the same key.
            foreach (var assure in donneesCouvCourante.Assures)
            {
                AjoutTaux(writer, "TauxDePrimeAssureVU", assure.TauxDePrimeAssureVU, assure.IDInsured);
                AjoutTaux(writer, "TauxDeSurprimeAllegeAssureVU", assure.TauxDeSurprimeAllegeAssureVU, assure.IDInsured);
                AjoutTaux(writer, "VecteurQxVU", assure.VecteurQxVU, assure.IDInsured);
            }

            // The single tax rate is wrapped in a one-item list so Value prints it bare, without
            // brackets.
            AjoutTaux(writer, "TauxTaxe", new List<decimal>() { donneeCouvs.TauxTaxe });
            AjoutTaux(writer, "PourcentageFraisRachatFonds", donneeCouvs.PourcentageFraisRachatFonds);

            // Each matrix row becomes its own Element with the repeated key MatriceQXVU, in matrix
            // order. These rows come from the shared data, so they repeat inside every coverage.
            foreach (var mat in donneeCouvs.MatriceQXVU)
            {
                AjoutTaux(writer, "MatriceQXVU", mat);
            }
            AjoutTaux(writer, "TauxDeCommissionVU", donneesCouvCourante.TauxDeCommissionVU);
        }

        /// <summary>
        /// Passes a null party so no PartyID attribute is written.
        /// </summary>
        private void AjoutTaux(XmlWriter writer, string nomElement, List<decimal> elements)
        {
            AjoutTaux(writer, nomElement, elements, null);
        }
        private void AjoutTaux(XmlWriter writer, string nomElement, List<decimal> elements, string iAss)
        {
            writer.WriteStartElement("Element");
            writer.WriteAttributeString("key", nomElement);
            if (!string.IsNullOrEmpty(iAss))
            {
                writer.WriteAttributeString("PartyID", iAss);
            }
            Value(writer, elements);
            writer.WriteEndElement();
        }
    }
}
