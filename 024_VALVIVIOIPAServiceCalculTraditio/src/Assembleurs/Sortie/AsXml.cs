/*
 * Builds one text payload inside an <XML> wrapper. The wrapper holds an indented XML rendering of
 * the coverage data, followed by two caller-supplied strings appended verbatim. ToXml runs an
 * XmlWriter over a StringWriter that shares its StringBuilder, so all writer output lands after
 * the opening tag. AjoutCouvertures then walks the global column table, then each coverage's
 * columns, per-insured rate lists and coverage-level fees and rates. Every number list passes
 * through an AjoutTaux overload into Value, which prints one number bare or several as a bracketed
 * list. Rate lists and fees appear only when they differ from their neutral value, while column
 * tables are always written.
 */
#region Usings

using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Tableau = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Tableau;

#endregion

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
{
	/// <summary>
	/// Assembleur xml répondant à un client spécifique 
	/// </summary>
	public class AsXml : IAsXml
	{
		/// <summary>
		/// Result shape: "&lt;XML&gt;", then the coverage XML (only when couvertures is non-null),
		/// a blank line and retourCalcul, a blank line and xml111, then "&lt;/XML&gt;". The two
		/// strings are appended as raw text without escaping, so they must already be valid XML
		/// fragments for the result to parse.
		/// </summary>
		public string ToXml(string retourCalcul, string xml111, VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures couvertures)
		{
			StringBuilder sb = new StringBuilder();
			// The opening tag goes in before the StringWriter wraps sb, so the writer's output
			// follows it in the same buffer.
			sb.Append("<XML>");
			using (StringWriter sw = new StringWriter(sb))
			{
				// Four-space indentation and CRLF line breaks; NewLineHandling.Replace also turns
				// line breaks inside written text into CRLF.
				XmlWriterSettings settings = new XmlWriterSettings()
				{
					Indent = true,
					IndentChars = "    ",
					NewLineChars = "\r\n",
					NewLineHandling = NewLineHandling.Replace
				};

				using (XmlWriter writer = XmlWriter.Create(sw, settings))
				{
					// With null couvertures no element is written, and the result holds only the
					// two strings inside the wrapper.
					if (couvertures != null)
					{
						writer.WriteStartDocument();
						// The explicit cast to the Traditionnel ICouvertures throws
						// InvalidCastException if the object passed does not implement that
						// interface.
						AjoutCouvertures(writer, (ICouvertures)couvertures);
						writer.WriteEndDocument();
					}
				}
			}

			// These appends run after both using blocks have disposed the writer, so its buffered
			// output is already in sb and comes before retourCalcul.
			sb.AppendLine().AppendLine(retourCalcul);
			sb.AppendLine().AppendLine(xml111);
			sb.Append("</XML>");
			// WriteStartDocument emits an XML declaration, and a StringWriter reports UTF-16, so
			// the declaration reads exactly this text. Removing it keeps a declaration out of the
			// middle of the <XML> wrapper. The match is literal, so a declaration with any other
			// text would stay in place.
			sb.Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "");

			return sb.ToString();
		}

		/// <summary>
		/// Writes &lt;Colonnes key=Id&gt; with the column's numbers in a Value child. PartyID is
		/// added only when IAss is non-empty, so null and "" are treated alike.
		/// </summary>
		private void Colonnes(XmlWriter writer, IColonne col)
		{
			writer.WriteStartElement("Colonnes");
			writer.WriteAttributeString("key", col.Id);
			if (!string.IsNullOrEmpty(col.IAss))
				writer.WriteAttributeString("PartyID", col.IAss);
			Value(writer, col.Elements);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Renders the list as the text of one &lt;Value&gt; element. An empty list gives an empty
		/// element, one item gives the bare number, and several items give a bracketed list.
		/// </summary>
		private void Value(XmlWriter writer, List<decimal> listeElement)
		{
			writer.WriteStartElement("Value");

			StringBuilder listeElementXml = new StringBuilder();
			if (listeElement.Count == 1)
			{
				// The format keeps up to 30 decimals and drops trailing zeros, and the invariant
				// culture forces a dot separator: 12.500m becomes "12.5" and 3.00m becomes "3".
				listeElementXml.Append(listeElement[0].ToString("0.##############################", CultureInfo.InvariantCulture));
			}
			else if (listeElement.Count > 1)
			{
				listeElementXml.Append("[");
				foreach (decimal e in listeElement)
				{
					listeElementXml.Append(e.ToString("0.##############################", CultureInfo.InvariantCulture)).Append(", ");
				}
				// Every item was followed by ", ", so the last two characters are cut: [1.5m, 2m]
				// yields "[1.5, 2]".
				listeElementXml.Remove(listeElementXml.Length - 2, 2);
				listeElementXml.Append("]");
			}
			writer.WriteString(listeElementXml.ToString());
			writer.WriteEndElement();
		}

		/// <summary>
		/// Produces &lt;ElementTravail&gt; holding a &lt;Global&gt; block with the shared column
		/// table, followed by one &lt;Couverture&gt; sibling per coverage.
		/// </summary>
		private void AjoutCouvertures(XmlWriter writer, ICouvertures couvertures)
		{
			writer.WriteStartElement("ElementTravail");

			writer.WriteStartElement("Global");
			foreach (var col in couvertures.DonneesCouvs.TableauColonne.ColonneElements)
			{
				Colonnes(writer, col);
			}
			writer.WriteEndElement();

			AjoutListeCouverture(writer, couvertures.DonneesCouvs.ListeCouvertures);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Each coverage becomes &lt;Couverture ID=...&gt; containing a &lt;Tableau&gt; of its own
		/// columns and then a &lt;DonneesCouverture&gt; block.
		/// </summary>
		private void AjoutListeCouverture(XmlWriter writer, List<ICouverture> couvs)
		{
			foreach (ICouverture couv in couvs)
			{
				writer.WriteStartElement("Couverture");
				writer.WriteAttributeString("ID", couv.DonneesCouvCourante.IDCouverture);

				writer.WriteStartElement("Tableau");
				{
					foreach (var col in couv.DonneesCouvCourante.TableauColonne.ColonneElements)
					{
						Colonnes(writer, col);
					}
				}
				writer.WriteEndElement();
				writer.WriteStartElement("DonneesCouverture");
				{
					AjoutDonneesCouverture(writer, couv.DonneesCouvCourante);
				}
				writer.WriteEndElement();
				// Closes Couverture; without it, the next coverage would nest inside this one.
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Per-insured lists come first, in this fixed order for each insured, each tagged with
		/// that insured's IDInsured as PartyID; coverage-level fees and rates follow without
		/// PartyID. A list is written only when it has at least one non-zero entry, so an empty or
		/// all-zero list leaves no element.
		/// </summary>
		private void AjoutDonneesCouverture(XmlWriter writer, IDonneesCouverture donneesCouvCourante)
		{
			foreach (var assure in donneesCouvCourante.Assures)
			{
				if (assure.TauxDePrimeAssure.Count > 0 && assure.TauxDePrimeAssure.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxDePrimeAssure", assure.TauxDePrimeAssure, assure.IDInsured);
				}
				if (assure.TauxDePrimeAssureBaseAvecGAV.Count > 0 && assure.TauxDePrimeAssureBaseAvecGAV.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxDePrimeAssureBaseAvecGAV", assure.TauxDePrimeAssureBaseAvecGAV, assure.IDInsured);
				}
				if (assure.TauxDePrimeAssureBaseAvecGMGE.Count > 0 && assure.TauxDePrimeAssureBaseAvecGMGE.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxDePrimeAssureBaseAvecGMGE", assure.TauxDePrimeAssureBaseAvecGMGE, assure.IDInsured);
				}
				if (assure.TauxDePrimeAssureBaseAvecGRPD.Count > 0 && assure.TauxDePrimeAssureBaseAvecGRPD.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxDePrimeAssureBaseAvecGRPD", assure.TauxDePrimeAssureBaseAvecGRPD, assure.IDInsured);
				}

				if (assure.TauxDePrimeAssureBaseMG.Count > 0 && assure.TauxDePrimeAssureBaseMG.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxDePrimeAssureBaseMG", assure.TauxDePrimeAssureBaseMG, assure.IDInsured);
				}

				if (assure.TauxDePrimeAssureSansRabais.Count > 0 && assure.TauxDePrimeAssureSansRabais.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxDePrimeAssureSansRabais", assure.TauxDePrimeAssureSansRabais, assure.IDInsured);
				}

				// Unlike the other lists, this one is tested against 10000000 rather than 0: it is
				// skipped when every entry equals 10000000.
				if (assure.TauxAjustementDePrimeAssure.Count > 0 && assure.TauxAjustementDePrimeAssure.Any(x => x != 10000000))
				{
					AjoutTaux(writer, "TauxAjustementDePrimeAssure", assure.TauxAjustementDePrimeAssure, assure.IDInsured);
				}

				if (assure.TauxDeSurprimeAllegeAssure.Count > 0 && assure.TauxDeSurprimeAllegeAssure.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxDeSurprimeAllegeAssure", assure.TauxDeSurprimeAllegeAssure, assure.IDInsured);
				}
				if (assure.TauxDeSurprimeAllegeAssureBaseMG.Count > 0 && assure.TauxDeSurprimeAllegeAssureBaseMG.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxDeSurprimeAllegeAssureBaseMG", assure.TauxDeSurprimeAllegeAssureBaseMG, assure.IDInsured);
				}
				if (assure.TauxDeSurprimeAllegeAssureBaseAvecGMGE.Count > 0 && assure.TauxDeSurprimeAllegeAssureBaseAvecGMGE.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxDeSurprimeAllegeAssureBaseAvecGMGE", assure.TauxDeSurprimeAllegeAssureBaseAvecGMGE, assure.IDInsured);
				}
				if (assure.TauxDeSurprimeAllegeAssureBaseAvecGRPD.Count > 0 && assure.TauxDeSurprimeAllegeAssureBaseAvecGRPD.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxDeSurprimeAllegeAssureBaseAvecGRPD", assure.TauxDeSurprimeAllegeAssureBaseAvecGRPD, assure.IDInsured);
				}
				if (assure.TauxDeSurprimeAllegeAssureBaseAvecGAV.Count > 0 && assure.TauxDeSurprimeAllegeAssureBaseAvecGAV.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxDeSurprimeAllegeAssureBaseAvecGAV", assure.TauxDeSurprimeAllegeAssureBaseAvecGAV, assure.IDInsured);
				}
			}

			// Fees are single values and are written only when strictly positive, so zero and
			// negative amounts are omitted.
			if (donneesCouvCourante.FraisPoliceBase > 0)
			{
				AjoutTaux(writer, "FraisPoliceBase", donneesCouvCourante.FraisPoliceBase);
			}
			if (donneesCouvCourante.FraisPolicePrincipal > 0)
			{
				AjoutTaux(writer, "FraisPolicePrincipal", donneesCouvCourante.FraisPolicePrincipal);
			}
			if (donneesCouvCourante.FraisPoliceSupplementaire > 0)
			{
				AjoutTaux(writer, "FraisPoliceSupplementaire", donneesCouvCourante.FraisPoliceSupplementaire);
			}

			if (donneesCouvCourante.TauxDeCommission.Count > 0)
			{
				if (donneesCouvCourante.TauxDeCommission.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxDeCommission", donneesCouvCourante.TauxDeCommission);
				}
			}

			if (donneesCouvCourante.TauxRemboursementDesPrimes.Count > 0)
			{
				if (donneesCouvCourante.TauxRemboursementDesPrimes.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxRemboursementDesPrimes", donneesCouvCourante.TauxRemboursementDesPrimes);
				}
			}

			if (donneesCouvCourante.TauxDePrimeUniqueNetteAssure.Count > 0)
			{
				if (donneesCouvCourante.TauxDePrimeUniqueNetteAssure.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxDePrimeUniqueNetteAssure", donneesCouvCourante.TauxDePrimeUniqueNetteAssure);
				}
			}

			if (donneesCouvCourante.TauxDeValeurRachatAssure.Count > 0)
			{
				if (donneesCouvCourante.TauxDeValeurRachatAssure.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxDeValeurRachatAssure", donneesCouvCourante.TauxDeValeurRachatAssure);
				}
			}

			if (donneesCouvCourante.TauxDeValeurRachatBAL.Count > 0)
			{
				if (donneesCouvCourante.TauxDeValeurRachatBAL.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxDeValeurRachatBAL", donneesCouvCourante.TauxDeValeurRachatBAL);
				}
			}

			if (donneesCouvCourante.TauxDividende.Count > 0)
			{
				// Dividend rates are lists of lists. The block is written when any inner list has
				// a non-zero entry, and then every inner list is written, all-zero ones included.
				if (donneesCouvCourante.TauxDividende.Any(x => x.Count > 0 && x.Any(y => y != 0)))
				{
					AjoutTaux(writer, "TauxDividende", donneesCouvCourante.TauxDividende);
				}
			}

			if (donneesCouvCourante.TauxDividendeBAL.Count > 0)
			{
				if (donneesCouvCourante.TauxDividendeBAL.Any(x => x.Count > 0 && x.Any(y => y != 0)))
				{
					AjoutTaux(writer, "TauxDividendeBAL", donneesCouvCourante.TauxDividendeBAL);
				}
			}

			if (donneesCouvCourante.TauxCoutT1.Count > 0)
			{
				if (donneesCouvCourante.TauxCoutT1.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxCoutT1", donneesCouvCourante.TauxCoutT1);
				}
			}

			if (donneesCouvCourante.TauxCoutBAL.Count > 0)
			{
				if (donneesCouvCourante.TauxCoutBAL.Any(x => x != 0))
				{
					AjoutTaux(writer, "TauxCoutBAL", donneesCouvCourante.TauxCoutBAL);
				}
			}
		}

		/// <summary>
		/// Single-value overload: the decimal goes into a one-item list, so Value prints it bare,
		/// without brackets.
		/// </summary>
		private void AjoutTaux(XmlWriter writer, string nomElement, decimal element)
		{
			writer.WriteStartElement("Element");
			writer.WriteAttributeString("key", nomElement);
			List<decimal> list = new List<decimal>();
			list.Add(element);
			Value(writer, list);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Passes a null party id, which the four-argument overload treats as no PartyID attribute.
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
				writer.WriteAttributeString("PartyID", iAss);
			Value(writer, elements);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes an &lt;Elements&gt; wrapper with one &lt;Element&gt; per inner list, in list
		/// order and all with the same key; an empty outer list gives an empty wrapper.
		/// </summary>
		private void AjoutTaux(XmlWriter writer, string nomElement, List<List<decimal>> listElements)
		{
			writer.WriteStartElement("Elements");
			foreach (List<decimal> element in listElements)
			{
				AjoutTaux(writer, nomElement, element);
			}
			writer.WriteEndElement();
		}
	}
}
