/*
 * Builds the commission reply as an XML string. The root Illustration element holds a Couvertures
 * element, with one Couverture child per coverage that is kept, followed by a ValeursGlobales
 * element holding the overall total. Every value is read from the first element of a named column
 * in the coverage or coverages data.
 */
#region NameSpace

using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using System;
using System.Xml.Linq;
using IReplyCommissionBase = VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie.IReplyCommission;
using IReplyCommissionTraditionnel = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie.IReplyCommission;
using ICouverturesBase = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow.ICouvertures;
using ICouvertures = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow.ICouvertures;

#endregion

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
{
    /// <summary>
    /// Classe principale de l'assembleur de la réponse XML des commissions des couvertures.
    /// </summary>
	public class ReplyCommission : IReplyCommissionTraditionnel, IReplyCommissionBase
	{
        #region IReplyCommission methode
        /// <summary>
        /// Assemble l'objet Couvertures en XML.
        /// </summary>
        /// <param name="couvertures"></param>
        /// <param name="messageCalcul"></param>
        /// <returns>Document XML en réponse</returns>
        public string Assemble(ICouverturesBase couvertures, IMessageCalcul messageCalcul)
		{
			var answer = string.Empty;
			// A null couvertures gives an empty string instead of a document.
			if (couvertures != null)
			{
				var xDocument = new XDocument();
				// The explicit cast throws InvalidCastException if the object passed in does not
				// also implement the traditional ICouvertures interface.
				xDocument.Add(ObtenirXmlIllustration((ICouvertures)couvertures));
				answer = xDocument.ToString();

			}
			return answer;
		}

		/// <summary>
		/// Obtient l'xml pour les tableaux de sortie
		/// </summary>
		/// <param name="couvertures"></param>
		/// <returns></returns>
		private XElement ObtenirXmlIllustration(ICouvertures couvertures)
		{
			var answer = new XElement("Illustration");
			// The coverage list is added before the global values, and this order is the order in
			// the XML.
			answer.Add(ObtenirNoeudCouvertures(couvertures));

			answer.Add(ObtenirNoeudValeursGlobales(couvertures));

			return answer;
		}

		/// <summary>
		/// Obtenir le noeud de les couvertures
		/// </summary>
		/// <param name="couvertures"></param>
		/// <returns></returns>
		private XElement ObtenirNoeudCouvertures(ICouvertures couvertures)
		{
			var noeudCouvertures = new XElement("Couvertures");

			// A null list still produces an empty Couvertures element.
			if (couvertures.DonneesCouvs.ListeCouvertures != null)
			{
				foreach (ICouverture couvertureIndividuelle in couvertures.DonneesCouvs.ListeCouvertures)
				{
					// Coverages whose product code is GRPD, GAV or GMGE are left out of the reply.
					if (!(couvertureIndividuelle.DonneesCouvCourante.CodeProduit == "GRPD"
						|| couvertureIndividuelle.DonneesCouvCourante.CodeProduit == "GAV"
						|| couvertureIndividuelle.DonneesCouvCourante.CodeProduit == "GMGE"))
					{
						noeudCouvertures.Add(CouvertureXElement(couvertureIndividuelle));
					}
				}
			}

			return noeudCouvertures;
		}

		/// <summary>
		/// Obenir le un xml de couverture
		/// </summary>
		/// <param name="couverture"></param>
		/// <returns></returns>
		private XElement CouvertureXElement(ICouverture couverture)
		{
			var noeudCouverture = new XElement("Couverture");

			noeudCouverture.SetAttributeValue("CouvertureID", couverture.DonneesCouvCourante.IDCouverture);
			// The columns PrimeCommissionable, Commission, CommissionBoni and
			// CommissionTotaleCouverture must each exist with at least one element. Find returns
			// null when no column matches, and indexing an empty Elements list throws.
			noeudCouverture.Add(new XElement("PrimeCommissionable", couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "PrimeCommissionable").Elements[0]));
			// The value from ObtenirElement is divided by 100000, the adjustment percentage is
			// added, and the result is floored at zero. For example, 5000 gives 0.05, and with an
			// adjustment of -0.01 the rate is 0.04. With an adjustment of -0.1 the sum is -0.05,
			// so 0 is written.
			noeudCouverture.Add(new XElement("TauxDeCommission", Math.Max(0, (GestionListeValeur.ObtenirElement(couverture.DonneesCouvCourante.TauxDeCommission, 1) / 100000m) + couverture.DonneesCouvCourante.PourcentageAjustementCommission)));
			noeudCouverture.Add(new XElement("MontantCommission", couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "Commission").Elements[0]));
			noeudCouverture.Add(new XElement("BoniCommission", couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "CommissionBoni").Elements[0]));
			noeudCouverture.Add(new XElement("CommissionTotale", couverture.DonneesCouvCourante.TableauColonne.ColonneElements.Find(c => c.Id == "CommissionTotaleCouverture").Elements[0]));

			return noeudCouverture;
		}

		/// <summary>
		/// Obtenir le noeud des valeur globale
		/// </summary>
		/// <param name="couvertures"></param>
		/// <returns></returns>
		private XElement ObtenirNoeudValeursGlobales(ICouvertures couvertures)
		{
			var noeudValeursGlobales = new XElement("ValeursGlobales");
			// The overall CommissionTotale column must exist at the coverages level with at least
			// one element.
			noeudValeursGlobales.Add(new XElement("CommissionTotale", couvertures.DonneesCouvs.TableauColonne.ColonneElements.Find(c => c.Id == "CommissionTotale").Elements[0]));

			return noeudValeursGlobales;
		}

		#endregion

	}
}
