/*
 * Adds helpers to a partial illustration-request builder that write coverage data into ACORD-style
 * XML. One helper finds the main coverage's plan code at the rating date read from the XML and
 * writes it, with an optional renewal-year count taken from a supplementary product, into the
 * coverage's OLifEExtension. Another returns rabais protection ids, calling the protection service
 * only for two platform codes. The last appends one LifeParticipant element per insured coverage.
 */
#region Using Statement(System)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.XPath;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Models;
#endregion
#region Using Statement(VALVIVIO & Tiers)
using Common.Logging;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using Newtonsoft.Json;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Calcul.Interfaces;
#endregion

namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests
{
    public partial class BaseRequest : FendeVan.Core.Engines.Illustration.Requests.BaseRequest
    {
        private void AjouterCodePlanSuppProtectionPrincipale(XElement coverageElement, IPACoverageEx coverageEntityEx)
        {
            // The XPath begins with "/", so it is resolved from the root of the document that
            // holds coverageElement, not from coverageElement itself; DateTime.Parse uses the
            // current culture.
            DateTime dateTarification = DateTime.Parse(coverageElement.XPathSelectElement("/OLifEExtension/DateTarification ").Value);

            var codePlanProtectionPrincipale = _serviceDeterminationCodePlan.DeterminerCodePlanMG(
                  new DeterminerCodePlanRequete()
                  {
                      Protection = coverageEntityEx,
                      Date = dateTarification
                  }
            ).Donnees.CodePlan;

            // Reuses an existing OLifEExtension child when present, so the plan code lands beside
            // any extension data already written.
            var olifeExtensionElement = _xmlHelper.GetOrCreateChild(coverageElement, "OLifEExtension");

            // Stays null when the coverage has no supplementary product code, and is passed on as
            // null.
            int? numberOfYearsProtectionSupplementaire = null;
            if (coverageEntityEx.CodeProduitSupplementaire != null)
            {
                // The cast requires Policy to be an IPAPolicyEx; any other type throws
                // InvalidCastException.
                var reponseObtenirProduit = _serviceProduitProtection.ObtenirProduit(coverageEntityEx.CodeProduitSupplementaire.Value, ((IPAPolicyEx)coverageEntityEx.Policy).EstCotationSpeciale);
                numberOfYearsProtectionSupplementaire = reponseObtenirProduit.Donnees.InitialPremRenewYrs;
            }

            // The fractionation mode is always Annuel here, whatever the policy's payment mode.
            RemplirCodePlanSupp(
                codePlanProtectionPrincipale,
                ModeFractionnement.Annuel,
                numberOfYearsProtectionSupplementaire,
                olifeExtensionElement
            );
        }

        private async Task<IEnumerable<int>> ObtenirProtectionsRabais(int policyId, string plateforme, bool estCotationSpeciale)
        {
            // Any other platform gets this empty sequence without a service call.
            IEnumerable<int> couverturesARabais = Enumerable.Empty<int>();

            // Exact, case-sensitive string match; a null plateforme matches neither code.
            if (plateforme == "1037400001" || plateforme == "1037400005")
            {
                couverturesARabais = await _serviceProtection.ObtenirProtectionsRabais(policyId, estCotationSpeciale);
            }

            return couverturesARabais;
        }

        private void FillLifeParticipantsEx(XElement coverageElement, Coverage coverageEntity, AgeCalculationMethod ageCalculationMethod, DateTime policyIssueDate, CoverageProduct coverageProduct, CovOptionProduct covOptionProduct)
        {
            // Elements are appended in InsuredCoverages order; an empty collection adds nothing.
            foreach (var insuredCoverage in coverageEntity.InsuredCoverages)
            {
                XElement lifeParticipantElement = new XElement("LifeParticipant");
                // The element is filled before it is appended to coverageElement.
                FillLifeParticipantEx(lifeParticipantElement, insuredCoverage, ageCalculationMethod, policyIssueDate, coverageProduct, covOptionProduct);
                _xmlHelper.AppendChild(coverageElement, lifeParticipantElement);
            }
        }
    }
}
